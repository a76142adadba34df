using System.Collections;
using UnityEngine;
using Common.Sound;

namespace Common.Music
{
    /// <summary>
    /// The <see cref="MusicManager"/> handles background music.
    /// </summary>
    public class MusicManager : MonoBehaviour
    {
        /// <summary>
        /// Set by the first instance to reach Awake; later copies destroy their whole GameObject.
        /// </summary>
        private static MusicManager m_instance;
        private const string MUSIC_FILES_PATH = "Audio/Musics/";
        private const string MAIN_MENU_MUSIC = "MainMenu_v1";
        private const string GAME_MUSIC = "Rorschach";

        [SerializeField]
        public MusicEnum musicEnum;

        private Music m_music;
        private AudioSource m_audioSource;

        private float m_userVolume;

        public static MusicManager Instance
        {
            get
            {
                return m_instance;
            }
        }

        private void Awake()
        {
            if (m_instance != null && m_instance != this)
            {
                Destroy(gameObject);
                return;
            }
            m_instance = this;
        }

        private void Start()
        {
            // The AudioSource only exists after Start, so SetIsMuted, SetVolume and the fades need
            // Start to have run.
            m_audioSource = gameObject.AddComponent<AudioSource>();
            m_audioSource.playOnAwake = true;
            m_audioSource.loop = true;
            m_audioSource.mute = UserPreferences.GetMusicMuted();

            m_userVolume = UserPreferences.GetMusicVolume();
            // Only MainMenu and Game assign m_music; musicEnum must be one of them before the clip
            // is read below.
            switch (musicEnum)
            {
                case MusicEnum.MainMenu:
                    m_music = new Music(string.Format("{0}{1}", MUSIC_FILES_PATH, MAIN_MENU_MUSIC), 1f, 1f);
                    break;
                case MusicEnum.Game:
                    m_music = new Music(string.Format("{0}{1}", MUSIC_FILES_PATH, GAME_MUSIC), 1f, 1f);
                    break;
            }

            m_audioSource.clip = m_music.GetAudioClip();
            // Effective volume is the base volume times the user setting, e.g. 1 * 0.6 = 0.6.
            m_audioSource.volume = m_music.GetVolume() * m_userVolume;
            m_audioSource.Play();            
        }

        /// <summary>
        /// Sets is music muted or not.
        /// </summary>
        /// <param name="isMuted">Is music muted.</param>
        public void SetIsMuted(bool isMuted)
        {
            this.m_audioSource.mute = isMuted;
        }

        /// <summary>
        /// Sets new volume of music source.
        /// </summary>
        /// <param name="volume">New volume value.</param>
        public void SetVolume(float volume)
        {
            // Stored so that a later fade-in returns to this level.
            m_userVolume = volume;
            m_audioSource.volume = m_music.GetVolume() * m_userVolume;
        }

        /// <summary>
        /// Starts coroutine that fades music.
        /// </summary>
        /// <param name="duration">Fading duration time.</param>
        public void FadeOutMusic(float duration)
        {
            StartCoroutine(FadeMusic(true, duration));
        }

        /// <summary>
        /// Starts coroutine that fades music.
        /// </summary>
        /// <param name="duration">Fading duration time.</param>
        public void FadeInMusic(float duration)
        {
            StartCoroutine(FadeMusic(false, duration));
        }

        /// <summary>
        /// Fades music.
        /// </summary>
        /// <param name="isFadeOut">Should fade out.</param>
        /// <param name="duration">What duration should fade in/out lasts.</param>
        /// <returns>Returns nothing on end of function.</returns>
        private IEnumerator FadeMusic(bool isFadeOut, float duration)
        {
            // Fade-out starts from the current volume. Fade-in starts from silence and ends at
            // base times user volume.
            var startValue = isFadeOut ? m_audioSource.volume : 0f;
            var endValue = isFadeOut ? 0f : m_music.GetVolume() * m_userVolume;
            var startTime = Time.time;
            // Runs on scaled time. The last frame's fraction is usually below 1, so the assignment
            // after the loop sets the exact end value.
            while (Time.time - startTime <= duration)
            {
                var timeValue = (Time.time - startTime) / duration;
                m_audioSource.volume = Mathf.Lerp(startValue, endValue, timeValue);
                yield return null;
            }
            m_audioSource.volume = endValue;
        }
    }
}
