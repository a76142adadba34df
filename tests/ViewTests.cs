using System.Linq;
using Common;
using Common.Sound;
using Game;
using Game.EventHandlers;
using Game.GameCommon;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The game scene's components, on objects built with the stand-in.
	/// </summary>
	public class ViewTests
	{
		[Fact]
		public void NightmareButtonClickSelectsItAndRaisesItsEvent()
		{
			Engine.Restart();
			var choices = new GameObject();
			NightmareButton key = Choice(choices, NightmareButtonEnum.Key);
			NightmareButton deck = Choice(choices, NightmareButtonEnum.Deck);
			int keySelected = 0, deckSelected = 0;
			System.Action onKey = () => keySelected++, onDeck = () => deckSelected++;
			GameEventManager.OnSelectKey += onKey;
			GameEventManager.OnSelectDeck += onDeck;

			// A second click on the already selected key raises no second event, and a disabled
			// deck button ignores its click.
			key.OnPointerClick(null);
			key.OnPointerClick(null);
			deck.enabled = false;
			deck.OnPointerClick(null);
			GameEventManager.OnSelectKey -= onKey;
			GameEventManager.OnSelectDeck -= onDeck;

			Assert.Equal(1, keySelected);
			Assert.Equal(0, deckSelected);
			Assert.True(key.IsSelected);
		}

		/// <summary>
		/// Both buttons go under the same parent, so they are siblings in one group.
		/// </summary>
		static NightmareButton Choice(GameObject parent, NightmareButtonEnum type)
		{
			var gameObject = new GameObject();
			gameObject.transform.SetParent(parent.transform);
			NightmareButton button = gameObject.AddComponent<NightmareButton>();
			button.buttonType = type;
			return button;
		}

		[Fact]
		public void ProphecyCardDraggedToTheRightEndTakesTheLastSlot()
		{
			Engine.Restart();
			var window = new GameObject();
			var slots = new GameObject();
			slots.transform.SetParent(window.transform);
			slots.AddComponent<ProphecySwapper>();
			// Five slots 100 units apart, at x 0 to 400, each holding one card; RedSun1 + i gives
			// RedSun1 to RedSun5 only while those ids are consecutive.
			for (int i = 0; i < 5; i++)
			{
				var slot = new GameObject();
				slot.transform.SetParent(slots.transform);
				slot.transform.position = new Vector3(i * 100, 0, 0);
				var card = new GameObject();
				card.transform.SetParent(slot.transform, false);
				card.AddComponent<CardIdentity>().Identity = CardId.RedSun1 + i;
				card.AddComponent<CanvasRenderer>();
			}
			Engine.Step();
			foreach (Transform slot in slots.transform)
				slot.GetChild(0).gameObject.AddComponent<ProphecyDraggable>();
			slots.GetComponent<ProphecySwapper>().SetCards();
			Engine.Step();

			var dragged = slots.transform.GetChild(0).GetChild(0).GetComponent<ProphecyDraggable>();
			dragged.OnBeginDrag(new PointerEventData());
			// The card moves in steps of 50 to x 450, beyond the last slot at 400, with ten frames
			// per step so the swaps can play out before the next move.
			for (int x = 50; x <= 450; x += 50)
			{
				dragged.OnDrag(new PointerEventData { position = new Vector2(x, 0) });
				Frames(10);
			}
			dragged.OnEndDrag(new PointerEventData { position = new Vector2(450, 0) });
			Frames(30);

			string[] order = slots.transform.Cast<Transform>().Select(s => s.GetChild(0).GetComponent<CardIdentity>().Identity.ToString()).ToArray();
			// The dragged card takes the last slot and each other card shifts one slot left.
			Assert.Equal(new[] { "RedSun2", "RedSun3", "RedSun4", "RedSun5", "RedSun1" }, order);
		}

		[Fact]
		public void FadeOutStartedDuringTheFadeInEndsOnABlackScreen()
		{
			Engine.Restart();
			var screen = new GameObject();
			screen.AddComponent<Image>();
			SceneFader fader = screen.AddComponent<SceneFader>();
			fader.FadeIn();
			Frames(10);
			// Fade-out starts ten frames into the fade-in, yet after 60 frames it is done and the
			// screen object is still active.
			fader.FadeOut();
			Frames(60);

			Assert.True(fader.IsDoneFadingOut);
			Assert.True(screen.activeSelf);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void EndOfMatchIsNotHandledBeforeItsWindowIsShown(bool victory)
		{
			Scene.Start();
			Canvas canvas = new GameObject().AddComponent<Canvas>();
			EventHandler handler = victory
				? (EventHandler)new VictoryHandler(canvas, SoundManager.Instance.StartCoroutine)
				: new DefeatHandler(canvas, SoundManager.Instance.StartCoroutine);
			int handled = 0;
			// No window is shown during these ten updates, so the completion callback must never
			// run.
			handler.Execute(() => handled++);
			for (int i = 0; i < 10; i++)
			{
				handler.Update();
				Engine.Step();
			}

			Assert.Equal(0, handled);
		}

		static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Engine.Step();
		}
	}
}
