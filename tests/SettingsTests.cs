using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Common;
using Common.Sound;
using Game;
using Localization;
using Options;
using Options.Logic;
using Rulebooks;
using Rulebooks.Logic;
using Statistics;
using UnityEngine;
using UnityStandIn;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Statistics, preferences, languages and sounds.
	/// </summary>
	public class SettingsTests
	{
		[Fact]
		public void StatisticsShowPlayedWonRatioBestAndAverageUntilReset()
		{
			UserStatistics.ResetStatistics();
			UserStatistics.UpdateStatistics(true, 5);
			UserStatistics.UpdateStatistics(true, 8);
			UserStatistics.UpdateStatistics(false);

			StatisticsManager.Instance.UpdateStatistics();
			// Three games, two won: ratio 2/3 shown as 66.7, best score 8, and average (5 + 8) / 2
			// = 6.50, so the lost game adds no score to the average.
			Assert.Equal(new[] { "3", "2", "66.7", "8", "6.50" }, StatisticsManager.Instance.Statistics.Select(s => s.Value).ToArray());

			UserStatistics.ResetStatistics();
			StatisticsManager.Instance.UpdateStatistics();
			// With nothing played, the ratio and average come out as formatted zeros rather than
			// failing on a division by zero.
			Assert.Equal(new[] { "0", "0", "0.0", "0", "0.00" }, StatisticsManager.Instance.Statistics.Select(s => s.Value).ToArray());
		}

		[Fact]
		public void PreferencesAreKeptForTheNextRun()
		{
			UserPreferences.SetLanguage(LanguagePref.Italian);
			UserPreferences.SetMusicVolume(1.3f);
			UserPreferences.SetSoundMuted(true);

			Engine.Restart();
			OptionsManager.Instance.CreateOptions();
			// These changes come after the menu was created and do not show in its values, so the
			// menu keeps what it read at creation.
			UserPreferences.SetLanguage(LanguagePref.NotSet);
			UserPreferences.SetSoundMuted(false);

			Assert.Equal((int)LanguagePref.Italian, ((SelectorElement)OptionsManager.Instance.Options[0]).Value);
			// The 1.3 written before the restart reads back as 1.
			Assert.Equal(1f, ((SliderElement)OptionsManager.Instance.Options[1]).Value);
			Assert.True(((SliderElement)OptionsManager.Instance.Options[2]).IsOn);
		}

		[Theory]
		[InlineData(LanguagePref.English, "PLAY")]
		[InlineData(LanguagePref.French, "JOUER")]
		[InlineData(LanguagePref.Spanish, "JUGAR")]
		[InlineData(LanguagePref.Italian, "GIOCA")]
		[InlineData(LanguagePref.German, "SPIELEN")]
		public void LabelsAreInTheChosenLanguage(LanguagePref language, string play)
		{
			LocalizedStrings.SetLanguage(language);
			Assert.Equal(play, LocalizedStrings.GetString("PlayId"));
		}

		[Fact]
		public void RulebooksAreInTheChosenLanguage()
		{
			LocalizedStrings.SetLanguage(LanguagePref.French);
			RulebooksManager.Instance.UpdateBooksLanguage();

			Rulebook book = RulebooksManager.Instance.Rulebooks.Single();
			Assert.Equal("Jeu de base", book.Name);
			Assert.Equal(13, book.Topics.Count);
			Assert.Equal("Fin de Partie", book.Topics[12].Title);
			Assert.Equal("Cartes Lieu", book.Topics[1].SubTopics[1].Title);

			// A topic that sends the reader to another, as "(… 9: Nightmares)", names its number.
			int references = 0;
			foreach (LanguagePref language in new[] { LanguagePref.English, LanguagePref.Spanish, LanguagePref.Italian, LanguagePref.German })
			{
				LocalizedStrings.SetLanguage(language);
				RulebooksManager.Instance.UpdateBooksLanguage();
				var topics = RulebooksManager.Instance.Rulebooks.Single().Topics;
				// Matches "number: word)" in each subtopic text; group 1 is a 1-based topic number
				// and group 2 must equal that topic's whole title, so a referenced title has to be
				// a single word.
				foreach (Match reference in topics.SelectMany(t => t.SubTopics).SelectMany(s => Regex.Matches(s.Description ?? "", @"(\d+): (\w+)\)")))
				{
					Assert.Equal(topics[int.Parse(reference.Groups[1].Value) - 1].Title, reference.Groups[2].Value);
					references++;
				}
			}
			// Four references in total across the four languages checked here.
			Assert.Equal(4, references);
		}

		[Fact]
		public void SystemLanguageIsTheDefault()
		{
			CultureInfo culture = CultureInfo.CurrentUICulture;
			CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
			// With no language preference stored, SetLanguage without an argument takes the UI
			// culture, here German.
			UserPreferences.SetLanguage(LanguagePref.NotSet);

			LocalizedStrings.SetLanguage();
			// The culture is restored straight after the call, so later tests keep their own
			// culture.
			CultureInfo.CurrentUICulture = culture;

			Assert.Equal(LanguagePref.German, LocalizedStrings.CurrentStringsLanguage);
		}

		[Fact]
		public void EverySoundPlayedIsRegisteredAndALoopOutlastsTheFadeOfTheOneBefore()
		{
			Engine.Restart();
			var gameObject = new GameObject();
			SoundManager soundManager = gameObject.AddComponent<SoundManager>();
			Engine.Step();
			// Walks up from the test output folder to the source tree and collects every SoundId
			// passed literally to PlaySound or PlayDelayed, each name once.
			string src = Path.Combine(System.AppContext.BaseDirectory, "../../../../src");
			string[] played = Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories)
				.SelectMany(f => Regex.Matches(File.ReadAllText(f), @"Play(?:Sound|Delayed)\(SoundId\.(\w+)").Select(m => m.Groups[1].Value))
				.Distinct().ToArray();

			// Guards against a scan that finds nothing and so checks nothing.
			Assert.Contains("ButtonHigh", played);
			foreach (string id in played)
				soundManager.PlaySound((SoundId)System.Enum.Parse(typeof(SoundId), id));

			// A loop started while the last one fades out keeps its volume.
			soundManager.StopSound(0.4f);
			soundManager.PlaySound(SoundId.NightmareBackground);
			for (int i = 0; i < 30; i++)
				Engine.Step();
			// The second AudioSource holds the new loop, and after 30 frames its volume is 0.4
			// times the sound volume.
			Assert.Equal(0.4f * UserPreferences.GetSoundVolume(), soundManager.GetComponentsInChildren<AudioSource>()[1].volume);
		}
	}
}
