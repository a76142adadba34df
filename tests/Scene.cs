using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Common;
using Game.GameCommon;
using Logic;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Runs the game scene as the host does, and keeps what the host prints.
	/// </summary>
	static class Scene
	{
		static StringWriter s_output = new StringWriter();
		static StringWriter s_errors = new StringWriter();

		[ModuleInitializer]
		internal static void Initialize()
		{
			string folder = Path.Combine(Path.GetTempPath(), "labyrinth-tests-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", folder);
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			Host.Program.PrintEvents();
		}

		/// <summary>
		/// A new run of the application, on a new game scene.
		/// </summary>
		public static string Start(bool tutorial = false)
		{
			Engine.Restart();
			s_output = new StringWriter();
			Console.SetOut(s_output);
			s_errors = new StringWriter();
			Console.SetError(s_errors);
			GameSettings.Instance.IsTutorial = tutorial;
			Host.Program.StartScene();
			Host.Program.RunUntilQuiet();
			Assert.Equal("", s_errors.ToString());
			return s_output.ToString();
		}

		/// <summary>
		/// Raises a gesture and returns what was printed until the game waits again.
		/// </summary>
		public static string Do(string gesture)
		{
			int start = s_output.GetStringBuilder().Length;
			Host.Program.RaiseGesture(gesture);
			Host.Program.RunUntilQuiet();
			Assert.Equal("", s_errors.ToString());
			return s_output.ToString().Substring(start);
		}

		/// <summary>
		/// Saves a match whose hand and top of the deck are the given cards, the first of deckTop
		/// drawn first, so that the next start resumes it.
		/// </summary>
		public static GameState Save(IEnumerable<CardId> hand, IEnumerable<CardId> deckTop, Action<GameState> arrange = null)
		{
			Card.ResetIds();
			var state = new GameState();
			foreach (CardId id in hand)
				state.Hand.AddCardInHand(Take(state, id));
			foreach (CardId id in deckTop.Reverse().ToList())
				state.Deck.AddTop(Take(state, id));
			state.SetFlow(FlowState.InitialState);
			if (arrange != null)
				arrange(state);
			SaveLoadGame.SaveGame(state);
			return state;
		}

		public static Card Take(GameState state, CardId id)
		{
			Card card = state.Deck.cardList.Single(x => x.ID == id);
			state.Deck.cardList.Remove(card);
			return card;
		}

		public static CardId[] Ids(params string[] names)
		{
			return names.Select(n => (CardId)Enum.Parse(typeof(CardId), n)).ToArray();
		}
	}
}
