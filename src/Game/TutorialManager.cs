using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Common;
using Common.Tutoral;

using Logic;
using Game.GameCommon;
using Color = Logic.Color;

namespace Game
{
	/// <summary>
	/// Plays the guided tutorial on the tutorial deck; GameManager adds it in tutorial mode. It
	/// applies the match's rules as GameManager does and raises the same events, but never really
	/// shuffles, puts limbo under the deck so the scripted cards keep coming in order, and saves
	/// nothing. Each step of the script increments GameState's tutorial flow, which the UI reads
	/// (ClickableGlow, NightmareHandler); a step either runs on at once or waits for the player's
	/// gesture, or for a window's animation to end (OnWindowAnimationDone). The window raises
	/// that event before it hands control back, so the step after it runs from Update on a later
	/// frame, once the window's messages can be shown.
	/// </summary>
	class TutorialManager : MonoBehaviour
	{
		private const string MESSAGE_FORMAT = "GuidedTutorial{0}Id";
		private const int LAST_MESSAGE = 93;

		private GameState m_gameState;
		// Set while the step waits for a window to end its animation.
		private bool m_isWaitingForWindow;
		// Set once the window has ended it, at m_windowDoneTime.
		private bool m_isWindowDone;
		private float m_windowDoneTime;
		// The message shown again when the player presses a card that must stay still.
		private string m_hintId;

		#region MonoBehaviour's EventHandlers
		private void Awake()
		{
			GameEventManager.OnPlay += OnPlayReceived;
			GameEventManager.OnDiscard += OnDiscardReceived;
			GameEventManager.OnUnlockChoice += OnUnlockChoiceReceived;
			GameEventManager.OnProphecyReorder += OnProphecyReorderReceived;
			GameEventManager.OnKillWithKey += OnKillWithKeyReceived;
			GameEventManager.OnKillWithHand += OnKillWithHandReceived;
			GameEventManager.OnKillWithDeck += OnKillWithDeckReceived;
			GameEventManager.OnGetDiscardPile += OnGetDiscardPileReceived;
			GameEventManager.OnBackDiscardPile += OnBackDiscardPileReceived;
			GameEventManager.OnWindowAnimationDone += OnWindowAnimationDoneReceived;
			GameEventManager.OnExitGame += OnExitGameReceived;
		}

		/// <summary>
		/// Runs on the frame after GameManager gave way, once its OnDestroy has reset the card IDs.
		/// </summary>
		private void Start()
		{
			Card.ResetIds();
			m_gameState = new GameState(true);
			GameEventManager.DispatchDeckCount(m_gameState.Deck.Count());
			GameEventManager.DispatchNightmareCount(m_gameState.Deck.CountNightmares());
			GameEventManager.DispatchDrawHand(m_gameState.InitialDraw());

			TutorialSimplifier.DisableCardsMovement();
			TutorialSimplifier.DisableElement(GameElement.Labyrinth);
			TutorialSimplifier.DisableElement(GameElement.DiscardPile);
			TutorialSimplifier.DisableElement(GameElement.DiscardPileClick);
			NextStep();
		}

		private void Update()
		{
			if (m_isWindowDone && Time.time > m_windowDoneTime)
			{
				m_isWindowDone = false;
				NextStep();
			}
		}

		private void OnDestroy()
		{
			GameEventManager.OnPlay -= OnPlayReceived;
			GameEventManager.OnDiscard -= OnDiscardReceived;
			GameEventManager.OnUnlockChoice -= OnUnlockChoiceReceived;
			GameEventManager.OnProphecyReorder -= OnProphecyReorderReceived;
			GameEventManager.OnKillWithKey -= OnKillWithKeyReceived;
			GameEventManager.OnKillWithHand -= OnKillWithHandReceived;
			GameEventManager.OnKillWithDeck -= OnKillWithDeckReceived;
			GameEventManager.OnGetDiscardPile -= OnGetDiscardPileReceived;
			GameEventManager.OnBackDiscardPile -= OnBackDiscardPileReceived;
			GameEventManager.OnWindowAnimationDone -= OnWindowAnimationDoneReceived;
			GameEventManager.OnExitGame -= OnExitGameReceived;

			m_gameState = null;
			Card.ResetIds();
		}
		#endregion MonoBehaviour's EventHandlers

		#region Script
		/// <summary>
		/// Enters the next step. The numbers are those the UI expects: the key nightmare is drawn
		/// at 18 and resolved at 19, the deck one at 32 and 33, the hand one at 35 and 36, and the
		/// prophecy runs from 46 to 47.
		/// </summary>
		private void NextStep()
		{
			m_gameState.IncrementTutorialFlow();

			switch (m_gameState.TutoFlow)
			{
				case 2: Show(1, 3); NextStep(); break;
				case 3: ShowWithGlow(GlowerType.Hand, null, 4, 5); NextStep(); break;
				case 4:
					Show(6, 6);
					ShowWithGlow(GlowerType.Card, m_gameState.Hand.GetCardIndex(CardId.RedSun7), 7, 8);
					NextStep();
					break;
				case 5: ShowWithGlow(GlowerType.Deck, null, 9, 9); NextStep(); break;
				case 6: ShowWithGlow(GlowerType.Labyrinth, null, 10, 10); NextStep(); break;
				case 7: ShowWithGlow(GlowerType.Discard, null, 11, 11); NextStep(); break;
				case 8: ShowWithGlow(GlowerType.AllDoors, null, 12, 13); NextStep(); break;
				case 9: Ask(14, 14, GameElement.Labyrinth, Cards(Color.Red, LocationEnum.Sun)); break;
				case 10: Ask(15, 18, GameElement.Labyrinth, Cards(Color.Red, LocationEnum.Moon)); break;
				case 11: Ask(19, 19, GameElement.Labyrinth, Cards(Color.Red, LocationEnum.Sun)); break;
				case 12: Show(20, 21); NextStep(); break;
				case 13: ShowWithGlow(GlowerType.AllDoors, null, 22, 23); NextStep(); break;
				case 14: Ask(24, 24, GameElement.Labyrinth, Cards(Color.Brown, LocationEnum.Moon)); break;
				case 15: Ask(0, 0, GameElement.Labyrinth, Cards(Color.Brown, LocationEnum.Sun)); break;
				case 16: Ask(0, 0, GameElement.Labyrinth, Cards(Color.Brown, LocationEnum.Moon)); break;
				case 17: Ask(25, 26, GameElement.Labyrinth, Cards(Color.Green, LocationEnum.Sun)); break;
				// The key is played and the first nightmare drawn.
				case 18: Ask(0, 0, GameElement.Labyrinth, Cards(Color.Green, LocationEnum.Key)); break;
				// Inside the window, whose controller shows the messages; the window itself shows 36
				// once an option is chosen, and ClickableGlow 37 on a wrong click.
				case 19:
					Show(27, 27);
					Show(29, 29);
					ShowWithGlow(GlowerType.NightmareButton, (int)NightmareButtonEnum.Hand, 30);
					ShowWithGlow(GlowerType.NightmareButton, (int)NightmareButtonEnum.Deck, 31);
					ShowWithGlow(GlowerType.NightmareButton, (int)NightmareButtonEnum.Key, 32);
					ShowWithGlow(GlowerType.NightmareButton, (int)NightmareButtonEnum.Door, 33);
					ShowWithGlow(GlowerType.Limbo, null, 34, 34);
					Show(35, 35, true);
					TutorialSimplifier.EnableElement(GameElement.NightmareComponents);
					break;
				case 20: m_isWaitingForWindow = true; break;
				case 21: Show(38, 38); if (Refill()) NextStep(); break;
				case 22: Show(39, 41); NextStep(); break;
				// Only the windows' controllers show a glow on limbo.
				case 23: Show(42, 42); NextStep(); break;
				case 24: ShowWithGlow(GlowerType.NightmareCounter, null, 43, 43); NextStep(); break;
				case 25: Ask(44, 44, GameElement.Labyrinth, Cards(Color.Green, LocationEnum.Sun)); break;
				case 26: ShowWithGlow(GlowerType.Labyrinth, null, 45, 46); NextStep(); break;
				case 27: Ask(47, 47, GameElement.Labyrinth, Cards(Color.Red, LocationEnum.Moon)); break;
				// A blue sun is played and the second green door drawn, with its key in hand.
				case 28: Ask(48, 48, GameElement.Labyrinth, Cards(Color.Blue, LocationEnum.Sun)); break;
				case 29:
					Show(49, 50);
					Show(52, 52, true);
					TutorialSimplifier.EnableElement(GameElement.UnlockChoiceDoor);
					break;
				case 30: m_isWaitingForWindow = true; break;
				case 31: if (Refill()) NextStep(); break;
				case 32: Ask(53, 53, GameElement.Labyrinth, Cards(Color.Blue, LocationEnum.Moon)); break;
				case 33:
					Show(54, 55, true);
					TutorialSimplifier.EnableElement(GameElement.NightmareComponents);
					break;
				// 58 to 60 come once the window, and the controller it destroys, have gone.
				case 34: m_isWaitingForWindow = true; break;
				case 35: Show(58, 60); if (Refill()) NextStep(); break;
				case 36:
					Show(61, 62, true);
					TutorialSimplifier.EnableElement(GameElement.NightmareComponents);
					break;
				case 37: m_isWaitingForWindow = true; break;
				case 38: FillHandAfterDiscard(); NextStep(); break;
				case 39: Show(65, 65); NextStep(); break;
				case 40: Ask(66, 67, GameElement.DiscardPile, CardsBut(Color.Green, LocationEnum.Key)); break;
				case 41: Show(68, 68); NextStep(); break;
				case 42: Ask(69, 69, GameElement.DiscardPile, CardsBut(Color.Green, LocationEnum.Key)); break;
				case 43: Ask(70, 70, GameElement.Labyrinth, Cards(Color.Blue, LocationEnum.Sun)); break;
				case 44: ShowWithGlow(GlowerType.AllDoors, null, 71, 71); NextStep(); break;
				case 45: ShowWithGlow(GlowerType.NightmareCounter, null, 72, 72); NextStep(); break;
				case 46: Ask(73, 75, GameElement.DiscardPile, Cards(Color.Green, LocationEnum.Key)); break;
				case 47:
					Show(76, 81, true);
					TutorialSimplifier.EnableElement(GameElement.Prophecy);
					break;
				case 48: m_isWaitingForWindow = true; break;
				case 49:
					Refill();
					Show(82, 82, true);
					m_hintId = Id(82);
					AllowMoves(m_gameState.Hand.GetCardIds().ToList());
					TutorialSimplifier.EnableElement(GameElement.Labyrinth);
					TutorialSimplifier.EnableElement(GameElement.DiscardPile);
					break;
				case 50:
					TutorialSimplifier.DisableElement(GameElement.DiscardPile);
					Show(83, 84, true);
					TutorialSimplifier.EnableElement(GameElement.DiscardPileClick);
					break;
				case 51:
					Show(85, 86, true);
					TutorialSimplifier.EnableElement(GameElement.DiscardBackArrow);
					break;
				case 52: m_isWaitingForWindow = true; break;
				case 53:
					Show(87, LAST_MESSAGE);
					GameEventManager.DispatchTutorialIsDone();
					break;
			}
		}

		private static string Id(int message)
		{
			return string.Format(MESSAGE_FORMAT, message);
		}

		/// <summary>
		/// Shows messages first to last. When the last one is the instruction the step waits on,
		/// the previous-message button recalls it.
		/// </summary>
		private static void Show(int first, int last, bool isInstruction = false)
		{
			for (int message = first; message <= last; message++)
			{
				TutorialSimplifier.ShowMessage(Id(message), isInstruction && message == last);
			}
		}

		private static void ShowWithGlow(GlowerType glow, int? index, int first, int last = 0)
		{
			TutorialSimplifier.ShowGlow(glow, index);
			Show(first, Math.Max(first, last));
			TutorialSimplifier.HideGlow();
		}

		/// <summary>
		/// Shows messages first to last (none when first is 0), then lets only the given cards
		/// move, to the given element; the others show the instruction again when pressed.
		/// </summary>
		private void Ask(int first, int last, GameElement element, List<CardId> allowed)
		{
			if (first > 0)
			{
				Show(first, last, true);
				m_hintId = Id(last);
			}
			TutorialSimplifier.EnableElement(element);
			AllowMoves(allowed);
		}

		private void AllowMoves(List<CardId> allowed)
		{
			TutorialSimplifier.DisableCardsMovement();
			TutorialSimplifier.EnableCardsMovement(allowed);
			foreach (CardId id in m_gameState.Hand.GetCardIds().Except(allowed))
			{
				TutorialSimplifier.AttachMessageToCard(id, m_hintId);
			}
		}

		private List<CardId> Cards(Color color, LocationEnum location)
		{
			return m_gameState.Hand.GetCards().OfType<LocationCard>().Where(x => x.Color == color && x.Location == location).Select(x => x.ID).ToList();
		}

		private List<CardId> CardsBut(Color color, LocationEnum location)
		{
			return m_gameState.Hand.GetCardIds().Except(Cards(color, location)).ToList();
		}

		/// <summary>
		/// After the player's move: the cards stand still again and the step moves on, once the
		/// hand is full or the window a drawn card opens has been shown.
		/// </summary>
		private void EndMove()
		{
			StopMoves();
			if (Refill())
				NextStep();
		}

		private void StopMoves()
		{
			TutorialSimplifier.DetachMessageFromCards();
			TutorialSimplifier.DisableCardsMovement();
			TutorialSimplifier.DisableElement(GameElement.Labyrinth);
			TutorialSimplifier.DisableElement(GameElement.DiscardPile);
		}
		#endregion

		#region Rules
		/// <summary>
		/// Draws until the hand is full, as GameManager does. A nightmare, or a door whose key is
		/// in hand, stops the draw until its window has been shown; a door without its key goes to
		/// limbo, and limbo goes under the deck once the hand is full. Returns whether the hand is
		/// full.
		/// </summary>
		private bool Refill()
		{
			while (!m_gameState.Hand.IsFull())
			{
				Card drawnCard = m_gameState.DrawCard();
				if (drawnCard is DreamCard)
				{
					GameEventManager.DispatchDraw(drawnCard.ID);
					bool isCardToDiscard = (m_gameState.Deck.Count() >= 5);
					GameEventManager.DispatchNightmareDrawn(drawnCard.ID, m_gameState.Hand.HasKey(), m_gameState.OpenedDoors.Count > 0, isCardToDiscard);
					m_isWaitingForWindow = true;
					return false;
				}
				if (drawnCard is DoorCard && m_gameState.CanUnlockDoorByKey())
				{
					GameEventManager.DispatchChooseToUnlock(drawnCard.ID);
					m_isWaitingForWindow = true;
					return false;
				}
				GameEventManager.DispatchDraw(drawnCard.ID);
				if (drawnCard is DoorCard)
				{
					SendDoorToLimbo();
				}
			}

			PutLimboUnderDeck();
			return true;
		}

		/// <summary>
		/// A hand drawn after the whole hand was discarded holds locations only: doors and
		/// nightmares go to limbo.
		/// </summary>
		private void FillHandAfterDiscard()
		{
			while (!m_gameState.Hand.IsFull())
			{
				Card drawnCard = m_gameState.DrawCard();
				GameEventManager.DispatchDraw(drawnCard.ID);
				if (!m_gameState.Hand.IsValid())
				{
					Card card = m_gameState.Hand.PopInvalidCard();
					GameEventManager.DispatchSendCardToLimbo(card.ID);
					m_gameState.Limbo.Add(card);
				}
			}
			PutLimboUnderDeck();
		}

		/// <summary>
		/// The shuffle is shown, not done, so the scripted cards keep coming in order.
		/// </summary>
		private void PutLimboUnderDeck()
		{
			if (m_gameState.IsLimboEmpty())
				return;

			int limboCount = m_gameState.PutLimboUnderDeck();
			for (int cnt = 0; cnt < limboCount; ++cnt)
				GameEventManager.DispatchAddLimboInDeck();
			if (m_gameState.Deck.Count() >= 2)
				GameEventManager.DispatchShuffleDeck();
		}

		private void SendDoorToLimbo()
		{
			DoorCard doorCard = m_gameState.RemoveDoorFromHand();
			GameEventManager.DispatchSendCardToLimbo(doorCard.ID);
			m_gameState.Limbo.Add(doorCard);
		}
		#endregion

		#region UI Input Listeners
		private void OnPlayReceived(CardId id)
		{
			m_gameState.PlayCard(id);

			if (m_gameState.LabyrinthHasThirdCardInARow())
			{
				if (m_gameState.CanUnlockDoorByLabyrinth())
				{
					Card doorCard = m_gameState.UnlockDoorByLabyrinth();
					GameEventManager.DispatchUnlockFromDeck(doorCard.ID);
				}
				if (m_gameState.Deck.Count() >= 2)
					GameEventManager.DispatchShuffleDeck();
			}
			EndMove();
		}

		private void OnDiscardReceived(CardId id)
		{
			Card discardedCard = m_gameState.DiscardCard(id);

			if ((discardedCard as LocationCard).IsKey())
			{
				StopMoves();

				List<Card> drewCards = m_gameState.Deck.Count() >= 5 ? m_gameState.Deck.DrawTop5Cards() : m_gameState.Deck.DrawRemainingCards();
				m_gameState.Prophecy.AddRange(drewCards);
				GameEventManager.DispatchProphecy(drewCards.Select(x => x.ID).ToList());
				m_isWaitingForWindow = true;
			}
			else
			{
				EndMove();
			}
		}

		private void OnKillWithKeyReceived(CardId id)
		{
			m_gameState.DiscardCard(id);
			GameEventManager.DispatchDiscardCard(id);
			OnNightmareKilled();
		}

		private void OnKillWithDeckReceived()
		{
			foreach (Card card in m_gameState.DiscardCardsFromTopOfDeck(5))
			{
				if (card is LocationCard)
					GameEventManager.DispatchDrawToDiscard(card.ID);
				else
					GameEventManager.DispatchDrawToLimbo(card.ID);
			}
			OnNightmareKilled();
		}

		/// <summary>
		/// The nightmare is discarded with the hand; the new hand is drawn once the window closed.
		/// </summary>
		private void OnKillWithHandReceived()
		{
			m_gameState.DiscardHand();
			TutorialSimplifier.DisableElement(GameElement.NightmareComponents);
			NextStep();
		}

		private void OnNightmareKilled()
		{
			m_gameState.RemoveInvalidCardFromHand();
			TutorialSimplifier.DisableElement(GameElement.NightmareComponents);
			NextStep();
		}

		private void OnUnlockChoiceReceived(CardId cardId)
		{
			// Index 0 is the door opened, index 1 the key spent to open it.
			List<CardId> unlockCardIds = m_gameState.UnlockDoorByKey(cardId);
			GameEventManager.DispatchDiscardCard(unlockCardIds[1]);
			GameEventManager.DispatchUnlockFromKey(unlockCardIds[0]);
			TutorialSimplifier.DisableElement(GameElement.UnlockChoiceDoor);
			NextStep();
		}

		/// <summary>
		/// As in GameManager: the last ID is discarded, the first ends up on top of the deck.
		/// </summary>
		private void OnProphecyReorderReceived(List<CardId> cardIds)
		{
			Card fallbackCard = m_gameState.Prophecy.Find(x => x.ID == cardIds[cardIds.Count - 1]);
			m_gameState.Prophecy.Remove(fallbackCard);
			m_gameState.DiscardPile.Add(fallbackCard);

			for (int i = cardIds.Count - 2; i >= 0; --i)
			{
				m_gameState.Deck.AddTop(m_gameState.Prophecy.Find(c => c.ID == cardIds[i]));
			}

			m_gameState.Prophecy.Clear();
			TutorialSimplifier.DisableElement(GameElement.Prophecy);
			NextStep();
		}

		private void OnGetDiscardPileReceived()
		{
			TutorialSimplifier.DisableElement(GameElement.DiscardPileClick);
			GameEventManager.DispatchShowDiscardPile(m_gameState.DiscardPile.Where(x => x.ID != CardId.None).Select(x => x.ID).ToList());
			m_isWaitingForWindow = true;
		}

		private void OnBackDiscardPileReceived()
		{
			TutorialSimplifier.DisableElement(GameElement.DiscardBackArrow);
			NextStep();
		}

		private void OnWindowAnimationDoneReceived()
		{
			if (m_isWaitingForWindow)
			{
				m_isWaitingForWindow = false;
				m_isWindowDone = true;
				m_windowDoneTime = Time.time;
			}
		}

		/// <summary>
		/// Leaving the game ends the tutorial; nothing is saved.
		/// </summary>
		private void OnExitGameReceived()
		{
			Destroy(this);
		}
		#endregion
	}
}
