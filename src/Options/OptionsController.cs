/*
 * Builds the options panel from OptionsManager data and connects each row's controls to user
 * preferences and to the music and sound managers. Awake caches the language index, the options
 * rows, every Dropdown under them and the stored volumes. Start then fills the rows, inserts a
 * separator line at index 1, records the language ids on the first dropdown and localizes the
 * dropdown texts, and each step relies on the one before. While a volume slider is dragged only
 * the cached value changes; it is saved and applied on pointer release. A language change
 * relocalizes the dropdowns, the whole main canvas and the rulebooks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Common;
using Common.Music;
using Common.Menu;
using Common.Sound;
using Localization;
using Options.Logic;
using ResourceManagement;
using Rulebooks;

namespace Options
{
    /**
     * @brief Controller class for the Options menu.
     * */
    public class OptionsController : MonoBehaviour
    {
        [SerializeField]
        private Transform m_optionsPanel;
        [SerializeField]
        private Transform m_mainCanvas;
        [SerializeField]
        private RulebooksController m_rulebooksController;

        private Transform m_optionsGroup;
        /// <summary>
        /// Every Dropdown under the options group, inactive ones included. Index 0 is treated as
        /// the language dropdown.
        /// </summary>
        private Dropdown[] m_selectors;

        // Use to prevent flickering of music and sound volume
        private float m_musicVolume;
        private float m_soundVolume;

        /// <summary>
        /// Current language as a dropdown index, which is cast directly to LanguagePref.
        /// </summary>
        private int m_languageIndex;

        private void Awake()
        {
            m_languageIndex = (int)Localization.LocalizedStrings.CurrentStringsLanguage;
            m_optionsGroup = m_optionsPanel.GetChild(0).Find("OptionsGroup");
            m_selectors = m_optionsGroup.GetComponentsInChildren<Dropdown>(true);

            m_musicVolume = UserPreferences.GetMusicVolume();
            m_soundVolume = UserPreferences.GetSoundVolume();
        }

        private void Start()
        {
            m_optionsPanel.localScale = Common.MultiResolution.MultiResolutionConstants.GenericPanelScale;

            FillOptionsPanel();
            // Runs after FillOptionsPanel, because that method reads rows by child index and a
            // line inserted earlier would shift them.
            AddLineAt(1);

            // The ids must be recorded before SetOptionsTexts, which reads them from each
            // DropdownHelper.
            SetLanguageDropdownIds();
            SetOptionsTexts();
        }

        /**
         * @brief Sets the texts of the options menu dropdowns
         * */
        public void SetOptionsTexts()
        {
            // Each dropdown's id list is indexed in parallel with its options, and the caption
            // uses the id at the current language index. For example, with the five language ids
            // and index 1, the caption gets the string for FrenchId. The list needs at least as
            // many ids as there are options.
            foreach (Dropdown d in m_selectors)
            {
                List<string> ls = d.GetComponent<DropdownHelper>().GetIds();
                LocalizedStrings.SetString(d.captionText, ls[m_languageIndex]);
                for (int i = 0; i < d.options.Count; i++)
                    LocalizedStrings.SetString(d.options[i], ls[i]);
            }
        }

        public void SetLanguageDropdownIds()
        {
            // Setting a different index fires onValueChanged. OnLanguageDropdownValueChanged then
            // sees an equal index and does nothing, while OnLanguageChanged relocalizes. The ids
            // are copied from the option texts, which still hold the raw ids added by
            // FillOptionsPanel.
            m_selectors[0].value = m_languageIndex;
            foreach (Dropdown.OptionData o in m_selectors[0].options)
            {
                m_selectors[0].GetComponent<DropdownHelper>().AddId(o.text);
            }
        }

        public void OnLanguageDropdownValueChanged(int value)
        {
            // Acts only on a real change. This listener is added before OnLanguageChanged, so the
            // language is already switched when that one relocalizes the canvas.
            if (m_languageIndex != value)
            {
                m_languageIndex = value;
                LocalizedStrings.SetLanguage((LanguagePref)value);
                UserPreferences.SetLanguage((LanguagePref)value);
                SetOptionsTexts();
            }
        }

        public void OnLostDetectionToggleChanged(bool value)
        {
            UserPreferences.SetLostDetection(value);
        }

        public void OnMusicVolumeChanged(float value)
        {
            m_musicVolume = value;
        }

        public void OnSoundVolumeChanged(float value)
        {
            m_soundVolume = value;
        }

        /// <summary>
        /// Bound to the slider's PointerUp trigger, so the volume is written and applied once per
        /// release instead of on every drag step.
        /// </summary>
        public void OnSetMusicVolume(BaseEventData bed)
        {
            UserPreferences.SetMusicVolume(m_musicVolume);
            MusicManager.Instance.SetVolume(m_musicVolume);
        }
        public void OnSetSoundVolume(BaseEventData bed)
        {
            UserPreferences.SetSoundVolume(m_soundVolume);
            SoundManager.Instance.SetVolume(m_soundVolume);
        }

        /// <summary>
        /// The toggle means enabled, so its value is negated into the muted flag.
        /// </summary>
        public void OnMusicToggleChanged(bool value)
        {
            UserPreferences.SetMusicMuted(!value);
            MusicManager.Instance.SetIsMuted(!value);
        }
        public void OnSoundToggleChanged(bool value)
        {
            UserPreferences.SetSoundMuted(!value);
            SoundManager.Instance.SetIsMuted(!value);
        }

        public void OnLanguageChanged(int value)
        {
            // The main canvas texts are relocalized before the rulebooks are updated for the new
            // language.
            SetPanelTexts(m_mainCanvas);

            // ReloadBooksLanguage whenever the language change
            RulebooksManager.Instance.UpdateBooksLanguage();
            m_rulebooksController.ReplaceMainTopicOnLanguageChanged();
        }

        /// <summary>
        /// Passes every Text under the panel, inactive ones included, to LocalizedStrings.SetString
        /// with a null id.
        /// </summary>
        public void SetPanelTexts(Transform panel)
        {
            foreach (Text t in panel.GetComponentsInChildren<Text>(true))
            {
                LocalizedStrings.SetString(t, null);
            }
        }

        /// <summary>
        /// Reloads the option data, then walks the first OPTIONS_ELEMENT_COUNT rows, each with a
        /// label at child 0 and a control at child 1. The control's component decides the branch,
        /// so options and rows must be in the same order. Values are set before listeners are
        /// added, so filling the panel does not write back to preferences.
        /// </summary>
        private void FillOptionsPanel()
        {
            OptionsManager.Instance.CreateOptions();

            for (int i = 0; i < OptionsManager.OPTIONS_ELEMENT_COUNT; i++)
            {
                Transform choices = m_optionsGroup.GetChild(i);
                Transform leftPanel = choices.GetChild(0);
                Transform rightPanel = choices.GetChild(1);

                string title = OptionsManager.Instance.Options[i].Title;
                leftPanel.name = title;
                leftPanel.GetComponent<Text>().text = title;

                if (rightPanel.GetComponent<Toggle>() != null) // If the rightPanel option doesn't show music nor sound
                {
                    ToggleElement t = OptionsManager.Instance.Options[i] as ToggleElement;
                    Toggle toggle = rightPanel.GetComponent<Toggle>();
                    toggle.isOn = t.Value;

                    if (title == "LossDetectionId")
                    {
                        toggle.onValueChanged.AddListener(OnLostDetectionToggleChanged);
                    }
                }
                else if (rightPanel.GetComponent<Dropdown>() != null) // If the rightPanel shows languages
                {
                    Dropdown dropdown = rightPanel.GetComponent<Dropdown>();
                    // Options are added as raw language ids, and SetOptionsTexts localizes them
                    // later.
                    foreach (string o in OptionsManager.Instance.Languages)
                    {
                        dropdown.options.Add(new Dropdown.OptionData(o));
                    }

                    if (title == "LanguageId")
                    {
                        dropdown.onValueChanged.AddListener(OnLanguageDropdownValueChanged);
                        dropdown.onValueChanged.AddListener(OnLanguageChanged);
                    }
                }
                else // If the rightPanel shows music or sound
                {
                    if (rightPanel.GetChild(0).GetComponent<Slider>() != null && rightPanel.GetChild(1).GetComponent<Toggle>() != null)
                    {
                        SliderElement sl = OptionsManager.Instance.Options[i] as SliderElement;
                        Slider slider = rightPanel.GetChild(0).GetComponent<Slider>();
                        Toggle toggle = rightPanel.GetChild(1).GetComponent<Toggle>();

                        slider.value = sl.Value;
                        // IsOn is filled from the muted preference in OptionsManager, so it is
                        // negated for a toggle that means on.
                        toggle.isOn = !sl.IsOn;

                        // Expects an EventTrigger already on the slider, and adds a PointerUp
                        // entry to it that saves the volume.
                        EventTrigger eventTrigger = slider.GetComponent<EventTrigger>();
                        EventTrigger.Entry eventTriggerEntry = new EventTrigger.Entry();
                        eventTriggerEntry.eventID = EventTriggerType.PointerUp;

                        if (title == "MusicId")
                        {
                            slider.onValueChanged.AddListener(OnMusicVolumeChanged);
                            eventTriggerEntry.callback.AddListener(OnSetMusicVolume);
                            toggle.onValueChanged.AddListener(OnMusicToggleChanged);
                        }
                        else if (title == "SoundId")
                        {
                            slider.onValueChanged.AddListener(OnSoundVolumeChanged);
                            eventTriggerEntry.callback.AddListener(OnSetSoundVolume);
                            toggle.onValueChanged.AddListener(OnSoundToggleChanged);
                        }
                        else
                        {
                            Debug.Log("Error, option element type is not recognized");
                        }

                        eventTrigger.triggers.Add(eventTriggerEntry);
                    }
                    else
                    {
                        Debug.Log("Error, option element type is not recognized");
                    }
                }
            }
        }

        private void AddLineAt(int index)
        {
            // Needs ResourcesManager to have loaded its prefabs already, since the lookup indexes
            // its dictionary by name.
            Transform line = UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("SimpleLine")).transform;
            line.SetParent(this.m_optionsGroup, false);
            line.SetSiblingIndex(index);
            line.name = "Line";
        }
    }
}
