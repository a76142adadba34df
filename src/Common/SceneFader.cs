using System.Collections;
using UnityEngine.UI;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// Class <see cref="SceneFader"/> handles fading in and out of scenes, both images and objects.
    /// </summary>
    public class SceneFader : MonoBehaviour
    {
        private const float FADING_TIME = 1.0f;

        private Image m_background;
        /// <summary>
        /// Set only when a fade finishes: true after FadeOut, false after FadeIn. Show, Hide and a
        /// stopped fade leave it unchanged.
        /// </summary>
        public bool IsDoneFadingOut;

        private void Awake()
        {
            m_background = GetComponent<Image>();
        }

        public void Show()
        {
            m_background.color = Color.black;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            m_background.color = Color.clear;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Fades background image and disables object when image is no longer visible. A fade
        /// still running is stopped first.
        /// </summary>
        public void FadeIn()
        {
            // Activation must come before StartCoroutine, which cannot start on an inactive
            // object. Stopping first keeps two fades from writing the color together.
            if(!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            StopAllCoroutines();
            StartCoroutine(Fade(Color.black, Color.clear, false));
        }

        /// <summary>
        /// Fades in and enables background image. A fade still running is stopped first.
        /// </summary>
        public void FadeOut()
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            StopAllCoroutines();
            StartCoroutine(Fade(Color.clear, Color.black, true));
        }

        /// <summary>
        /// Fades color of background image.
        /// </summary>
        /// <param name="startColor">Start color of image.</param>
        /// <param name="endColor">End color of image.</param>
        /// <param name="fadeOut">Should fade out.</param>
        private IEnumerator Fade(Color startColor, Color endColor, bool fadeOut) // function that takes start and end colors for background fading
        {
            gameObject.SetActive(true);
            var startTime = Time.time; // start time

            // Uses scaled time, so a time scale of 0 keeps the fade from finishing.
            while(Time.time - startTime <= FADING_TIME) // runs until the fading time has passed
            {
                var timeValue = (Time.time - startTime) / FADING_TIME; // elapsed part of the fading time
                m_background.color = Color.Lerp(startColor, endColor, timeValue);
                yield return null;
            }
            IsDoneFadingOut = fadeOut;
            // Fading out leaves the black overlay active; fading in disables the object once it is
            // clear.
            gameObject.SetActive(fadeOut);
        }

    }
}
