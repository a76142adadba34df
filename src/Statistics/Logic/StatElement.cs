/*
 * Holds one statistic as three strings, its title, value and an extra word, each set by the
 * constructor.
 */
using UnityEngine;

namespace Statistics.Logic
{
    public class StatElement
    {
        public string Title;
        public string Value;
        public string ExtraWord;

        public StatElement(string title, string value, string extraWord)
        {
            Title = title;
            Value = value;
            ExtraWord = extraWord;
        }

    }
}
