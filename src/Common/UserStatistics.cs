/*
 * Stores game statistics in PlayerPrefs under the key constants. UpdateStatistics is the entry
 * point after a game: it always adds a played game, and on a win it updates the average, the win
 * count and the best result. The average must be computed before the win count is incremented,
 * because the old count is the number of wins already averaged.
 */
using UnityEngine;

namespace Common
{
    public static class UserStatistics
    {
        public const string TOTAL_PLAYED = "TotalPlayed";
        public const string TOTAL_WON = "TotalWon";
        public const string WINNING_RATIO = "WinningRatio";
        public const string BEST_REMAINING = "BestRemaining";
        public const string AVERAGE_REMAINING = "AverageRemaining";

        public static int GetTotalGamePlayed()
        {
            return PlayerPrefs.GetInt(TOTAL_PLAYED, 0);
        }

        public static int GetTotalGameWon()
        {
            return PlayerPrefs.GetInt(TOTAL_WON, 0);
        }
               
        public static float GetWinningPercentage()
        {           
            // Returning 0 when there are no wins also avoids dividing by a zero played count.
            if (GetTotalGameWon() == 0)
                return 0f;
            
            return ((float)GetTotalGameWon() / GetTotalGamePlayed()) * 100f;
        }

        public static int GetBestRemainingCards()
        {
            return PlayerPrefs.GetInt(BEST_REMAINING, 0);
        }

        public static float GetAverageRemainingCards()
        {
            return PlayerPrefs.GetFloat(AVERAGE_REMAINING, 0f);
        }

        public static void IncrementTotalGamePlayed()
        {
            PlayerPrefs.SetInt(TOTAL_PLAYED, GetTotalGamePlayed() + 1);
            PlayerPrefs.Save();            
        }

        public static void IncrementTotalGameWon()
        {
            PlayerPrefs.SetInt(TOTAL_WON, GetTotalGameWon() + 1);
            PlayerPrefs.Save();
        }

        public static void SetBestRemainingCards(int newHighest)
        {
            PlayerPrefs.SetInt(BEST_REMAINING, newHighest);
            PlayerPrefs.Save();
        }

        public static void SetAverageRemainingCards(int toAdd)
        {
            // This is a running mean weighted by the earlier wins. For example, 2 wins averaging
            // 3.0 plus a new win with 6 cards give (2*3.0 + 6) / 3 = 4.0. The float average makes
            // the division a float division.
            float currentAverage = (GetTotalGameWon() * GetAverageRemainingCards() + toAdd) / (GetTotalGameWon() + 1);
            PlayerPrefs.SetFloat(AVERAGE_REMAINING, currentAverage);            
            PlayerPrefs.Save();
        }

        public static void UpdateStatistics(bool isVictory, int cardsLeft = 0)
        {
            IncrementTotalGamePlayed();

            if (isVictory)
                UpdateVictoryStatistics(cardsLeft);
        }

        public static void ResetStatistics()
        {
            PlayerPrefs.SetInt(TOTAL_PLAYED, 0);
            PlayerPrefs.SetInt(TOTAL_WON, 0);
            PlayerPrefs.SetInt(BEST_REMAINING, 0);
            PlayerPrefs.SetFloat(AVERAGE_REMAINING, 0f);
        }

        private static void UpdateVictoryStatistics(int cardsLeft)
        {
            // This call must come before IncrementTotalGameWon, since the average weights the old
            // average by the current win count.
            SetAverageRemainingCards(cardsLeft);
            IncrementTotalGameWon();            

            // The comparison uses <=, so a tie rewrites the same value and a first win with 0
            // cards left stores 0.
            if (GetBestRemainingCards() <= cardsLeft)
                SetBestRemainingCards(cardsLeft);
        }
    }
}
