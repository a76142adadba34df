/*
 * Plays a door being unlocked. If the door card still sits in the deck, its back is shown there
 * and it slides upward out of the deck. It is then flipped face-up and moved one level up in the
 * hierarchy once the flip is past a threshold. Otherwise the handler only waits briefly. In both
 * cases the card then flies to the door slot, the unlock sound plays, and the card shrinks and
 * fades while the slot turns white. The card is then destroyed and the completion delegate is
 * called. Update does nothing; the whole event runs in the UnlockDoor coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using Game.GameCommon;
using Common;
using Common.Sound;

namespace Game.EventHandlers
{
    public class UnlockDoorHandler : CardEventHandler
    {
		/// <summary>
		/// Short pause used instead of the deck animation when the door is already out of the deck.
		/// </summary>
		const float WAIT_TIME = 0.1f;
        const float PULL_ANIMATION_TIME = 1.4f;
        const float FLIP_ANIMATION_TIME = 0.5f;
        const float MOVE_ANIMATION_TIME = 1;
        const float DOOR_FADING_ANIMATION_TIME = 0.7f;

        Transform m_doorCard;
        Transform m_doorSlot;
        Transform m_deck;

        Image m_doorImage;
        Sprite m_cardSpriteHolder;

        bool m_isLastCard;
        
        #region Initialization
        public UnlockDoorHandler(
            Transform doorCard, 
            Transform doorSlot, 
            Transform deck, 
            bool isLastCard,
            StartCoroutineDelegate startCoroutine) :
            base(startCoroutine)
        {
            m_doorCard = doorCard;
            m_doorSlot = doorSlot;
            m_deck = deck;
            // Cached so the front sprite can be saved before the card back is shown.
            m_doorImage = m_doorCard.GetComponent<Image>();
            m_isLastCard = isLastCard;
		}
        #endregion

        #region IEventHandler methods
        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;

            StartCoroutine(UnlockDoor());
        }

        public override void Update()
        {
        }
        #endregion

        #region Unlock 
        private IEnumerator UnlockDoor()
        {
            if (m_doorCard.parent == m_deck)
            {
                // Front sprite saved before the back is shown, so SwitchCardSideToFront can
                // restore it during the flip.
                m_cardSpriteHolder = m_doorImage.sprite;
                yield return StartCoroutine(ShowCardBackOnDeck(m_doorCard, m_isLastCard, SHOW_CARD_BACK_TIME));
                GameEventManager.DispatchIncrementDeckCount(false);
                yield return StartCoroutine(PullOffCardFromDeck());

                // Side switch, reparenting and rotation run concurrently; only the rotation is
                // awaited before the move.
                StartCoroutine(SwitchCardSideToFront(m_doorCard, m_cardSpriteHolder));
                StartCoroutine(SetCardParentHalfWay());
                yield return StartCoroutine(FlipDoorCard());
            }
            else
            {
                yield return StartCoroutine(ShowDoor());
            }

            yield return StartCoroutine(MoveCardToDestination(m_doorCard, m_doorSlot, MOVE_ANIMATION_TIME,m_doorSlot.parent.parent));

            SoundManager.Instance.PlayDelayed(SoundId.DoorUnlock, 0.1f);
            yield return StartCoroutine(UnlockAnimation());

            // Completion is skipped when no delegate was given.
            if (EventHandled != null)
            {
                EventHandled();
            }
        }

        IEnumerator PullOffCardFromDeck()
        {
            if (!m_isLastCard)
            {
                SoundManager.Instance.PlaySound(SoundId.CardSlide);
            }

            Vector3 startPosition = m_doorCard.parent.transform.position;
            // Lift distance is 1.5 card heights scaled by the y scale of the deck's
            // great-grandparent. For example, a 200-high card under a 0.5 scale rises 150 units.
            float distance = m_doorCard.GetComponent<RectTransform>().rect.height * 1.5f * m_deck.parent.parent.parent.localScale.y;
            Vector3 endPosition = startPosition + new Vector3(0, 1, 0) * distance;

            // Set door parent to draw pile and to second position (since it will be destroyed at final position)
            var deck = m_doorCard.parent;
            m_doorCard.SetParent(deck.parent);
            m_doorCard.SetSiblingIndex(deck.GetSiblingIndex() - 1);

            float startTime = Time.time;
            while (Time.time - startTime <= PULL_ANIMATION_TIME)
            {
                float timeValue = (Time.time - startTime) / PULL_ANIMATION_TIME;
                m_doorCard.position = Vector3.Lerp(startPosition, endPosition, timeValue);
                yield return null;
            }
        }

        /// <summary>
        /// Rotates from the current rotation to identity over 0.5 s, which ends with the card
        /// upright and unrotated.
        /// </summary>
        IEnumerator FlipDoorCard()
        {
            Quaternion startRotation = m_doorCard.rotation;

            // Count animation time
            float startTime = Time.time;
            while (Time.time - startTime <= FLIP_ANIMATION_TIME)
            {
                float timeValue = (Time.time - startTime) / FLIP_ANIMATION_TIME;
                m_doorCard.rotation = Quaternion.Lerp(startRotation, Quaternion.identity, timeValue);
                yield return null;
            }
        }

        IEnumerator SetCardParentHalfWay()
        {
            // Polls the quaternion's y component, not an Euler angle, each frame. Once it drops
            // below the inherited ROTATION_MAGIC_VALUE, the card is moved one level up.
            while(m_doorCard.rotation.y >= ROTATION_MAGIC_VALUE)
                yield return null;

            // Reset door parent to the final destination
            m_doorCard.SetParent(m_doorCard.parent.parent);
        }

        IEnumerator ShowDoor()
        {
			float startTime = Time.time;
			while (Time.time - startTime <= WAIT_TIME)
				yield return null;
        }
        #endregion

        #region unlock animation
        /// <summary>
        /// Over 0.7 s the slot colour blends to white, the card's alpha goes 1→0 and its size goes
        /// to zero. At 0.35 s each of these is halfway. ignoreLayout is set so layout groups do not
        /// resize the card while its size is being animated.
        /// </summary>
        private IEnumerator UnlockAnimation()
        {
            RectTransform doorRecTrans = m_doorCard.GetComponent<RectTransform>();
            Vector2 startSize = doorRecTrans.rect.size;

            // Get starting value of slot image
            Image slotImage = m_doorSlot.GetComponent<Image>();
            Color slotStartColor = slotImage.color;

            // Get falling animation objects
            CanvasGroup doorCanvasGroup = m_doorCard.GetComponent<CanvasGroup>();
            m_doorCard.GetComponent<LayoutElement>().ignoreLayout = true;

            // Count animation time
            float startTime = Time.time;
            while (Time.time - startTime <= DOOR_FADING_ANIMATION_TIME)
            {
                float timeValue = (Time.time - startTime) / DOOR_FADING_ANIMATION_TIME;
                slotImage.color = Color.Lerp(slotStartColor, Color.white, timeValue);
                doorCanvasGroup.alpha = Mathf.Lerp(1, 0, timeValue);
                doorRecTrans.sizeDelta = Vector2.Lerp(startSize, new Vector2(0, 0), timeValue);

                yield return null;
            }

            // Destroy Door
            UnityEngine.Object.Destroy(m_doorCard.gameObject);
            // Show slot again
            slotImage.color = Color.white;
        }
        #endregion
    }
}
