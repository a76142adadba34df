/*
 * Keeps the deck and nightmare counters in step with GameEventManager events. It subscribes in
 * Awake and unsubscribes in OnDestroy. Any change to the deck count also passes the new count on
 * through DispatchUpdateUnderDeck. A one-step deck change also spawns a copy of the counter
 * showing a signed one, which drifts away, fades and is destroyed. An unwinnable game tints the
 * logo red.
 */
using UnityEngine;
using Game.GameCommon;
using Common;
using System.Collections;
using Common.MultiResolution;

namespace Game.Controllers
{
    public class GameInfoController : MonoBehaviour
    {
        [SerializeField]
        private Counter m_deckCounter;

        [SerializeField]
        private Counter m_nightmareCounter;

        [SerializeField]
        private UnityEngine.UI.Image m_onirimLogo;

        /// <summary>
        /// The floating copy fades from alpha 1 to 0 over one second. Its starting offset is 1% of
        /// screen height.
        /// </summary>
        private const float START_ALPHA_VALUE = 1.0f;
        private const float END_ALPHA_VALUE = 0.0f;
        private const float ANIMATION_TIME = 1.0f;
        private const float POSITION_MODIFIER = 0.01f;

        private void Awake()
        {
            GameEventManager.OnDeckCount += OnDeckCount;
            GameEventManager.OnIncrementDeckCount += OnIncrementDeckCount;
            GameEventManager.OnNightmareCount += OnNightmareCount;
            GameEventManager.OnIncrementNightmareCount += OnIncrementNightmareCount;
            GameEventManager.OnGameIsUnwinnable += OnGameIsUnwinnable;
        }

        private void OnDestroy()
        {
            // The events are reached through the type, so without unsubscribing they would keep
            // calling handlers on this destroyed controller.
            GameEventManager.OnDeckCount -= OnDeckCount;
            GameEventManager.OnIncrementDeckCount -= OnIncrementDeckCount;
            GameEventManager.OnNightmareCount -= OnNightmareCount;
            GameEventManager.OnIncrementNightmareCount -= OnIncrementNightmareCount;
            GameEventManager.OnGameIsUnwinnable -= OnGameIsUnwinnable;
        }

        private void OnDeckCount(int count)
        {
            // The null check allows a missing counter. Skipping unchanged values means
            // UpdateUnderDeck fires only on a real change.
            if (m_deckCounter != null && m_deckCounter.GetValue() != count)
            {
                m_deckCounter.SetValue(count);
                GameEventManager.DispatchUpdateUnderDeck(count);
            }
        }

        private void OnIncrementDeckCount(bool increment)
        {
            // For example, a counter at 10 with increment false becomes 9, dispatches 9 and plays
            // a falling -1 animation.
            int multiplier = increment ? 1 : -1;
            int increasedDeckCount = m_deckCounter.GetValue() + multiplier;
            m_deckCounter.SetValue(increasedDeckCount);
            GameEventManager.DispatchUpdateUnderDeck(increasedDeckCount);

            IncrementDeckCount(multiplier);
        }

        private void OnNightmareCount(int count)
        {
            if (m_nightmareCounter != null)
            {
                m_nightmareCounter.SetValue(count);
            }
        }

        private void OnIncrementNightmareCount(bool increment)
        {
            if (m_nightmareCounter != null)
            {
                int multiplier = increment ? 1 : -1;
                m_nightmareCounter.SetValue(m_nightmareCounter.GetValue() + multiplier);
            }
        }

        private void OnGameIsUnwinnable()
        {
            m_onirimLogo.color = Color.red;
        }

        private void IncrementDeckCount(int value)
        {
            // The clone copies the counter's children. Child 0 must hold the sign Image and child
            // 1 the number Image, because the code below restyles both.
            Transform counterAnimation = (Instantiate(m_deckCounter.gameObject)).transform;
            counterAnimation.gameObject.isStatic = false;
            counterAnimation.name = "CounterAnimation";
            counterAnimation.SetParent(m_deckCounter.transform.parent);
            // As the first sibling, the copy is drawn behind the real counter.
            counterAnimation.SetAsFirstSibling();
            counterAnimation.localScale = m_deckCounter.transform.localScale * 0.8f;
            counterAnimation.position = m_deckCounter.transform.position;

            bool increment = value > 0;
            float distance = DeviceInfo.Instance.ScreenSize.y * POSITION_MODIFIER;

            counterAnimation.GetChild(0).gameObject.SetActive(true);
            counterAnimation.GetChild(1).GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.0f);

            UnityEngine.UI.Image operationImage = counterAnimation.GetChild(0).GetComponent<UnityEngine.UI.Image>();
            // Modifiers index 1 is used for an increment and index 0 for a decrement. The number
            // always uses Numbers[1]. Both images are green when the count goes up and red when it
            // goes down.
            operationImage.sprite = m_deckCounter.Modifiers[increment ? 1 : 0];
            operationImage.color = increment ? Color.green : Color.red;

            UnityEngine.UI.Image numberImage = counterAnimation.GetChild(1).GetComponent<UnityEngine.UI.Image>();
            numberImage.sprite = m_deckCounter.Numbers[1];
            numberImage.color = increment ? Color.green : Color.red;
           
            // The copy starts offset up or down by 1% of screen height. For example, a height of
            // 1080 gives 10.8 units.
            counterAnimation.position += increment ? new Vector3(0.0f, 1.0f, 0.0f) * distance : new Vector3(0.0f, -1.0f, 0.0f) * distance;
            StartCoroutine(AnimateCounterDrop(counterAnimation, increment));
        }

        private IEnumerator AnimateCounterDrop(Transform counter, bool increment)
        {
            Vector3 startPosition = counter.position;
            Vector3 endPosition = startPosition;
            // The copy then drifts the same way by DropDistanceModifier times the screen height.
            float distance = DeviceInfo.Instance.ScreenSize.y * MultiResolutionConstants.DropDistanceModifier;

            endPosition += increment ? new Vector3(0.0f, 1.0f, 0.0f) * distance : new Vector3(0.0f, -1.0f, 0.0f) * distance;
            float startTime = Time.time;
            
            // Move the counter
            while (Time.time - startTime <= ANIMATION_TIME)
            {
                // Because the loop condition stops at ANIMATION_TIME, timeValue stays within 0 to
                // 1, so position and alpha ease linearly.
                float timeValue = (Time.time - startTime) / ANIMATION_TIME;

                counter.position = Vector3.Lerp(startPosition, endPosition, timeValue);
                counter.GetChild(0).GetComponent<CanvasRenderer>().SetAlpha(Mathf.Lerp(START_ALPHA_VALUE, END_ALPHA_VALUE, timeValue));
                counter.GetChild(1).GetComponent<CanvasRenderer>().SetAlpha(Mathf.Lerp(START_ALPHA_VALUE, END_ALPHA_VALUE, timeValue));
                yield return null;
            }            

            // The copy is destroyed once it has faded out.
            Destroy(counter.gameObject);
        }
    }
}
