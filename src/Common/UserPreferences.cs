/*
 * Reads and writes the player's settings in Unity PlayerPrefs, each under its own fixed key, and
 * returns a default when a key was never stored. Booleans are kept as 0 or 1 integers and volumes
 * as floats clamped to 0..1 on write. Every setter calls PlayerPrefs.Save straight after writing.
 */
using System;
using UnityEngine;

namespace Common
{
    public static class UserPreferences
    {
        const string LANGUAGE_PREF = "Language";
        const string MUSIC_VOLUME_PREF = "MusicVolume";
        const string SOUND_VOLUME_PREF = "SoundVolume";
        const string MUSIC_MUTED_PREF = "MusicMuted";
        const string SOUND_MUTED_PREF = "SoundMuted";
        const string IS_FIRST_RUN_PREF = "IsFirstRun";
        const string LOST_DETECTION_PREF = "LostDetection";

        //Getters
        public static LanguagePref GetLanguage()
        {
            // When the key was never written, this returns LanguagePref.NotSet.
            return (LanguagePref)PlayerPrefs.GetInt(LANGUAGE_PREF, (int)LanguagePref.NotSet);
        }

        /// <summary>
        /// Defaults to 0.5 when unset; SoundManager reads the sound volume once in its Start.
        /// </summary>
        public static float GetMusicVolume()
        {
            return PlayerPrefs.GetFloat(MUSIC_VOLUME_PREF, 0.5f);
        }

        public static float GetSoundVolume()
        {
            return PlayerPrefs.GetFloat(SOUND_VOLUME_PREF, 0.5f);
        }

        public static bool GetMusicMuted()
        {
            // Convert.ToBoolean treats any nonzero stored integer as true; an unset key gives
            // false, except IsFirstRun, whose default of 1 gives true.
            return Convert.ToBoolean(PlayerPrefs.GetInt(MUSIC_MUTED_PREF, 0));
        }

        public static bool GetSoundMuted()
        {
            return Convert.ToBoolean(PlayerPrefs.GetInt(SOUND_MUTED_PREF, 0));
        }

        public static bool GetIsFirstRun()
        {
            return Convert.ToBoolean(PlayerPrefs.GetInt(IS_FIRST_RUN_PREF, 1));
        }

        public static bool GetLostDetection()
        {
            return Convert.ToBoolean(PlayerPrefs.GetInt(LOST_DETECTION_PREF, 0));
        }

        //Setters
        public static void SetLanguage(LanguagePref lang)
        {
            // Stores the enum's integer value, so reordering LanguagePref members would change
            // what saved values mean.
            PlayerPrefs.SetInt(LANGUAGE_PREF, (int)lang);
            // Save writes to disk at once instead of waiting for the application to quit.
            PlayerPrefs.Save();
        }

        public static void SetMusicVolume(float value)
        {
            // Clamps to 0..1 before saving: 1.3 is stored as 1 and -0.2 as 0.
            value = value < 0 ? 0 : value;
            value = value > 1 ? 1 : value;
            PlayerPrefs.SetFloat(MUSIC_VOLUME_PREF, value);
            PlayerPrefs.Save();
        }

        public static void SetSoundVolume(float value)
        {
            value = value < 0 ? 0 : value;
            value = value > 1 ? 1 : value;
            PlayerPrefs.SetFloat(SOUND_VOLUME_PREF, value);
            PlayerPrefs.Save();
        }

        public static void SetMusicMuted(bool value)
        {
            PlayerPrefs.SetInt(MUSIC_MUTED_PREF, Convert.ToInt32(value));
            PlayerPrefs.Save();
        }

        public static void SetSoundMuted(bool value)
        {
            PlayerPrefs.SetInt(SOUND_MUTED_PREF, Convert.ToInt32(value));
            PlayerPrefs.Save();
        }

        public static void SetIsFirstRun(bool value)
        {
            PlayerPrefs.SetInt(IS_FIRST_RUN_PREF, Convert.ToInt32(value));
            PlayerPrefs.Save();
        }

        public static void SetLostDetection(bool value)
        {
            PlayerPrefs.SetInt(LOST_DETECTION_PREF, Convert.ToInt32(value));
            PlayerPrefs.Save();
        }
    }
}
