namespace Options.Logic
{
    /**
     * @brief Super class for options that contains the menu options data.  
     * */
    public abstract class OptionElement
    {
        /// <summary>
        /// Holds a localization id such as "LanguageId", used both as display text key and to pick
        /// callbacks.
        /// </summary>
        public string Title;
    }

    /**
     * @brief Class for selector options such as language.
     * */
    public class SelectorElement : OptionElement
    {
        /// <summary>
        /// Index into the language list, cast from the stored language preference.
        /// </summary>
        public int Value;

        public SelectorElement(string title, int value)
        {
            this.Title = title;
            this.Value = value;
        }
    }

    /**
     * @brief Class for slider options that contains a checkbox, such as music and sound.
     * */
    public class SliderElement : OptionElement
    {
        public float Value;
        /// <summary>
        /// Holds the muted flag from preferences, so the on-screen toggle shows its inverse.
        /// </summary>
        public bool IsOn;

        public SliderElement(string title, float value, bool isOn)
        {
            this.Title = title;
            this.Value = value;
            this.IsOn = isOn;
        }
    }

    /**
     * @brief Class for toggle options such as the lost detector function.
     * */
    public class ToggleElement : OptionElement
    {
        public bool Value;

        public ToggleElement(string title, bool value)
        {
            this.Title = title;
            this.Value = value;
        }
    }
}
