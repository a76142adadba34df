/*
 * Holds the game's rulebooks in a lazily created ScriptableObject singleton and builds their
 * content from id strings. UpdateBooksLanguage empties the list and adds one freshly built
 * base-game rulebook, so RulebooksController calls it before reading Rulebooks. Topics are
 * assembled by small factory helpers, and the element spawner later turns their sections into
 * text, image or prefab UI.
 */
using System.Collections.Generic;
using UnityEngine;
using Rulebooks.Logic;

namespace Rulebooks
{
    public class RulebooksManager : ScriptableObject
    {
        private static RulebooksManager m_instance;
        public List<Rulebook> Rulebooks;

        /// <summary>
        /// The private constructor keeps callers going through Instance, which creates the object
        /// with CreateInstance.
        /// </summary>
        private RulebooksManager()
        {
        }

        public static RulebooksManager Instance
        {
            get
            {
                // The first access creates the instance and later ones reuse it; Unity's null
                // comparison also treats a destroyed instance as null, so a new one would be made
                // then.
                if (m_instance == null)
                {
                    m_instance = ScriptableObject.CreateInstance(typeof (RulebooksManager)) as RulebooksManager;
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Unity calls OnEnable when the instance is created, so Rulebooks starts as an empty list
        /// before UpdateBooksLanguage fills it.
        /// </summary>
        private void OnEnable()
        {
            Rulebooks = new List<Rulebook>();
        }

        /// <summary>
        /// Creates the general rulebook for the game
        /// </summary>
        /// <returns>The base game rulebook.</returns>
        private Rulebook CreateBaseGameRulebook()
        {
			// Thirteen main topics in display order; some carry extra sections, such as MainTopic2
			// with three subsections that have image paths and MainTopic3 with a prefab section.
			return new Rulebook("BaseGameId") {
                Topics = new System.Collections.Generic.List<Topic>
                {
                    CreateTopic("MainTopic1TitleId", "MainTopic1DescriptionId"),
                    CreateTopic("MainTopic2TitleId", "MainTopic2DescriptionId", new System.Collections.Generic.List<TopicSection> {
                        CreateSubTopic("SubTopic1TitleId", "SubTopic1DescriptionId", "LocationCard"),
                        CreateSubTopic("SubTopic2TitleId", "SubTopic2DescriptionId", "DoorCard"),
                        CreateSubTopic("SubTopic3TitleId", "SubTopic3DescriptionId", "DreamCard")
                    }),
                    CreateTopic("MainTopic3TitleId", "MainTopic3DescriptionId", new System.Collections.Generic.List<TopicSection> { 
                        CreatePrefabTopic("DeckContentGrid")
                    }),
                    CreateTopic("MainTopic4TitleId", "MainTopic4DescriptionId"),
                    CreateTopic("MainTopic5TitleId", "MainTopic5DescriptionId"),
                    CreateTopic("MainTopic6TitleId", "MainTopic6DescriptionId", new System.Collections.Generic.List<TopicSection> {
                        CreateSubTopic("SubTopic4TitleId", "SubTopic4DescriptionId"),
                        CreateSubTopic("SubTopic5TitleId", "SubTopic5DescriptionId")
                    }),
                    CreateTopic("MainTopic7TitleId", "MainTopic7DescriptionId"),
                    CreateTopic("MainTopic8TitleId", "MainTopic8DescriptionId", new System.Collections.Generic.List<TopicSection> {
                        CreateSubTopic("SubTopic6TitleId", "SubTopic6DescriptionId"),
                        CreateSubTopic("SubTopic7TitleId", "SubTopic7DescriptionId")
                    }),
                    CreateTopic("MainTopic9TitleId", "MainTopic9DescriptionId"),
                    CreateTopic("MainTopic10TitleId", "MainTopic10DescriptionId"),
                    CreateTopic("MainTopic11TitleId", "MainTopic11DescriptionId"),
                    CreateTopic("MainTopic12TitleId", "MainTopic12DescriptionId"),
                    CreateTopic("MainTopic13TitleId", "MainTopic13DescriptionId"),
                }
            };
        }

		/// <summary>
		/// Creates a main topic with description.
		/// </summary>
		/// <returns>The topic.</returns>
		/// <param name="title">Title.</param>
		/// <param name="description">Description.</param>
		/// <param name="subTopics">Sub topics.</param>
		private Topic CreateTopic(string title, string description, System.Collections.Generic.List<Logic.TopicSection> subTopics = null)
        {
			// Every topic begins with an untitled section holding its own description, and
			// supplied subsections are appended after it; MainTopic2 thus ends with four sections,
			// the description plus three subtopics.
			var topic = new Topic(title, new System.Collections.Generic.List<TopicSection>() { new TopicSection(string.Empty, description, null, false) });

            if (subTopics != null)
            {
				foreach(TopicSection topicSection in subTopics)
                {
					topic.SubTopics.Add(topicSection);
                }
            }

            return topic;
        }

		/// <summary>
		/// Creates a topic section with subtitle and description.
		/// </summary>
		/// <returns>The sub topic.</returns>
		/// <param name="subtitle">Subtitle.</param>
		/// <param name="description">Description.</param>
		private TopicSection CreateSubTopic(string subtitle, string description, string imagePath = null)
        {
			// The image path defaults to null, and these sections are never prefabs.
			return new TopicSection(subtitle, description, imagePath, false);
        }

		private TopicSection CreateImageTopic(string imgPath)
		{
			return new TopicSection(null, null, imgPath, false);
		}

        private TopicSection CreatePrefabTopic(string prefabName)
        {
            // The prefab name goes into the image path slot with the prefab flag set, which the
            // spawner reads to instantiate that prefab instead of an image.
            return new TopicSection(string.Empty, null, prefabName, true);
        }

        /// <summary>
        /// Updates all the rulebooks in the current language.
        /// </summary>
        public void UpdateBooksLanguage()
        {
            // Clearing first keeps repeated calls from adding duplicate books; afterwards the list
            // holds exactly one rulebook.
            Rulebooks.Clear();
            Rulebooks.Add(CreateBaseGameRulebook());
        }
    }
}
