/*
 * Classifies cards by searching the lowercased text of their CardId for type and color words, with
 * overloads that first read the CardId from a card transform's CardIdentity component. Each IsX
 * check calls GetType and compares the result with one type constant; Colors supplies display
 * colors for the four color names.
 */
using UnityEngine;

namespace Game.GameCommon
{
    public static class CardHelper
    {
        public static readonly string DOOR = "Door";
        public static readonly string KEY = "Key";
        public static readonly string MOON = "Moon";
        public static readonly string SUN = "Sun";
        public static readonly string NIGHTMARE = "Nightmare";
        
        public static readonly string RED = "Red";
        public static readonly string BLUE = "Blue";
        public static readonly string GREEN = "Green";
        public static readonly string BROWN = "Brown";

        public static class Colors
        {
            /// <summary>
            /// Each getter builds a new opaque Color from 0-255 channel values divided by 255, e.g.
            /// Blue is (0, 100/255 ≈ 0.39, 1).
            /// </summary>
            public static Color Red { get { return new Color(210 / 255f, 000 / 255f, 000 / 255f, 1f); } }
            public static Color Blue { get { return new Color(000 / 255f, 100 / 255f, 255 / 255f, 1f); } }
            public static Color Green { get { return new Color(000 / 255f, 171 / 255f, 000 / 255f, 1f); } }
            public static Color Brown { get { return new Color(255 / 255f, 215 / 255f, 145 / 255f, 1f); } }
        }

        public static bool IsNightmare(Transform card)
        {
            return IsNightmare(card.GetComponent<CardIdentity>().Identity);
        }

        public static bool IsNightmare(CardId cardId)
        {
            return GetType(cardId) == NIGHTMARE;
        }

        public static bool IsDoor(Transform card)
        {
            return IsDoor(card.GetComponent<CardIdentity>().Identity);
        }

        public static bool IsDoor(CardId cardId)
        {
            return GetType(cardId) == DOOR;
        }

        public static bool IsLocation(Transform card)
        {
            return IsLocation(card.GetComponent<CardIdentity>().Identity);
        }

        /// <summary>
        /// Key, Moon and Sun count as locations; Door and Nightmare do not.
        /// </summary>
        public static bool IsLocation(CardId cardId)
        {
            return (GetType(cardId) == KEY || GetType(cardId) == MOON || GetType(cardId) == SUN);
        }

        /// <summary>
        /// Declared with this, so it can also be called as card.IsKey() on any Transform, which
        /// must carry a CardIdentity.
        /// </summary>
        public static bool IsKey(this Transform card)
        {
            return IsKey(card.GetComponent<CardIdentity>().Identity);
        }

        public static bool IsKey(CardId cardId)
        {
            return GetType(cardId) == KEY;
        }

        /// <summary>
        /// Returns the first type word found, checked in the order Door, Key, Moon, Sun, Nightmare,
        /// or an empty string when none matches. Matching is by substring, so an id containing both
        /// door and key is classed Door.
        /// </summary>
        public static string GetType(CardId cardId)
        {
            string type = string.Empty;
            string id = cardId.ToString().ToLower();
            
            if (id.Contains(DOOR.ToLower())) {
                type = DOOR;
            }
            else if (id.Contains(KEY.ToLower())) {
                type = KEY;
            }
            else if (id.Contains(MOON.ToLower())) {
                type = MOON;
            }
            else if (id.Contains(SUN.ToLower())) {
                type = SUN;
            }
            else if (id.Contains(NIGHTMARE.ToLower())) {
                type = NIGHTMARE;
            }

            return type;
        }

        /// <summary>
        /// Same first-match substring search over Red, Blue, Green and Brown; no match returns an
        /// empty string.
        /// </summary>
        public static string GetColor(CardId cardId)
        {
            string color = string.Empty;
            string id = cardId.ToString().ToLower();

            if (id.Contains(RED.ToLower())) {
                color = RED;
            }
            else if (id.Contains(BLUE.ToLower()))  {
                color = BLUE;
            }
            else if (id.Contains(GREEN.ToLower()))  {
                color = GREEN;
            }
            else if (id.Contains(BROWN.ToLower())) {
                color = BROWN;
            }

            return color;
        }
    }
}
