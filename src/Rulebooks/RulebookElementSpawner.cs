/*
 * Builds the rulebook screen's UI pieces by instantiating named prefabs from ResourcesManager and
 * filling in their text and click callbacks. The topic panel builders walk a topic's sections in
 * order. They add a subtitle before any section that reports a title, then a section body holding
 * a prefab, an image, or description text with an optional image. Button builders capture the
 * rulebook, or the topic list and index, in closures so a click hands those values back to the
 * caller's handler. Every method but AddMainTopicButtons returns the Transform it created or
 * reused, so the caller can keep it.
 */
using Rulebooks.Logic;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Rulebooks
{
    public static class RulebookElementSpawner
    {
        public static Transform CreateMainTopicPanel(Transform parent, Rulebook rulebook)
        {
            // The prefab is instantiated with no parent and then attached; SetParent with false
            // keeps its local layout values instead of preserving its world position under the new
            // parent.
            var topicPanel = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("MainTopicPanel")).transform;
            topicPanel.SetParent(parent, false);
            topicPanel.name = rulebook.Name;

            return topicPanel;
        }

        public static Transform CreateTopicPanel(Transform parent, System.Collections.Generic.List<Topic> topics, int topicIndex)
        {
            var topicPanel = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("TopicPanel")).transform;
            topicPanel.SetParent(parent, false);
            topicPanel.name = topics[topicIndex].Title;

            topicPanel.GetChild(0).GetComponent<Text>().text = topics[topicIndex].Title;

            // Sections are emitted in list order, so for topics built by
            // RulebooksManager.CreateTopic the plain description section comes first and any extra
            // sections follow it.
            foreach (TopicSection topicSection in topics[topicIndex].SubTopics)
            {
                if (topicSection.HasTitle())
                {
                    CreateTopicSubtitle(topicPanel.GetComponentInChildren<VerticalLayoutGroup>().transform,
                        topicSection);
                }
                CreateTopicSection(topicPanel.GetComponentInChildren<VerticalLayoutGroup>().transform,
                    topicSection);
            }

            // A value of 1 puts the ScrollRect at the top, so a newly built topic opens at its
            // start.
            topicPanel.GetComponentInChildren<ScrollRect>().verticalNormalizedPosition = 1;

            return topicPanel;
        }

        public static Transform ReplaceTopicPanelContent(Transform panel, System.Collections.Generic.List<Topic> topics, int topicIndex)
        {
            panel.name = topics[topicIndex].Title;

            panel.GetChild(0).GetComponent<Text>().text = topics[topicIndex].Title;

            // Destroy old scroll content
            foreach (Transform child in panel.GetComponentInChildren<VerticalLayoutGroup>().transform)
            {
                // Object.Destroy is deferred to the end of the frame, so destroying children while
                // iterating them skips none; the new content below is appended after the old
                // children, which still exist this frame.
                Object.Destroy(child.gameObject);
            }

            // Create and setup scroll content
            foreach (TopicSection topicSection in topics[topicIndex].SubTopics)
            {
                if (topicSection.HasTitle())
                {
                    CreateTopicSubtitle(panel.GetComponentInChildren<VerticalLayoutGroup>().transform,
                        topicSection);
                }
                CreateTopicSection(panel.GetComponentInChildren<VerticalLayoutGroup>().transform, topicSection);
            }

            panel.GetComponentInChildren<ScrollRect>().verticalNormalizedPosition = 1;

            return panel;
        }

        public static Transform CreateBackButton(Transform parent, System.Action onBackClicked)
        {
            var backButton = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("TopicBackButton")).transform;
            backButton.SetParent(parent, false);
            // Sibling index 2 places the button third among the parent's children, which fixes its
            // draw order relative to the other UI there.
            backButton.SetSiblingIndex(2);
            backButton.name = "BackTopic";

            backButton.GetComponent<Button>().onClick.AddListener(
                ()=>
                {
                    onBackClicked();
                });

            // The button starts fully transparent; RulebooksController.ShowBackButton fades it in
            // from this alpha.
            backButton.GetComponent<CanvasRenderer>().SetAlpha(0);

            return backButton;
        }

        public static Transform CreateTopicSubtitle(Transform parent, TopicSection subtopic)
        {
            var topicSubtitle = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("TopicSubtitle")).transform;
            topicSubtitle.SetParent(parent, false);
            topicSubtitle.name = subtopic.Title;

            topicSubtitle.GetComponent<Text>().text = subtopic.Title;

            return topicSubtitle;
        }

        public static Transform CreateTopicSection(Transform parent, TopicSection topicSection) {
            var topicSectionScroll =
                Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("DescriptionTopic")).transform;
            topicSectionScroll.SetParent(parent, false);

            // There are three exclusive layouts: prefab and image-only sections drop the prefab's
            // default text child and add their own object, otherwise the text child gets the
            // description and an image may follow it.
            if (topicSection.IsPrefab)
            {
                Object.Destroy(topicSectionScroll.GetChild(0).gameObject);
                // For prefab sections ImagePath holds a prefab name, since
                // RulebooksManager.CreatePrefabTopic stores it there.
                CreateSubTopicPrefab(topicSectionScroll, topicSection.ImagePath);
            }
            else if(topicSection.IsImageOnly())
            {
                Object.Destroy(topicSectionScroll.GetChild(0).gameObject);
                CreateSubTopicImage(topicSectionScroll, topicSection.ImagePath);
            }
            else
            {
                var description = topicSectionScroll.GetChild(0).GetComponent<Text>();
                description.text = topicSection.Description;
                description.name = topicSection.Description;

                if (topicSection.hasImage())
                    CreateSubTopicImage(topicSectionScroll, topicSection.ImagePath);
            }

            return topicSectionScroll;
        }

        public static Transform CreateSubTopicImage(Transform parent, string path)
        {
            var image = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName(path)).transform;
            // SetParent without the false flag keeps the image's world position, and the local
            // scale is then copied from the parent's own local scale.
            image.SetParent(parent);
            image.localScale = image.parent.localScale;
            image.GetComponent<Image>().material = null;

            return image;
        }

        public static Transform CreateSubTopicPrefab(Transform parent, string name)
        {
            var prefab = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName(name)).transform;
            prefab.SetParent(parent);
            prefab.localScale = prefab.parent.localScale;

            return prefab;
        }

        public static void AddMainTopicButtons(Transform parent, Rulebook rulebook, System.Action<System.Collections.Generic.List<Topic>, int> onClick)
        {
            if (rulebook.Topics != null && rulebook.Topics.Count > 0)
            {
                for (int i = 0; i < rulebook.Topics.Count; i++)
                {
                    // Passing i as an argument gives each button's closure its own copy of the
                    // index, so every button reports its own topic rather than the final loop
                    // value.
                    CreateTopicButton(parent, rulebook.Topics, i, onClick);
                }
            }
        }

        public static Transform CreateRulebookButton(Transform parent, Rulebook rulebook, System.Action<Rulebook> onClick)
        {
            var mainTopicButton = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("MainTopicButton")).transform;
            mainTopicButton.SetParent(parent);
            // SetParent(parent) keeps the world transform, so the local scale is set back to 1
            // explicitly.
            mainTopicButton.localScale = new Vector3(1, 1, 1);

            // Set text and data
            mainTopicButton.name = rulebook.Name;
            mainTopicButton.GetChild(0).name = rulebook.NameId;
            mainTopicButton.GetComponentInChildren<Text>().text = rulebook.Name;

            // Set delegate
            mainTopicButton.GetComponent<Button>().onClick.AddListener(
                ()=>
                {
                    onClick(rulebook);
                });

            return mainTopicButton;
        }

        public static Transform CreateTopicButton(Transform parent, System.Collections.Generic.List<Topic> topics, int topicIndex, System.Action<System.Collections.Generic.List<Topic>, int> onClick)
        {
            var topicButton = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("TopicButton")).transform;
            // Buttons go into the first child of the first child of the panel's
            // SubTopicsScrollRect, so the main topic prefab must have that nesting.
            topicButton.SetParent(parent.Find("SubTopicsScrollRect").GetChild(0).GetChild(0));
            topicButton.localScale = new Vector3(1, 1, 1);

            // Set text and data
            topicButton.name = topics[topicIndex].TitleId;
            topicButton.GetChild(0).name = topics[topicIndex].TitleId;
            topicButton.GetComponentInChildren<Text>().text = topics[topicIndex].Title;

            // Set delegate
            topicButton.GetComponent<Button>().onClick.AddListener(()=>{
                onClick(topics, topicIndex);
            });

            return topicButton;
        }
    }
}
