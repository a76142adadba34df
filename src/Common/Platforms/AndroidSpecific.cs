/*
 * Plays a two-part click sound on the frame after the Escape (Android back) key is pressed, unless
 * the shared Global.AndroidBackPressed flag is still set by then.
 */
using UnityEngine;
using Common.Sound;

namespace Common.Platforms
{
    public class AndroidSpecific : MonoBehaviour
    {
        private bool m_backClickSound;

        private void Awake()
        {
            // In the macOS editor the component stays active; on any other platform that is not
            // Android, its object is switched off.
            if (DeviceInfo.Instance.Platform == RuntimePlatform.OSXEditor)
            {
                return;
            }
            else if (DeviceInfo.Instance.Platform != RuntimePlatform.Android)
            {
                gameObject.SetActive(false);
            }
            m_backClickSound = false;
        }

        // Update is called once per frame
        void Update()
        {
            // Runs before the key check, so a flag still set from the previous frame cancels the
            // pending sound and is cleared here.
            if (Global.AndroidBackPressed)
            {
                m_backClickSound = false;
                Global.AndroidBackPressed = false;
            }
            if (m_backClickSound)
            {
                SoundManager.Instance.PlaySound(SoundId.ButtonHigh);
                SoundManager.Instance.PlayDelayed(SoundId.ButtonLow, 0.15f);
                m_backClickSound = false;
            }
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Global.AndroidBackPressed = true;
                m_backClickSound = true;
            }
        }
    }

}
