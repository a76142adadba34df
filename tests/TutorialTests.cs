using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Game.GameCommon;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The guided tutorial, played through from its first message to its end.
	/// </summary>
	public class TutorialTests
	{
		static readonly string[] MOVES =
		{
			"Play RedSun7", "Play RedMoon4", "Play RedSun6", "Play BrownMoon2", "Play BrownSun4", "Play BrownMoon1",
			"Play GreenSun3", "Play GreenKey3", "WindowAnimationDone", "KillWithKey BlueKey1", "WindowAnimationDone",
			"Play GreenSun2", "Play RedMoon3", "Play BlueSun4", "WindowAnimationDone", "UnlockChoice GreenKey2", "WindowAnimationDone",
			"Play BlueMoon1", "WindowAnimationDone", "KillWithDeck", "WindowAnimationDone", "WindowAnimationDone",
			"KillWithHand", "WindowAnimationDone", "Discard RedSun4", "Discard RedSun3", "Play BlueSun1",
			"Discard GreenKey1", "WindowAnimationDone", "ProphecyReorder RedMoon2 BlueSun5 RedMoon1 RedSun1 Nightmare1",
			"WindowAnimationDone", "Discard RedSun2", "GetDiscardPile", "WindowAnimationDone", "BackDiscardPile", "WindowAnimationDone"
		};

		[Fact]
		public void TutorialShowsItsMessagesInOrderAtTheStepsTheWindowsExpect()
		{
			var messages = new List<Tuple<int, int>>();
			var nightmares = new List<int>();
			bool isDone = false;
			Action<string, bool> onMessage = (id, isPrevious) => messages.Add(Tuple.Create(int.Parse(id.Replace("GuidedTutorial", "").Replace("Id", "")), GameSettings.Instance.TutorialFlowProgress));
			Action<CardId, bool, bool, bool> onNightmare = (id, key, door, deck) => nightmares.Add(GameSettings.Instance.TutorialFlowProgress);
			Action onDone = () => isDone = true;
			GameEventManager.OnTutorialMessage += onMessage;
			GameEventManager.OnNightmareDrawn += onNightmare;
			GameEventManager.OnTutorialIsDone += onDone;

			SaveLoadGame.ClearGame();
			Scene.Start(true);
			foreach (string move in MOVES)
				Scene.Do(move);
			GameEventManager.OnTutorialMessage -= onMessage;
			GameEventManager.OnNightmareDrawn -= onNightmare;
			GameEventManager.OnTutorialIsDone -= onDone;

			Assert.Equal(Enumerable.Range(1, 93), messages.Select(m => m.Item1));
			Assert.Equal(new[] { 18, 32, 35 }, nightmares);
			Assert.All(messages.Where(m => m.Item1 >= 35 && m.Item1 <= 37), m => Assert.InRange(m.Item2, 18, 19));
			Assert.All(messages.Where(m => m.Item1 >= 55 && m.Item1 <= 57), m => Assert.InRange(m.Item2, 32, 33));
			Assert.All(messages.Where(m => m.Item1 >= 62 && m.Item1 <= 64), m => Assert.InRange(m.Item2, 35, 36));
			Assert.All(messages.Where(m => m.Item1 >= 73 && m.Item1 <= 81), m => Assert.InRange(m.Item2, 46, 47));
			Assert.True(isDone);
			Assert.False(SaveLoadGame.HasSavedGame());
		}
	}
}
