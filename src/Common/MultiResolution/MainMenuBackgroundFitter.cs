using UnityEngine;

namespace Common.MultiResolution
{
    /// <summary>
    /// Class <see cref="MainMenuBackgroundFitter"/> handles background's scale in MainMenu Scene.
    /// </summary>
    [ExecuteInEditMode]
    public class MainMenuBackgroundFitter : MonoBehaviour
    {
        /// <summary>
        /// Y scale for every landscape layout; only X follows the screen ratio there.
        /// </summary>
        private const float LANDSCAPE_Y_SCALE = 0.57f;

        /// <summary>
        /// Added to the landscape X scale after the ratio term.
        /// </summary>
        [SerializeField]
        private float m_landscapeSizeModifier;

        /// <summary>
        /// Fixed X scale in portrait; only Y follows the ratio there.
        /// </summary>
        [SerializeField]
        private float m_portraitSizeValue;

        private bool m_isPortrait;
        private float m_currWidth;
        private float m_currHeight;

        /// <summary>
        /// Size and orientation are cached here so Start can scale before the first Update compares
        /// against them.
        /// </summary>
        private void Awake()
        {
            m_currWidth = Screen.width;
            m_currHeight = Screen.height;
            // if height is bigger then it's portrait mode, and landscape otherwise
            m_isPortrait = m_currHeight > m_currWidth;
        }

        private void Start()
        {
            SetBackgroundScale();
        }

        private void Update()
        {
            if (Screen.height != m_currHeight || Screen.width != m_currWidth)
            {
                m_currWidth = Screen.width;
                m_currHeight = Screen.height;
                // if height is bigger then it's portrait mode, and landscape otherwise
                m_isPortrait = m_currHeight > m_currWidth;

                SetBackgroundScale();
            }
        }

        /// <summary>
        /// Sets scale value on screen, and decide on it's size and x, y scale value.
        /// </summary>
        private void SetBackgroundScale()
        {
            var xScale = 0f;
            var yScale = 0f;
            if (m_isPortrait)
            {
                xScale = m_portraitSizeValue;
                yScale = PortraitBackgroundCalculation(m_currHeight / m_currWidth);
            }
            else
            {
                xScale = LandscapeBackgroundCalculation(m_currWidth / m_currHeight);
                yScale = LANDSCAPE_Y_SCALE;
            }

            // The Vector2 converts to a Vector3 with a Z of 0, so the Z scale is always set to 0
            // here.
            GetComponent<RectTransform>().localScale = new Vector2(xScale, yScale);            
        }

        /// <summary>
        /// Calculates way to scale background for landscape mode.
        /// </summary>
        /// <param name="screenRatio">Current screen's ratio.</param>
        /// <returns>X axis scale value.</returns>
        private float LandscapeBackgroundCalculation(float screenRatio)
        {
            // Linear in width over height, e.g. 1.78 gives 0.801 plus the modifier.
            return 0.45f * screenRatio + m_landscapeSizeModifier;
        }


        /// <summary>
        /// Calculates way to scale background for portrait mode.
        /// </summary>
        /// <param name="screenRatio">Current screen's ratio.</param>
        /// <returns>Y axis scale value.</returns>
        private float PortraitBackgroundCalculation(float screenRatio)
        {
            // E.g. height over width of 2.0 gives 0.45 * 2 + 0.1 = 1.0.
            return 0.45f * screenRatio + 0.1f;
        }
    }
}
