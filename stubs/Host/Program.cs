// Stand-in for the Unity player (not Unity itself): it does the engine's part for the game scene.
// It creates the scene's objects that need no asset (GameManager, SoundManager, MusicManager),
// runs the frames, prints every GameEventManager event with its arguments, and raises the
// player's gestures read from standard input, one per line. The end of input quits the
// application, as closing the game does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Common;
using Common.Music;
using Common.Sound;
using Game;
using Game.GameCommon;
using Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandIn;

namespace Host
{
	public static class Program
	{
		/// <summary>
		/// The gestures the scene's UI raises, each the name of a GameEventManager dispatch.
		/// </summary>
		static readonly string[] GESTURES =
		{
			"Play", "Discard", "KillWithKey", "KillWithDoor", "KillWithHand", "KillWithDeck",
			"UnlockChoice", "ChoseDoorUnlock", "ProphecyReorder", "ProphecyDone", "GetDiscardPile",
			"BackDiscardPile", "SelectKey", "SelectDoor", "SelectHand", "SelectDeck", "BeginDrag",
			"EndDrag", "WindowAnimationDone", "ExitGame"
		};

		// A gesture's consequences are over once this many frames raise no event.
		const int QUIET_FRAMES = 10;
		const int MAX_FRAMES = 10000;

		static int s_lastEventFrame;

		public static void Main(string[] args)
		{
			GameSettings.Instance.IsTutorial = args.Contains("--tutorial");
			PrintEvents();
			StartScene();
			RunUntilQuiet();

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim().Length == 0)
					continue;
				try
				{
					RaiseGesture(line);
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
				}
				RunUntilQuiet();
			}

			Engine.Quit();
		}

		/// <summary>
		/// What Unity does on loading the game scene: its objects, then their Awake and Start.
		/// </summary>
		public static void StartScene()
		{
			SceneManager.LoadScene("Game" + DeviceInfo.Instance.Orientation);
			Engine.Step();
			LocalizedStrings.SetLanguage(LanguagePref.NotSet);

			var sound = new GameObject();
			sound.name = "SoundManager";
			sound.AddComponent<SoundManager>();
			var music = new GameObject();
			music.name = "MusicManager";
			music.AddComponent<MusicManager>().musicEnum = MusicEnum.Game;
			var game = new GameObject();
			game.name = "GameManager";
			game.AddComponent<GameManager>();
		}

		public static void RunUntilQuiet()
		{
			s_lastEventFrame = Engine.Frame;
			for (int i = 0; i < MAX_FRAMES && Engine.Frame - s_lastEventFrame < QUIET_FRAMES; i++)
				Engine.Step();
		}

		/// <summary>
		/// "Name arg arg…": the dispatch of that name, with a card id, a bool or the list of card
		/// ids it takes.
		/// </summary>
		public static void RaiseGesture(string line)
		{
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (!GESTURES.Contains(words[0]))
				throw new ArgumentException(string.Format("unknown gesture '{0}'", words[0]));

			MethodInfo dispatch = typeof(GameEventManager).GetMethods()
				.Where(m => m.Name == "Dispatch" + words[0])
				.OrderBy(m => m.GetParameters().Length)
				.First();
			object[] arguments = dispatch.GetParameters().Select(p => Parse(p.ParameterType, words.Skip(1).ToArray())).ToArray();
			dispatch.Invoke(null, arguments);
		}

		static object Parse(Type type, string[] words)
		{
			if (type == typeof(List<CardId>))
				return words.Select(ParseCard).ToList();
			if (words.Length != 1)
				throw new ArgumentException(string.Format("one {0} expected", type.Name));
			if (type == typeof(bool))
				return bool.Parse(words[0]);
			return ParseCard(words[0]);
		}

		static CardId ParseCard(string word)
		{
			CardId id;
			if (!Enum.TryParse(word, out id) || !Enum.IsDefined(typeof(CardId), id) || char.IsDigit(word[0]))
				throw new ArgumentException(string.Format("unknown card '{0}'", word));
			return id;
		}

		/************************************
		 * 			   PRINTING				*
		 ************************************/
		/// <summary>
		/// Adds a listener to every event of GameEventManager that prints its name and arguments.
		/// </summary>
		public static void PrintEvents()
		{
			MethodInfo print = typeof(Program).GetMethod("Print", BindingFlags.Static | BindingFlags.NonPublic);
			foreach (FieldInfo field in typeof(GameEventManager).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
					continue;
				ParameterExpression[] parameters = field.FieldType.GetMethod("Invoke").GetParameters()
					.Select(p => Expression.Parameter(p.ParameterType)).ToArray();
				Expression call = Expression.Call(print, Expression.Constant(field.Name),
					Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
				Delegate listener = Expression.Lambda(field.FieldType, call, parameters).Compile();
				field.SetValue(null, Delegate.Combine((Delegate)field.GetValue(null), listener));
			}
		}

		static void Print(string name, object[] arguments)
		{
			s_lastEventFrame = Engine.Frame;
			Console.WriteLine(string.Join(" ", new[] { name }.Concat(arguments.Select(Format))));
			if (name == "OnTutorialMessage")
				Console.WriteLine("    " + LocalizedStrings.GetString((string)arguments[0]).Replace("\n", "\n    "));
		}

		static string Format(object argument)
		{
			if (argument == null)
				return "null";
			if (argument is Logic.GameState state)
			{
				return string.Format("Flow={0} Hand=[{1}] Labyrinth=[{2}] Doors=[{3}] Limbo=[{4}] Prophecy=[{5}] Deck={6}",
					state.Flow, string.Join(" ", state.Hand.GetCardIds()), string.Join(" ", state.Labyrinth.Select(c => c.ID)),
					string.Join(" ", state.OpenedDoors.Select(c => c.ID)), string.Join(" ", state.Limbo.Select(c => c.ID)),
					string.Join(" ", state.Prophecy.Select(c => c.ID)), state.Deck.Count());
			}
			if (argument is IEnumerable list && !(argument is string))
				return string.Join(" ", list.Cast<object>().Select(Format));
			return argument.ToString();
		}
	}
}
