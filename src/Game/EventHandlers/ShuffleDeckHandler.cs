/*
 * Plays a shuffle animation on the deck and reports completion through EventHandled. ShuffleDeck
 * clears the deck image and spawns two card backs at the deck pivot, which fan out to the two
 * shuffling positions. It then spawns nineteen more directly at those positions and sends every
 * back to the deck one after another. After that it restores the image and calls EventHandled. The
 * backs stay stacked on the deck until Dispose destroys them.
 */
using System.Collections;
using System.Collections.Generic;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;
using Common.Sound;
using Common.MultiResolution;

namespace Game.EventHandlers
{
    public class ShuffleDeckHandler : EventHandler
    {
        /// <summary>
        /// Duration of each single card move, in seconds.
        /// </summary>
        private const float ANIMATION_TIME = 0.07f;
        private readonly Vector3 RIGHT_SHUFFLING_POSITION = new Vector3(-260f, 650f, 0f);
        private readonly Vector3 LEFT_SHUFFLING_POSITION = new Vector3(260f, 650f, 0f);
        Transform m_deck;
        /// <summary>
        /// Every spawned back in creation order; ShuffleDeck moves them to the deck in this order
        /// and Dispose destroys them.
        /// </summary>
        List<Transform> m_cardbacks;

        public ShuffleDeckHandler(Transform deck, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
        {
            m_deck = deck;
            m_cardbacks = new List<Transform>();
        }

        public override void Dispose()
        {
            foreach (Transform cardback in m_cardbacks)
            {
                GameObject.Destroy(cardback.gameObject);
            }
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;
            StartCoroutine(ShuffleDeck());
        }

        public override void Update()
        {
        }

        private void CreateCardBack(Vector3 atPosition)
        {
            Transform cardBack = GameObject.Instantiate(ResourcesManager.Instance.GetPrefabByName("CardBack")).transform;
            cardBack.name = "CardBack";
            cardBack.SetParent(m_deck);
            cardBack.localScale = new Vector3(1f, 1f, 1f);
            cardBack.localPosition = atPosition;
            cardBack.GetComponent<RectTransform>().sizeDelta = MultiResolutionConstants.LargeCardSize;
            m_cardbacks.Add(cardBack);
        }

        private IEnumerator ShuffleDeck()
        {
            // Hide the deck image
            m_deck.GetComponent<Image>().color = Color.clear;

            // Create two card backs on the deck
            CreateCardBack(new Vector3(0, 0, 0));
            CreateCardBack(new Vector3(0, 0, 0));

            SoundManager.Instance.PlaySound(SoundId.DeckShuffle);

            // Move the both cards to start position “fan” for shuffling mechanics
            // One card goes to the left, the second card goes to the right
            StartCoroutine(MoveCard(m_cardbacks[0], LEFT_SHUFFLING_POSITION));
            yield return StartCoroutine(MoveCard(m_cardbacks[1], RIGHT_SHUFFLING_POSITION));

            // Create 19 new card backs, alternating between the left and right shuffling positions
            for (int i = 0; i <= 18; i++)
            {
                if (i % 2 == 0)
                {
                    CreateCardBack(LEFT_SHUFFLING_POSITION);
                }
                else
                {
                    CreateCardBack(RIGHT_SHUFFLING_POSITION);
                }
            }

            // Starts moves 35 ms apart so backs land one after another; 21 backs give about 0.74 s
            // of staggering.
            foreach (Transform card in m_cardbacks)
            {
                StartCoroutine(MoveCardToDeck(card));

                // Wait 35 ms
                yield return new WaitForSeconds(0.035f);
            }

            // Wait 35 ms
            yield return new WaitForSeconds(0.035f);

            // Show the deck image
            m_deck.GetComponent<Image>().color = Color.white;

            if (EventHandled != null)
                EventHandled();
        }

        IEnumerator MoveCard(Transform card, Vector3 destination)
        {
            Vector3 startPosition = card.localPosition;
            float startTime = Time.time;

            while (Time.time - startTime <= ANIMATION_TIME)
            {
                // Local positions are used because the backs are children of the deck, so the
                // shuffling positions are offsets from the deck pivot.
                card.localPosition = Vector3.Lerp(startPosition, destination, (Time.time - startTime) / ANIMATION_TIME);
                yield return null;
            }

            yield break;
        }

        IEnumerator MoveCardToDeck(Transform card)
        {
            Vector3 startPosition = card.position;
            float startTime = Time.time;

            while (Time.time - startTime <= ANIMATION_TIME)
            {
                // World positions are used and compared with the deck's world position, so the
                // target does not depend on the card's parent.
                card.position = Vector3.Lerp(startPosition, m_deck.position, (Time.time - startTime) / ANIMATION_TIME);
                yield return null;
            }

            yield break;
        }
    }
}
