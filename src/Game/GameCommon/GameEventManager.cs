/*
 * Central static event hub for the card game: each public Action field is a channel that listeners
 * subscribe to, and the matching Dispatch method forwards its arguments to that channel through
 * SafeInvoke. Senders and listeners share only these static fields, so neither needs a reference
 * to the other. The channels cover deck and card moves, game outcome, tutorial commands and
 * tutorial-driven enabling of UI parts. A lazily created Instance exists alongside them, but every
 * channel and dispatcher is static and works without it.
 */
using System;
using System.Collections.Generic;

using Common;

namespace Game.GameCommon
{
	public class GameEventManager
	{
		/// <summary>
		/// Backing field for Instance; Reset clears it so the next Instance access builds a fresh
		/// object.
		/// </summary>
		private static GameEventManager m_instance;

		/// <summary>
		/// Public static fields rather than events: any class can add or remove listeners, invoke
		/// them directly, or replace all listeners with a plain assignment. Reset does not touch
		/// their listeners.
		/// </summary>
		public static Action<CardId> OnDraw;
		public static Action<List<CardId>> OnDrawHand;
		
		public static Action<CardId> OnChooseToUnlock;
		public static Action<CardId> OnUnlockFromDeck;
		public static Action<CardId> OnUnlockFromKey;
        /// <summary>
        /// Arguments as DispatchNightmareDrawn passes them: the card, then hasKey, hasDoor and
        /// hasCardsInDeck, in that order.
        /// </summary>
        public static Action<CardId, bool, bool, bool> OnNightmareDrawn;

		public static Action<CardId> OnDrawToDiscard;
		public static Action<CardId> OnDrawToLimbo;
		public static Action<CardId> OnSendCardToLimbo;
		public static Action OnAddLimboInDeck;
		public static Action<List<CardId>> OnProphecy;
		public static Action<CardId> OnDiscardCard;
		public static Action<CardId> OnDiscardDoorToLimbo;

        public static Action OnShuffleDeck;

		public static Action<List<CardId>> OnShowDiscardPile;
        public static Action OnGetDiscardPile;

        public static Action OnVictory;
        public static Action OnDefeat;
        
        /// <summary>
        /// The only channel without an On prefix; DispatchIsLastCardOfDeck raises it.
        /// </summary>
        public static Action IsLastCardOfDeck;

		/// <summary>
		/// Takes the saved state as a plain object, so listeners must cast it to the type the
		/// sender used.
		/// </summary>
		public static Action<object> OnResumeGame;
		public static Action<CardId> OnPlay;
		public static Action<CardId> OnDiscard;

		// Tutorial
		public static Action<CardId> OnUnlockChoice;
		public static Action<bool> OnChoseDoorUnlock;
		public static Action OnProphecyDone;
		public static Action<List<CardId>> OnProphecyReorder;
		public static Action OnSelectKey;
		public static Action OnSelectDoor;
		public static Action OnSelectHand;
		public static Action OnSelectDeck;
		public static Action OnBackDiscardPile;
		public static Action<CardId> OnKillWithKey;
		public static Action<CardId> OnKillWithDoor;
		public static Action OnKillWithHand;
		public static Action OnKillWithDeck;

		public static Action<CardId> OnBeginDrag;
		public static Action<CardId> OnEndDrag;

        public static Action OnExitGame;
        
        /// <summary>
        /// Each count has two channels: OnDeckCount and OnNightmareCount carry an absolute number,
        /// while the Increment channels carry only a bool and leave the step to listeners.
        /// </summary>
        public static Action<int> OnDeckCount;
        public static Action<bool> OnIncrementDeckCount;

        public static Action<int> OnNightmareCount;
        public static Action<bool> OnIncrementNightmareCount;

        public static Action<int> OnUpdateUnderDeck;

        public static Action OnGameIsUnwinnable;

        public static Action<string, bool> OnTutorialMessage;
        
        /// <summary>
        /// The nullable int is optional: DispatchShowGlow passes null when no index is given.
        /// </summary>
        public static Action<GlowerType, int?> OnShowGlow;
        public static Action OnHideGlow;
        
        public static Action<bool, List<CardId>> OnEnableCardsMovement;
		public static Action<bool> OnEnableDiscardPile;
        public static Action<bool> OnEnableDiscardPileClick;
        public static Action<bool> OnEnableLabyrinth;
        public static Action<CardId, string> OnAttachMessageToCard;
        public static Action<CardId> OnDetachMessageFromCard;
        /// <summary>
        /// Takes no data, so listeners learn only that a window animation finished, not which one.
        /// </summary>
        public static Action OnWindowAnimationDone;
        public static Action<bool> OnEnableNightmareComponents;
        public static Action<bool> OnEnableUnlockDoorDragging;
        public static Action<bool> OnEnableProphecy;
		public static Action<bool> OnEnableDiscardBackArrow;
        public static Action<string> OnEnablePreviousMessageButton;

		public static Action OnTutorialIsDone;

		/// <summary>
		/// Private, so Instance is the only way to create an object of this class.
		/// </summary>
		private GameEventManager () {}

		/// <summary>
		/// Creates the object on the first access after start or after Reset, and returns that same
		/// object until the next Reset.
		/// </summary>
		public static GameEventManager Instance
		{
			get {
				if (m_instance == null) {
					m_instance = new GameEventManager ();
				}
				return m_instance;
			}
		}

        /// <summary>
        /// Only drops the singleton reference; every static Action keeps its listeners, so anything
        /// that must stop listening has to unsubscribe separately.
        /// </summary>
        public void Reset()
        {
            m_instance = null;
        }
        
		/*Commands*/

		public static void DispatchDraw(CardId cardId)
		{
			// Each dispatcher is a one-line forward of its arguments to the channel of the same
			// name through SafeInvoke; what happens when a channel has no listeners depends on
			// SafeInvoke.
			OnDraw.SafeInvoke(cardId);
		}

		public static void DispatchDrawHand(List<CardId> cards)
		{
			OnDrawHand.SafeInvoke(cards);
		}

		public static void DispatchChooseToUnlock(CardId cardId)
		{
			OnChooseToUnlock.SafeInvoke(cardId);
		}

		public static void DispatchUnlockFromDeck(CardId cardId)
		{
			OnUnlockFromDeck.SafeInvoke(cardId);
		}

		public static void DispatchUnlockFromKey(CardId cardId)
		{
			OnUnlockFromKey.SafeInvoke(cardId);
		}

        /// <summary>
        /// The three bools are positional, so swapping hasKey and hasDoor at a call site compiles
        /// but reports the wrong state.
        /// </summary>
        public static void DispatchNightmareDrawn(CardId cardId, bool hasKey, bool hasDoor, bool hasCardsInDeck)
        {
            OnNightmareDrawn.SafeInvoke(cardId, hasKey, hasDoor, hasCardsInDeck);
        }

		public static void DispatchDrawToDiscard(CardId cardId)
		{
			OnDrawToDiscard.SafeInvoke(cardId);
		}

		public static void DispatchDrawToLimbo(CardId cardId)
		{
			OnDrawToLimbo.SafeInvoke(cardId);
		}

		public static void DispatchSendCardToLimbo(CardId cardId)
		{
			OnSendCardToLimbo.SafeInvoke(cardId);
		}

		public static void DispatchAddLimboInDeck()
		{
			OnAddLimboInDeck.SafeInvoke();
		}

		public static void DispatchProphecy(List<CardId> cardIds)
		{
			OnProphecy.SafeInvoke(cardIds);
		}

		public static void DispatchDiscardCard(CardId cardId)
		{
			OnDiscardCard.SafeInvoke(cardId);
		}

		public static void DispatchDiscardDoorToLimbo(CardId cardId)
		{
			OnDiscardDoorToLimbo.SafeInvoke(cardId);
		}

        public static void DispatchShuffleDeck()
		{
			OnShuffleDeck.SafeInvoke();
		}

		public static void DispatchShowDiscardPile(List<CardId> ids)
		{
			OnShowDiscardPile.SafeInvoke(ids);
		}

        public static void DispatchGetDiscardPile()
        {
            OnGetDiscardPile.SafeInvoke();
        }

		public static void DispatchVictory()
        {
			OnVictory.SafeInvoke();
		}

        public static void DispatchDefeat()
        {
			OnDefeat.SafeInvoke();
		}

        public static void DispatchIsLastCardOfDeck()
        {
			IsLastCardOfDeck.SafeInvoke();
		}

		public static void DispatchResumeGame(object gameState)
		{
			OnResumeGame.SafeInvoke(gameState);
		}

		public static void DispatchPlay(CardId cardId)
		{
			OnPlay.SafeInvoke(cardId);
		}

		public static void DispatchDiscard(CardId cardId)
		{
			OnDiscard.SafeInvoke(cardId);
		}

		/*Tutorial Commands*/

		public static void DispatchUnlockChoice(CardId id)
		{
			OnUnlockChoice.SafeInvoke(id);
		}

		public static void DispatchChoseDoorUnlock(bool choice)
		{
            OnChoseDoorUnlock.SafeInvoke(choice);
		}

		public static void DispatchProphecyDone()
		{
			OnProphecyDone.SafeInvoke();
		}

		public static void DispatchProphecyReorder(List<CardId> cardIds)
		{
			OnProphecyReorder.SafeInvoke(cardIds);
		}

		public static void DispatchSelectKey()
		{
			OnSelectKey.SafeInvoke();
		}
		public static void DispatchSelectDoor()
		{
			OnSelectDoor.SafeInvoke();
		}
		public static void DispatchSelectHand()
		{
			OnSelectHand.SafeInvoke();
		}
		public static void DispatchSelectDeck()
		{
			OnSelectDeck.SafeInvoke();
		}
		public static void DispatchBackDiscardPile()
		{
			OnBackDiscardPile.SafeInvoke();
		}
		public static void DispatchKillWithKey(CardId cardId)
		{
			OnKillWithKey.SafeInvoke(cardId);
		}

		public static void DispatchKillWithDoor(CardId cardId)
		{
			OnKillWithDoor.SafeInvoke(cardId);
		}
		public static void DispatchKillWithHand()
		{
			OnKillWithHand.SafeInvoke();
		}
		public static void DispatchKillWithDeck()
		{
			OnKillWithDeck.SafeInvoke();
		}

		//dispatchers de mouvements de tutorial
		public static void DispatchBeginDrag(CardId cardId)
		{
			OnBeginDrag.SafeInvoke(cardId);
		}

		public static void DispatchEndDrag(CardId cardId)
		{
			OnEndDrag.SafeInvoke(cardId);
		}

        public static void DispatchExitGame()
        {
            OnExitGame.SafeInvoke();
        }

        public static void DispatchDeckCount(int count)
        {
            OnDeckCount.SafeInvoke(count);
        }

        public static void DispatchIncrementDeckCount(bool increment)
        {
            OnIncrementDeckCount.SafeInvoke(increment);
        }

        public static void DispatchNightmareCount(int count)
        {
            OnNightmareCount.SafeInvoke(count);
        }

        public static void DispatchIncrementNightmareCount(bool increment)
        {
            OnIncrementNightmareCount.SafeInvoke(increment);
        }

        public static void DispatchUpdateUnderDeck(int count)
        {
            OnUpdateUnderDeck.SafeInvoke(count);
        }

        public static void DispatchGameIsUnwinnable()
        {
            OnGameIsUnwinnable.SafeInvoke();
        }

        /// <summary>
        /// isPreviousMessage defaults to false, so a plain call reports a new message; callers pass
        /// true to mark a previous one.
        /// </summary>
        public static void DispatchTutorialMessage(string message, bool isPreviousMessage = false)
        {
            OnTutorialMessage.SafeInvoke(message, isPreviousMessage);
        }

        /// <summary>
        /// index defaults to null, so DispatchShowGlow(glow) sends (glow, null) to listeners.
        /// </summary>
        public static void DispatchShowGlow(GlowerType glow, int? index = null)
        {
            OnShowGlow.SafeInvoke(glow, index);
        }

        public static void DispatchHideGlow()
        {
            OnHideGlow.SafeInvoke();
        }

        /// <summary>
        /// Omitting ids sends (enable, null), which listeners receive as null, not as an empty
        /// list.
        /// </summary>
        public static void DispatchEnableCardsMovement(bool enable, List<CardId> ids = null)
        {
            OnEnableCardsMovement.SafeInvoke(enable, ids);
        }

        /// <summary>
        /// Wraps one card in a new list, so DispatchEnableCardsMovement(true, id) reaches the same
        /// listeners as passing a one-element list.
        /// </summary>
        public static void DispatchEnableCardsMovement(bool enable, CardId id)
        {
            OnEnableCardsMovement.SafeInvoke(enable, new List<CardId> { id });
        }

		public static void DispatchEnableDiscardPile(bool enable)
		{
			OnEnableDiscardPile.SafeInvoke(enable);
		}

        public static void DispatchEnableDiscardPileClick(bool enable)
        {
            OnEnableDiscardPileClick.SafeInvoke(enable);
        }

        public static void DispatchEnableLabyrinth(bool enable)
        {
            OnEnableLabyrinth.SafeInvoke(enable);
        }

        /// <summary>
        /// Sends the card and the message text together; the detach dispatcher sends only the card
        /// id.
        /// </summary>
        public static void DispatchAttachMessageToCard(CardId id, string msg)
        {
			OnAttachMessageToCard.SafeInvoke(id, msg);
        }

        public static void DispatchDetachMessageFromCard(CardId id)
        {
			OnDetachMessageFromCard.SafeInvoke(id);
        }

        public static void DispatchWindowAnimationDone()
        {
			OnWindowAnimationDone.SafeInvoke();
        }

		public static void DispatchEnableNightmareComponents(bool enable)
		{
			OnEnableNightmareComponents.SafeInvoke(enable);
		}

		public static void DispatchEnableUnlockDoorDragging(bool enable)
		{
			OnEnableUnlockDoorDragging.SafeInvoke(enable);
		}

        public static void DispatchEnableProphecy(bool enable)
		{
			OnEnableProphecy.SafeInvoke(enable);
		}

        public static void DispatchEnableDiscardBackArrow(bool enable)
		{
			OnEnableDiscardBackArrow.SafeInvoke(enable);
		}

        /// <summary>
        /// Passes a string id rather than a bool, unlike the other Enable dispatchers.
        /// </summary>
        public static void DispatchEnablePreviousMessageButton(string id)
        {
            OnEnablePreviousMessageButton.SafeInvoke(id);
        }

        public static void DispatchTutorialIsDone()
        {
            OnTutorialIsDone.SafeInvoke();
        }
    }
}
