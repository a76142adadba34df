/*
 * Plays a configured sound when this UI element is pressed or released, depending on soundType,
 * with a half-second cooldown between sounds. Pointer down arms a hold, pointer exit cancels it,
 * and pointer up plays a release sound only if the hold survived.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
using Game;

namespace Common.Sound
{
    public class SoundEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        [SerializeField]
        public SoundType soundType;
        [SerializeField]
        public SoundId soundId;

        private Button m_button;
        private NightmareButton m_nightmareButton;
        private Image m_image;

        private bool m_isHoldingClick;

        /// <summary>
        /// Cooldown in seconds; each played sound adds 0.5, and Update counts it down to exactly 0.
        /// </summary>
        private float m_timeToWait = 0f;

        private void Awake()
        {
            m_isHoldingClick = false;
            m_timeToWait = 0f;
        }

        private void Start()
        {
            // Looked up in Start, so pointer events that arrive before Start see all three as null
            // and play nothing.
            m_button = GetComponent<Button>();
            m_nightmareButton = GetComponent<NightmareButton>();
            m_image = GetComponent<Image>();
        }

        private void Update()
        {
            if (m_timeToWait > 0f)
            {
                m_timeToWait -= Time.deltaTime;
                if (m_timeToWait < 0f)
                {
                    m_timeToWait = 0f;
                }
            }

        }

        #region Events
        public void OnPointerDown(PointerEventData data)
        {
            // During the cooldown the press is ignored entirely, including arming the hold.
            if (m_timeToWait <= 0f)
            {
                m_isHoldingClick = true;
                // The hold is armed for every sound type, but only a Click sound plays here, and
                // only on an interactable Button.
                if (soundType == SoundType.Click &&  m_button != null && m_button.interactable == true)
                {
                    SoundManager.Instance.PlaySound(soundId);
                    m_timeToWait += 0.5f;
                }
            }
        }
        
        public void OnPointerUp(PointerEventData data)
        {
            // A release during the cooldown leaves the hold armed, so a later release can still
            // play.
            if (m_timeToWait <= 0f && m_isHoldingClick)
            {
                m_isHoldingClick = false;

                // Checks run in order: an interactable Button first, then an active, unselected
                // NightmareButton, then an Image that receives raycasts; the first match plays.
                if (soundType == SoundType.Release)
                {
                    if (m_button != null && m_button.interactable == true)
                    {
                        SoundManager.Instance.PlaySound(soundId);
                        m_timeToWait += 0.5f;
                    }
                    else if (m_nightmareButton != null && m_nightmareButton.isActiveAndEnabled == true && m_nightmareButton.IsSelected == false)
                    {
                        SoundManager.Instance.PlaySound(soundId);
                        m_timeToWait += 0.5f;
                    }
                    else if (m_image != null && m_image.raycastTarget == true)
                    {
                        SoundManager.Instance.PlaySound(soundId);
                        m_timeToWait += 0.5f;
                    }
                }
            }
        }
        
        public void OnPointerExit(PointerEventData data)
        {
            // Dragging off the element before releasing makes the following pointer up silent.
            m_isHoldingClick = false;
        }

        #endregion
    }
}
