using UnityEngine;

namespace Common.MultiResolution
{
    /// <summary>
    /// The <see cref="MainMenuWindowBackgroundFitter"/> class handles window background size and position.
    /// Window background gets decolued from main panel, and window background asset is actually in the background (z axis), and not equaly distanced from camera.
    /// That is the reason why we need this class.
    /// </summary>
    [ExecuteInEditMode]
    public class MainMenuWindowBackgroundFitter : MonoBehaviour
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
            SetWindowHeight();
            SetWindowScaleAndPivot();
        }

        private void Update()
        {
            if (Screen.height != m_currHeight || Screen.width != m_currWidth)
            {
                m_currWidth = Screen.width;
                m_currHeight = Screen.height;
                // if height is bigger then it's portrait mode, and landscape otherwise
                m_isPortrait = m_currHeight > m_currWidth;

                SetWindowHeight();
                SetWindowScaleAndPivot();
            }
        }

        /// <summary>
        /// Sets background window height.
        /// </summary>
        private void SetWindowHeight()
        {
            // Only the height changes; the current rect width is written back, which keeps the
            // width as long as the anchors don't stretch horizontally. Landscape height is fixed
            // at 2048.
            GetComponent<RectTransform>().sizeDelta = new Vector2(
                GetComponent<RectTransform>().rect.width,
                (m_isPortrait ? GetHeightValue(m_currHeight / m_currWidth) : 2048f));
        }

        /// <summary>
        /// Sets background window scale and pivot.
        /// </summary>
        private void SetWindowScaleAndPivot()
        {
            // if it's portrait mode - then scale is normal, otherwise it is reduced
            transform.localScale = new Vector3(1f, 1f, 1f) * (m_isPortrait ? 1f : 0.7f);
            // Default pivot for both orientations; only short portrait screens override it below.
            GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.76f);
            // Portrait screens no taller than a ratio of 1.49 (e.g. 2048 high by 1536 wide gives
            // 1.33) override the scale and pivot set above.
            if (m_isPortrait && m_currHeight / m_currWidth <= 1.49f)
            {
                transform.localScale = new Vector3(0.85f, 0.85f, 1f);
                GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.85f);
            }
        }

        /// <summary>
        /// Gets correct height value.
        /// </summary>
        /// <param name="screenRatio">Current screen's ratio.</param>
        /// <returns>Current window height.</returns>
        private float GetHeightValue(float screenRatio)
        {
            // E.g. a ratio of 2.0 gives 2270; just above 1, the smallest portrait ratio, it is
            // about 1270.
            return 1000f * screenRatio + 270f;
        }
    }
}
