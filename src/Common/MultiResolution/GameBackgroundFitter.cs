/*
 * Stretches this object's RectTransform along one axis to the screen's aspect ratio, rounded to
 * two decimals. It sets the y scale for scenes whose name contains "Portrait" and the x scale
 * otherwise. Start caches the screen size and scene name and applies the scale once. Update
 * compares the live size to the cache every frame and reapplies the scale only after a change.
 * Being ExecuteInEditMode, it also runs in the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Common.MultiResolution
{
    /// <summary>
    /// Class <see cref="GameBackgroundFitter"/> handles game background's scale.
    /// </summary>
    [ExecuteInEditMode]
    public class GameBackgroundFitter : MonoBehaviour
    {
        /// <summary>
        /// Cached screen size in pixels, compared against Screen every frame to detect a resize.
        /// </summary>
        private float screenWidth;
        private float screenHeight;
        /// <summary>
        /// Read once in Start, so the portrait or landscape choice stays fixed for the life of this
        /// component.
        /// </summary>
        private string sceneName;

        private bool screenSizechanged;

        private void Start()
        {
            screenWidth = Screen.width;
            screenHeight = Screen.height;
            sceneName = SceneManager.GetActiveScene().name;
            screenSizechanged = false;
            if (sceneName.Contains("Portrait"))
            {
                SetBackgroundPortrait();
                return;
            }
            SetBackgroundLandscape();
        }

        private void Update()
        {
            if (Screen.width != screenWidth || Screen.height != screenHeight)
            { 
                screenWidth = Screen.width;
                screenHeight = Screen.height;
                // Set and cleared within the same Update, so it never carries over to a later
                // frame.
                screenSizechanged = true;
            }
            if (screenSizechanged)
            {
                if (sceneName.Contains("Portrait"))
                {
                    SetBackgroundPortrait();
                }
                else
                {
                    SetBackgroundLandscape();
                }
                screenSizechanged = false;
            }
        }

        /// <summary>
        /// Sets background scale in portrait mode.
        /// </summary>
        private void SetBackgroundPortrait()
        {
            // Height over width rounded to hundredths, e.g. 2340 by 1080 gives 2.1667, then
            // 216.67, rounded to 217, so 2.17.
            var currentScale = Mathf.Round(screenHeight / screenWidth * 100f) / 100f;
            // Only the y component is replaced; x and z keep whatever the RectTransform already
            // has.
            if (GetComponent<RectTransform>().localScale.y != currentScale)
            {
                var localScale = GetComponent<RectTransform>().localScale;
                localScale.y = currentScale;
                GetComponent<RectTransform>().localScale = localScale;
            }
        }

        /// <summary>
        /// Sets background scale in landscape mode.
        /// </summary>
        private void SetBackgroundLandscape()
        {
            // Width over height rounded to hundredths, e.g. 1920 by 1080 gives 1.7778, then
            // 177.78, rounded to 178, so 1.78.
            var currentScale = Mathf.Round(screenWidth / screenHeight * 100f) / 100f;
            if (GetComponent<RectTransform>().localScale.x != currentScale)
            {
                var localScale = GetComponent<RectTransform>().localScale;
                localScale.x = currentScale;
                GetComponent<RectTransform>().localScale = localScale;
            }
        }
    }

}
