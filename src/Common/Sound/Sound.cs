using UnityEngine;

namespace Common.Sound
{    
    /// <summary>
    /// <see cref="Sound"/> class is containter for audio variables, which are loaded from Resource folder.
    /// </summary>
    public class Sound
    {
        /// <summary>
        /// All values are fixed at construction; nothing here changes them later.
        /// </summary>
        private AudioClip m_clip;
        private float m_volume;
        private float m_pitch;
        /// <summary>
        /// Only stored here and read back through GetLoop.
        /// </summary>
        private bool m_loop;

        /// <summary>
        /// <see cref="Sound"/> constructor.
        /// </summary>
        /// <param name="clipPath">Path to AudioClip.</param>
        /// <param name="volume">Volume from 0 to 1, but can be more then 1.</param>
        /// <param name="pitch">Pitch from -3 to 3.</param>
        /// <param name="loop">Indicator shows if sound plays in loop or not.</param>
        public Sound(string clipPath, float volume, float pitch = 1.0f, bool loop = false)
        {
            // A missing path or a non-clip asset leaves the clip null with no error raised here.
            m_clip = Resources.Load(clipPath) as AudioClip;
            m_volume = volume;
            m_pitch = pitch;
            m_loop = loop;
        }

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

        public bool GetLoop()
        {
            return m_loop;
        }
    }
}
