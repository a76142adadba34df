/*
 * Plays the guided tutorial end to end through Scene, feeding scripted gestures and recording what
 * the game raises on GameEventManager. Each tutorial message is kept with the tutorial progress at
 * that moment, messages flagged as previous are kept as instructions, and progress is noted at
 * each nightmare draw and at completion. Messages and glows must not arrive in the frame where a
 * window hands control back. The handlers are removed in finally so a failing run leaves no
 * listeners on the static events for later tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Game;
using Game.GameCommon;
using UnityStandIn;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The guided tutorial, played through from its first message to its end.
	/// </summary>
	public class TutorialTests
	{
		/// <summary>
		/// Each entry is one gesture given to Scene.Do in order, and the order must follow the
		/// tutorial's script step by step.
		/// </summary>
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

		// The UI shows 36, 37, 56, 57, 63 and 64 itself; 28 and 51 are blank.
		static readonly int[] SCRIPTED = Enumerable.Range(1, 93).Except(new[] { 28, 36, 37, 51, 56, 57, 63, 64 }).ToArray();
		/// <summary>
		/// Messages raised with the previous flag set, in the order they must arrive.
		/// </summary>
		static readonly int[] INSTRUCTIONS = { 14, 18, 19, 24, 26, 35, 44, 47, 48, 52, 53, 55, 62, 67, 69, 70, 75, 81, 82, 84, 86 };

		[Fact]
		public void TutorialShowsItsMessagesInOrderAtTheStepsTheWindowsExpect()
		{
			var messages = new List<Tuple<int, int>>();
			var instructions = new List<int>();
			var nightmares = new List<int>();
			int windowDoneFrame = -1;
			bool isDone = false;
			Action<string, bool> onMessage = (id, isPrevious) =>
			{
				// A message id such as "GuidedTutorial14Id" is parsed to 14.
				int message = int.Parse(id.Replace("GuidedTutorial", "").Replace("Id", ""));
				// A message raised in the same frame as a window's animation-done event fails,
				// because the frame must have moved past it.
				Assert.True(Engine.Frame > windowDoneFrame, "message " + message + " raised while a window hands control back");
				messages.Add(Tuple.Create(message, GameSettings.Instance.TutorialFlowProgress));
				if (isPrevious)
					instructions.Add(message);
			};
			Action<GlowerType, int?> onGlow = (glow, index) => Assert.True(Engine.Frame > windowDoneFrame, glow + " glow raised while a window hands control back");
			Action onWindowDone = () => windowDoneFrame = Engine.Frame;
			Action<CardId, bool, bool, bool> onNightmare = (id, key, door, deck) => nightmares.Add(GameSettings.Instance.TutorialFlowProgress);
			Action onDone = () => isDone = true;
			GameEventManager.OnTutorialMessage += onMessage;
			GameEventManager.OnShowGlow += onGlow;
			GameEventManager.OnWindowAnimationDone += onWindowDone;
			GameEventManager.OnNightmareDrawn += onNightmare;
			GameEventManager.OnTutorialIsDone += onDone;

			// Removes any saved match, so the start opens a fresh tutorial instead of resuming.
			SaveLoadGame.ClearGame();
			try
			{
				Scene.Start(true);
				foreach (string move in MOVES)
					Scene.Do(move);
			}
			finally
			{
				GameEventManager.OnTutorialMessage -= onMessage;
				GameEventManager.OnShowGlow -= onGlow;
				GameEventManager.OnWindowAnimationDone -= onWindowDone;
				GameEventManager.OnNightmareDrawn -= onNightmare;
				GameEventManager.OnTutorialIsDone -= onDone;
			}

			Assert.Equal(SCRIPTED, messages.Select(m => m.Item1));
			Assert.Equal(INSTRUCTIONS, instructions);
			// Nightmares are drawn at tutorial progress 18, 32 and 35.
			Assert.Equal(new[] { 18, 32, 35 }, nightmares);
			// Each range of message numbers must be shown while progress stays at one step, such
			// as messages 27 to 35 at step 19.
			Assert.All(messages.Where(m => m.Item1 >= 27 && m.Item1 <= 35), m => Assert.Equal(19, m.Item2));
			Assert.All(messages.Where(m => m.Item1 >= 54 && m.Item1 <= 55), m => Assert.Equal(33, m.Item2));
			Assert.All(messages.Where(m => m.Item1 >= 61 && m.Item1 <= 62), m => Assert.Equal(36, m.Item2));
			Assert.All(messages.Where(m => m.Item1 >= 76 && m.Item1 <= 81), m => Assert.Equal(47, m.Item2));
			Assert.True(isDone);
			// Finishing the tutorial leaves no saved game behind.
			Assert.False(SaveLoadGame.HasSavedGame());
		}
	}
}
