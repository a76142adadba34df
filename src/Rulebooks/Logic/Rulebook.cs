/*
 * Data for rulebooks: a book holds topics, and each topic holds sections. Display strings are
 * looked up from their ids once, in the constructors, so they stay in the language that was active
 * at construction.
 */
using System.Collections.Generic;
using Localization;

namespace Rulebooks.Logic
{
    public class Rulebook
    {
        public string Name;
        public string NameId;

        public List<Topic> Topics;

        public Rulebook(string nameId)
        {
            NameId = nameId;
            Name = LocalizedStrings.GetString(nameId);

            Topics = new List<Topic>();
        }
    }

    public class Topic
    {
        public string Title;
        public string TitleId;

        public List<TopicSection> SubTopics = new List<TopicSection>();

        public Topic(string tltId, List<TopicSection> subTopics)
        {
            this.TitleId = tltId;
            this.Title = LocalizedStrings.GetString(TitleId);
            this.SubTopics = subTopics;
        }
    }

    public class TopicSection
    {
        public string Title;
        public string TitleId;

        public string Description;
        public string DescriptionId;

        public string ImagePath;
        public bool IsPrefab;

        /// <summary>
        /// The defaults give empty ids, not null, so a section built without ids is not image-only.
        /// IsImageOnly needs null ids passed explicitly.
        /// </summary>
        public TopicSection(string tltId = "", string descId = "", string imgPath = null, bool isPrefab = false)
        {
            TitleId = tltId;
            Title = LocalizedStrings.GetString(TitleId);

            DescriptionId = descId;
            Description = LocalizedStrings.GetString(DescriptionId);

            ImagePath = imgPath;
            IsPrefab = isPrefab;
        }

        public bool IsImageOnly()
        {
            return (TitleId == null && DescriptionId == null && ImagePath != null && !IsPrefab);
        }

        public bool HasTitle()
        {
            // A null title id and an empty one both count as no title.
            return (TitleId != null && TitleId != string.Empty);
        }

        public bool hasImage()
        {
            // A prefab section does not count as an image, even when it has a path.
            return (ImagePath != null && !IsPrefab);
        }
    }
}
