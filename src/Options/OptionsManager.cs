/*
 * A lazily created ScriptableObject singleton that holds the option rows shown by
 * OptionsController and the language ids offered in its dropdown. Creating it runs OnEnable, which
 * builds the rows from user preferences. CreateOptions can be called again to reload them.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Options.Logic;

namespace Options
{
    /**
     * @brief Manages the options data. It use the singleton pattern.
     * */
    public class OptionsManager : ScriptableObject
    {
        private static OptionsManager m_instance;

        /// <summary>
        /// Matches the three rows CreateOptions builds, and OptionsController loops over this many
        /// rows.
        /// </summary>
        public const int OPTIONS_ELEMENT_COUNT = 3;

        public List<OptionElement> Options;
        public readonly List<string> Languages;

        private OptionsManager()
        {
            // The list order is the dropdown index, which is cast to LanguagePref, so the entries
            // must follow that enum's order.
            this.Languages = new List<string>
            {
                "EnglishId",
                "FrenchId",
                "SpanishId",
                "ItalianId",
                "GermanId"
            };
        }

        public static OptionsManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = ScriptableObject.CreateInstance(typeof(OptionsManager)) as OptionsManager;
                }

                return m_instance;
            }
        }

        private void OnEnable()
        {
            this.CreateOptions();
        }

        /**
         * @brief Loads the options from the user preferences.
         * */
        public void CreateOptions()
        {
            this.Options = new List<OptionElement>
            {
                new SelectorElement("LanguageId", (int)UserPreferences.GetLanguage()),
                new SliderElement("MusicId", UserPreferences.GetMusicVolume(), UserPreferences.GetMusicMuted()),
                new SliderElement("SoundId", UserPreferences.GetSoundVolume(), UserPreferences.GetSoundMuted())
            };
        }
    }
}
