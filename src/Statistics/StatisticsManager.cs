using System.Collections.Generic;
using UnityEngine;

using Common;
using Statistics.Logic;
using Localization;

namespace Statistics
{
	/// <summary>
	/// Holds a lazily created singleton that builds five display entries from UserStatistics, each
	/// with a title, a formatted value and a localized unit word. Statistics stays null until
	/// UpdateStatistics runs, so callers must call it before reading the list.
	/// </summary>
	public class StatisticsManager : ScriptableObject 
	{
		//STATIC
		private static StatisticsManager m_instance;

		public static StatisticsManager Instance
		{
			get
			{
				// Created on first access through CreateInstance; later calls return the same
				// object.
				if (m_instance == null) 
				{
					m_instance = ScriptableObject.CreateInstance(typeof(StatisticsManager)) as StatisticsManager;
				}
				return m_instance;
			}
		}

	//---

		public const int STAT_ELEMENT_COUNT = 5;

		public List<StatElement> Statistics;

		//CONSTRUCTOR
		private StatisticsManager(){}

		private void CreateStatistics()
		{
			string gamesWord = LocalizedStrings.GetString("GamesId");
			string cardsWord = LocalizedStrings.GetString("CardsId");

			Statistics = new List<StatElement>
			{
				new StatElement("TotalPlayed", UserStatistics.GetTotalGamePlayed().ToString(), gamesWord),
				new StatElement("TotalWon", UserStatistics.GetTotalGameWon().ToString(), gamesWord),
				new StatElement("WinningRatio", UserStatistics.GetWinningPercentage().ToString("n1"), "%"),
				new StatElement("BestRemaining", UserStatistics.GetBestRemainingCards().ToString(), cardsWord),
				new StatElement("AverageRemaining", UserStatistics.GetAverageRemainingCards().ToString("n2"), cardsWord)
			};
		}

		public void UpdateStatistics()
		{
			CreateStatistics();
		}
	}
}
