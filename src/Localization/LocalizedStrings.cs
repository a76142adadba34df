/*
 * Chooses the active language and forwards identifier lookups to the matching strings object, then
 * writes the results into Unity UI Text components and dropdown options. SetLanguage must run
 * before any lookup, because GetString and both SetString extensions call the static Strings
 * field, which stays null until a language is chosen.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace Localization
{
    public static class LocalizedStrings
    {
        /// <summary>
        /// Holds the language last chosen or resolved by SetLanguage.
        /// </summary>
        public static LanguagePref CurrentStringsLanguage;
        private static DefaultStrings Strings;
        public static void SetLanguage(LanguagePref language = LanguagePref.NotSet)
        {
            // With no explicit choice, the saved preference wins; if that is also NotSet, the
            // device language is used.
            if (language == LanguagePref.NotSet)
                language = (UserPreferences.GetLanguage() == LanguagePref.NotSet) ? GetSystemLanguage() : UserPreferences.GetLanguage();
            CurrentStringsLanguage = language;
            switch (language)
            {
					case LanguagePref.English:
						Strings = new EnglishStrings();
						break;
					case LanguagePref.French:
						Strings = new FrenchStrings();
						break;
					case LanguagePref.Spanish:
						Strings = new SpanishStrings();
						break;
					case LanguagePref.Italian:
						Strings = new ItalianStrings();
						break;
					case LanguagePref.German:
						Strings = new GermanStrings();
						break;
            }
        }
		/// <summary>
		/// Only German, French, Italian and Spanish are mapped; every other system language falls
		/// back to English.
		/// </summary>
		private static LanguagePref GetSystemLanguage()
		{
			switch (Application.systemLanguage)
			{
				case SystemLanguage.German:
				return LanguagePref.German;
				
				case SystemLanguage.French:
				return LanguagePref.French;
				
				case SystemLanguage.Italian:
				return LanguagePref.Italian;
				
				case SystemLanguage.Spanish:
				return LanguagePref.Spanish;
				
				default:
				return LanguagePref.English;
			}
		}
        public static string GetString(string id)
        {
            // An empty id returns empty without a lookup, but a null id is still passed through.
            if (id != string.Empty)
                return Strings.GetString(id);
            return string.Empty;
        }
        public static void SetString(this Text component, string forcedId = null)
        {
            // A forcedId takes priority. Otherwise a name ending in Id is used as the key before
            // the text is tried. After a swap the text, for example GIOCA, no longer ends in Id,
            // so a later call can only re-translate through the name.
            if (forcedId != null)
                component.text = Strings.GetString(forcedId);
            else if (!string.IsNullOrEmpty(component.text) || component.name.EndsWith("Id"))
            {
                if (component.name.EndsWith("Id"))
                    component.text = Strings.GetString(component.name);
                else if (component.text.EndsWith("Id"))
                    component.text = Strings.GetString(component.text);
            }
            else
                Debug.LogError(string.Format("Text field should not be empty! Text name:{0}", component.name));
        }
        public static void SetString(this Dropdown.OptionData component, string id)
        {
            // The existing text is only checked for emptiness; the lookup key always comes from
            // id.
            if (!string.IsNullOrEmpty(component.text))
                component.text = Strings.GetString(id);
            else
                Debug.LogError("OptionData text field should not be empty!");
        }
    }
}
