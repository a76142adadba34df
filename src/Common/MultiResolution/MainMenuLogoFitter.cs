using UnityEngine;

namespace Common.MultiResolution
{
    /// <summary>
    /// The <see cref="MainMenuLogoFitter"/> class handles logo size and position.
    /// </summary>
    [ExecuteInEditMode]
    public class MainMenuLogoFitter : MonoBehaviour
    {
        private bool m_isPortrait;
        private float m_currWidth;
        private float m_currHeight;

        private void Awake()
        {
            m_currWidth = Screen.width;
            m_currHeight = Screen.height;
            // A square screen counts as landscape.
            m_isPortrait = m_currHeight > m_currWidth;
        }

        private void Start()
        {
            SetLogoSizeAndPosition();            
        }

        private void Update()
        {
            if (Screen.height != m_currHeight || Screen.width != m_currWidth)
            {
                m_currWidth = Screen.width;
                m_currHeight = Screen.height;
                // if height is bigger then it's portrait mode, and landscape otherwise
                m_isPortrait = m_currHeight > m_currWidth;

                SetLogoSizeAndPosition();
            }
        }

        /// <summary>
        /// Sets logo size and position on the screen.
        /// </summary>
        private void SetLogoSizeAndPosition()
        {
            if (m_isPortrait)
            {
                // Keeps X, replaces Y and sets Z to 0. Y grows with how much taller than wide the
                // screen is.
                transform.localPosition = new Vector3(transform.localPosition.x, 1024f + PortraitPositionModifer(m_currHeight / m_currWidth), 0f);
                transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else 
            {
                // Landscape uses a fixed Y of 924 and a 0.75 scale, whatever the ratio.
                transform.localPosition = new Vector3(transform.localPosition.x, 924f, 0f);
                transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
            }
        }

        /// <summary>
        /// Calculates logo position on the Y axis when in portrait mode.
        /// </summary>
        /// <param name="screenRatio">Current screen's ratio.</param>
        /// <returns>Y axis position modifer value for logo.</returns>
        private float PortraitPositionModifer(float screenRatio)
        {
            // Zero at a ratio of 0.75 and linear above it. Portrait ratios are above 1, so this
            // always adds more than about 94; e.g. 1.75 adds about 377, giving a Y of about 1401.
            return 376.99112f * (screenRatio - 0.75f);
        }
    }
}
