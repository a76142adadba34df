using System.Collections.Generic;
using UnityEngine;
using Common;

using Logic;
using Game.GameCommon;

namespace Game
{
	/// <summary>
	/// Drives the match as a state machine on GameState.Flow; UI input arrives through
	/// GameEventManager events and results go back out as dispatches.
	/// </summary>
	class GameManager : MonoBehaviour
	{
		private GameState m_gameState;
		private bool m_isAllDoorsVerified = false;
		private bool m_lostDetectionDone;
		private int m_nightmaresCount;	// Number of Nightmare in the deck

		#region MonoBehaviour's EventHandlers
		/// <summary>
		/// Subscribes in Awake so handlers exist before any Start dispatch; every subscription must
		/// be mirrored in OnDestroy or the static events keep calling a destroyed object.
		/// </summary>
		private void Awake()
		{
			GameEventManager.OnPlay += OnPlayReceived;
			GameEventManager.OnDiscard += OnDiscardReceived;
			GameEventManager.OnUnlockChoice += OnUnlockChoiceReceived;
			GameEventManager.OnProphecyReorder += OnProphecyReorderReceived;
			GameEventManager.OnKillWithKey += OnKillWithKeyReceived;
			GameEventManager.OnKillWithDoor += OnKillWithDoorReceived;
			GameEventManager.OnKillWithHand += OnKillWithHandReceived;
            GameEventManager.OnKillWithDeck += OnKillWithDeckReceived;
            GameEventManager.OnGetDiscardPile += OnGetDiscardPileReceived;
            GameEventManager.OnExitGame += OnExitGameReceived;
		}

		private void Start()
		{
			// Card IDs restart for each match so loaded or newly built cards get matching IDs.
			Card.ResetIds();

			GameState resumeState = null;

			if (GameSettings.Instance.IsTutorial)
			{
				gameObject.name = "TutorialManager";
				gameObject.AddComponent<TutorialManager>();
				// In tutorial mode the TutorialManager takes over and this component removes
				// itself, so no save is loaded or written from here. Destroy waits for the end of
				// the frame, so the component is disabled to keep Update from running before it.
				Destroy (this);
				enabled = false;
			}
			else
			{
				resumeState = SaveLoadGame.LoadGame();
				if (resumeState != null)
					ResumeGame(resumeState);
				else
					InitGame();
			}
		}

		private void OnDestroy()
		{
			GameEventManager.OnPlay -= OnPlayReceived;
			GameEventManager.OnDiscard -= OnDiscardReceived;
			GameEventManager.OnUnlockChoice -= OnUnlockChoiceReceived;
			GameEventManager.OnProphecyReorder -= OnProphecyReorderReceived;
            GameEventManager.OnKillWithKey -= OnKillWithKeyReceived;
            GameEventManager.OnKillWithDoor -= OnKillWithDoorReceived;
            GameEventManager.OnKillWithHand -= OnKillWithHandReceived;
            GameEventManager.OnKillWithDeck -= OnKillWithDeckReceived;
            GameEventManager.OnGetDiscardPile -= OnGetDiscardPileReceived;
            GameEventManager.OnExitGame -= OnExitGameReceived;

            // Zeroing the state makes SaveGame a no-op if a quit or pause event arrives after
            // destruction.
            m_gameState = null;
			m_nightmaresCount = 0;
            Card.ResetIds();
        }
		#endregion MonoBehaviour's EventHandlers

		#region Game Phases

		private void OnApplicationQuit()
		{
			SaveGame();
		}

		private void OnApplicationPause()
		{
			SaveGame();
		}
				
		/// <summary>
		/// Called on quit, pause, exit and after dealing, so a match can be resumed from any of
		/// these points.
		/// </summary>
		private void SaveGame()
		{
			// Last check to not save at the end of a match
			if (m_gameState != null 
				&& m_gameState.Flow != FlowState.VictoryState 
				&& m_gameState.Flow != FlowState.DefeatState)
				SaveLoadGame.SaveGame(m_gameState);
		}

		private void ResumeGame(GameState state)
		{
			m_gameState = state;

			// A prophecy taken from the last cards leaves the deck empty; the UI must know this
			// again after a resume.
			if (m_gameState.Flow == FlowState.ProphecyState && m_gameState.Deck.Count() <= 0)
			{
				GameEventManager.DispatchIsLastCardOfDeck();
			}

			m_nightmaresCount = m_gameState.Deck.CountNightmares();
			// In UnlockDoorState the door waiting for the player's choice still counts toward the
			// deck total shown, so one is added.
			int differedUnlock = m_gameState.Flow == FlowState.UnlockDoorState ? 1 : 0;
			GameEventManager.DispatchDeckCount(m_gameState.Deck.Count() + m_gameState.Prophecy.Count + differedUnlock);
			GameEventManager.DispatchNightmareCount(m_nightmaresCount + m_gameState.NightmareInProphecyCount());
			GameEventManager.DispatchResumeGame(m_gameState);
		}

		private void InitGame()
		{
			// The deck is shuffled only after its counts are sent, since shuffling does not change
			// them.
			m_gameState = new GameState(false);
			m_nightmaresCount = m_gameState.Deck.CountNightmares();
			GameEventManager.DispatchDeckCount(m_gameState.Deck.Count() + m_gameState.Prophecy.Count);
			GameEventManager.DispatchNightmareCount(m_nightmaresCount + m_gameState.NightmareInProphecyCount());
			m_gameState.Deck.Shuffle();
			GameEventManager.DispatchDrawHand(m_gameState.InitialDraw());
			m_gameState.SetFlow(FlowState.InitialState);

			SaveGame();
		}

		private void EndGame(bool won)
		{
			if(won)
			{
				Debug.Log("You Won!");
                // Stats
                GameEventManager.DispatchVictory();
				// Only a victory records the remaining deck size; a defeat always records 0.
				UserStatistics.UpdateStatistics(true, m_gameState.Deck.Count());
				AmplitudeOnirim.SendMatchStop("victory");
				m_gameState.SetFlow(FlowState.VictoryState);
			}
			else
			{
				Debug.Log("Game Over...");
                // Stats
                GameEventManager.DispatchDefeat();
				UserStatistics.UpdateStatistics(false, 0);
				AmplitudeOnirim.SendMatchStop("defeat");
				m_gameState.SetFlow(FlowState.DefeatState);
			}

			// The save is removed on either outcome, and SaveGame also refuses end states, so a
			// finished match never resumes.
			SaveLoadGame.ClearGame();
		}
		#endregion

		#region Chosen phase depending on Board's state 
		/// <summary>
		/// Runs one step per frame: an invalid card is drawn, resolved and answered before the next
		/// draw.
		/// </summary>
		private void Update()
		{
			switch (m_gameState.Flow)
			{
				case FlowState.InitialState:
					
					// Eight opened doors win the match before any further draw.
					if(m_gameState.OpenedDoors.Count >= 8)
					{
						EndGame(true);
						break;
					}

					//	Check if Hand is valid
					if(m_gameState.Hand.IsValid())
					{
						// If Hand is valid, check if Hand is full
						if(m_gameState.Hand.IsFull())
						{
							// Limbo cards go back into the deck only once the hand is full and
							// valid, followed by a reshuffle.
							if(!m_gameState.IsLimboEmpty())
							{
								int limboCount = m_gameState.AddLimboInDeck();
								for (int cnt = 0; cnt < limboCount; ++cnt)
									GameEventManager.DispatchAddLimboInDeck ();
								m_gameState.Deck.Shuffle();
								// The shuffle animation is only shown when the deck holds at least
								// two cards.
								if(m_gameState.Deck.Count() >= 2)
									GameEventManager.DispatchShuffleDeck();
							}
						
							// Detection of defeat if setting is activated
							else if (UserPreferences.GetLostDetection() && !m_lostDetectionDone)
							{
								// Runs at most once per full hand; m_lostDetectionDone is cleared
								// whenever a card is played or discarded.
								if (!m_gameState.IsGameStillWinnable())
								{
									GameEventManager.DispatchGameIsUnwinnable();
								}
								m_lostDetectionDone = true;		// Detection done, no more detection until Hand needs less cards
							}
						}
						else
						{
							// Will quit state when full
							TryToDrawCard();
						}
					}
					else
					{
						// Detect last card of the deck for the draw animation
						if(m_gameState.Deck.IsEmpty ())
						{
							GameEventManager.DispatchIsLastCardOfDeck();
						}

						// If Hand is not valid, proceed to the chosen operation
						if(m_gameState.Hand.HasDoor())
						{
							// Check capability to unlock door
							if(m_gameState.CanUnlockDoorByKey())
							{
								// Ask UI for user's choice to unlock
								GameEventManager.DispatchChooseToUnlock(m_gameState.Hand.GetInvalidCard().ID);
								// Flow waits in UnlockDoorState until OnUnlockChoiceReceived gets
								// the player's answer.
								m_gameState.SetFlow(FlowState.UnlockDoorState);
							}
							else
								SendDoorToLimbo();
						}
						else if(m_gameState.Hand.HasNightmare())
						{
							// Send event to UI
							CardId invalidCardId = m_gameState.Hand.GetInvalidCard().ID;
							GameEventManager.DispatchDraw(invalidCardId);
							bool isKeyInHand = m_gameState.Hand.HasKey();
							bool isDoorToDiscardAvailable = (m_gameState.OpenedDoors.Count > 0);
							// Discarding from the deck is offered only when at least five cards
							// remain, the number OnKillWithDeckReceived removes.
							bool isCardToDiscard = (m_gameState.Deck.Count() >= 5);
							GameEventManager.DispatchNightmareDrawn(invalidCardId, isKeyInHand, isDoorToDiscardAvailable, isCardToDiscard);
							m_gameState.SetFlow(FlowState.NightmareState);
						}
					}
					break;
				case FlowState.ProphecyState:
					// Checked once per prophecy: the match is lost when every prophecy card is
					// neither a location nor a dream. With an empty prophecy, nothing ends the
					// game.
					if(!m_isAllDoorsVerified)
					{
						foreach (Card card in m_gameState.Prophecy)
						{
							if (card is LocationCard || card is DreamCard)
							{
								break;
							}
							else if (card == m_gameState.Prophecy[m_gameState.Prophecy.Count - 1])
							{
								EndGame(false);
							}
						}

						m_isAllDoorsVerified = true;
					}
					break;
				// State : Filling Hand, wait for Clicks
				case FlowState.FillHandState:
					if(m_gameState.Hand.IsValid())
					{
						if(!m_gameState.Hand.IsFull())
							TryToDrawCard();
						else
							m_gameState.SetFlow(FlowState.InitialState);
					}
					else
						SendCardToLimbo();
					break;

				case FlowState.VictoryState:
					break;
				case FlowState.DefeatState:
					break;
			}
		}
		#endregion

		// Attempt to draw a card and check the game end conditions
		private void TryToDrawCard()
		{
			// Draw attempt
			if(!m_gameState.Deck.IsEmpty())
			{
				// Detection of last card of deck
				if(m_gameState.Deck.Count() == 1)
					GameEventManager.DispatchIsLastCardOfDeck();

				// The draw animation is skipped for a door that will be offered for unlock, since
				// that path shows it.
				Card drawnCard = m_gameState.DrawCard();

				// Draw animation conditions
				if (m_gameState.Flow != FlowState.InitialState // during initial draw,
					|| drawnCard is LocationCard // add new location
					|| m_gameState.Hand.HasDoor() && !m_gameState.CanUnlockDoorByKey()) // or new valid door that cannot open by choice
					GameEventManager.DispatchDraw(drawnCard.ID);
			}
			else
			{
				// Needing a card from an empty deck loses the match.
				EndGame(false);
			}
		}

		#region Proposition Evaluation

		// Check content of card (Symbol + Color) and send to UI
		public void OnPlayReceived(CardId id)
		{
			m_gameState.PlayCard(id);

			// A third card in a row may open a door from the deck; the deck is reshuffled
			// afterwards whether or not one was found.
			if(m_gameState.LabyrinthHasThirdCardInARow())
			{
				if(m_gameState.CanUnlockDoorByLabyrinth())
				{
					Card doorCard = m_gameState.UnlockDoorByLabyrinth();

					// Whether door card return to player or wins him the game, last draw
					// has been made and "IsLastCardOfTheDeck" calculation must be reset
					if(m_gameState.Deck.IsEmpty())
						GameEventManager.DispatchIsLastCardOfDeck();
					GameEventManager.DispatchUnlockFromDeck(doorCard.ID);
				}

				m_gameState.Deck.Shuffle();
				if(m_gameState.Deck.Count() >= 2)
					GameEventManager.DispatchShuffleDeck();
			}

			m_lostDetectionDone = false;		// Modification to Hand, Detection possible
		}

		// Check state of Board to determine the operation to run
		public void OnDiscardReceived(CardId id)
		{
			if(m_gameState.Flow != FlowState.NightmareState)
			{
				Card discardedCard = m_gameState.DiscardCard(id);

				// Start Prophecy
				if((discardedCard as LocationCard).IsKey() == true)
				{
					List<CardId> prophecyIds = new List<CardId>();
					List<Card> drewCards = new List<Card>();

					int deckSize = m_gameState.Deck.Count();

					// Top five cards or less
					if(deckSize >= 5)
						drewCards = m_gameState.Deck.DrawTop5Cards();
					else
						drewCards = m_gameState.Deck.DrawRemainingCards();

					// Fill the prophecyIds list to send to UI
					foreach(Card card in drewCards)
					{
						prophecyIds.Add(card.ID);
						m_gameState.Prophecy.Add(card);
					}

					// Whether door card return to player or wins him the game, last draw
					// has been made and "IsLastCardOfTheDeck" calculation must be reset
					// IsLastCardOfTheDeck event is anyway launch in Update() if deck is at zero
					if(deckSize <= 5)
						GameEventManager.DispatchIsLastCardOfDeck();

					GameEventManager.DispatchProphecy(prophecyIds);
					
					m_gameState.SetFlow(FlowState.ProphecyState);
					m_isAllDoorsVerified = false;
				}
			}

			m_lostDetectionDone = false;		// Modification to Hand, Detection possible
		}

		public void OnKillWithDoorReceived(CardId id)
		{
			m_gameState.DiscardDoor(id);
			GameEventManager.DispatchDiscardDoorToLimbo(id);
			m_gameState.RemoveInvalidCardFromHand();

			m_gameState.SetFlow(FlowState.InitialState);
		}

		public void OnKillWithHandReceived()
		{
			m_gameState.DiscardHand();
			m_gameState.SetFlow(FlowState.FillHandState);
		}

        public void OnKillWithDeckReceived()
		{
			// Assumes at least one card came back; the indexing below throws on an empty list.
			List<Card> discardCards = m_gameState.DiscardCardsFromTopOfDeck(5);

			Card lastCard = discardCards[discardCards.Count - 1];

			foreach (Card card in discardCards)
            {
                // Last discarded card must be sent to UI before the creation of the deck
                // in order to disable the deck
                if (m_gameState.Deck.IsEmpty() && lastCard == card)
                    GameEventManager.DispatchIsLastCardOfDeck();

                if (card is LocationCard)
                    GameEventManager.DispatchDrawToDiscard(card.ID);
                else 
                    GameEventManager.DispatchDrawToLimbo(card.ID);
            }

			m_gameState.RemoveInvalidCardFromHand();

			m_gameState.SetFlow(FlowState.InitialState);
        }

		public void OnKillWithKeyReceived(CardId id)
		{
			m_gameState.DiscardCard(id);
			GameEventManager.DispatchDiscardCard(id);
			m_gameState.RemoveInvalidCardFromHand();

			m_gameState.SetFlow(FlowState.InitialState);
		}
		#endregion

		#region UI Input Listeners

		public void OnUnlockChoiceReceived(CardId cardId)
		{
			if (cardId != CardId.None)
			{
				// Index 0 is the door opened, index 1 the key spent to open it.
				List<CardId> unlockCardIds = m_gameState.UnlockDoorByKey(cardId);
				GameEventManager.DispatchDiscardCard(unlockCardIds[1]);
				GameEventManager.DispatchUnlockFromKey(unlockCardIds[0]);
				
				m_gameState.SetFlow(FlowState.InitialState);
			}
			else
			{
				// CardId.None means the player declined the unlock.
				SendDoorToLimbo();
			}
		}

		#endregion

		#region General Methods
		public void SendDoorToLimbo()
		{
			DoorCard doorCard = m_gameState.RemoveDoorFromHand();
			GameEventManager.DispatchSendCardToLimbo(doorCard.ID);
			m_gameState.Limbo.Add(doorCard);
			m_gameState.SetFlow(FlowState.InitialState);
		}

		/// <summary>
		/// Flow stays unchanged, so FillHandState goes on drawing on the next frame.
		/// </summary>
		public void SendCardToLimbo()
		{
			Card card = m_gameState.Hand.PopInvalidCard();
			GameEventManager.DispatchSendCardToLimbo(card.ID);
			m_gameState.Limbo.Add(card);
		}

		/// <summary>
		/// The last ID in the list is the card the player sends to the discard pile; the rest are
		/// pushed on top of the deck from the end back, so the first ID ends up on top.
		/// </summary>
		private void OnProphecyReorderReceived(List<CardId> cardIds)
		{
			// Fallback Card in the Discard Pile
			Card fallbackCard = m_gameState.Prophecy.Find(delegate(Card x)
			    {
					return x.ID == cardIds[cardIds.Count - 1];
				});
			m_gameState.Prophecy.Remove(fallbackCard);
			m_gameState.DiscardPile.Add(fallbackCard);

			// reorganize Deck
			for (int i = cardIds.Count - 2; i >= 0; --i)
			{
				Card cardCopy = m_gameState.Prophecy.Find(
				    delegate(Card c) 
				{
					return c.ID == cardIds[i];
				});
				m_gameState.Deck.AddTop(cardCopy);
			}
			
			m_gameState.Prophecy.Clear();
			m_gameState.SetFlow(FlowState.InitialState);
		}

		private void OnGetDiscardPileReceived()
        {
            List<CardId> discardedCards = new List<CardId>();
            foreach (Card card in m_gameState.DiscardPile)
            {
                if (card.ID != CardId.None)
                {
                    discardedCards.Add(card.ID);
                }
            }

            GameEventManager.DispatchShowDiscardPile(discardedCards);
        }

        private void OnExitGameReceived()
		{
			SaveGame();
		}
		#endregion
	}
}
