using UnityEngine;

namespace Common.Music
{    
    /// <summary>
    /// <see cref="Music"/> class is containter for music variables, which are loaded from Resource folder.
    /// </summary>
    public class Music
    {
        private AudioClip m_clip;
        private float m_volume;
        private float m_pitch;

        /// <summary>
        /// <see cref="Music"/> constructor.
        /// </summary>
        /// <param name="clipPath">Path to AudioClip.</param>
        /// <param name="volume">Volume from 0 to 1, but can be more then 1.</param>
        /// <param name="pitch">Pitch from -3 to 3.</param>
        public Music(string clipPath, float volume, float pitch = 1.0f)
        {
            // Resources.Load returns null for a missing path, and the cast yields null for a
            // non-clip asset. Either way the clip stays null with no error raised here.
            m_clip = Resources.Load(clipPath) as AudioClip;
            m_volume = volume;
            m_pitch = pitch;
        }

        #region Getters
        public AudioClip GetAudioClip()
        {
            return m_clip;
        }

        public float GetVolume()
        {
            return m_volume;
        }

        public float GetPitch()
        {
            return m_pitch;
        }
        #endregion
    }
}
