//Implementation of class in charge to simplify creation of tutorial mission
using System.Collections.Generic;
using UnityEngine;
using Game.GameCommon;

namespace Common.Tutoral
{
    /// <summary>
    /// Static facade over GameEventManager for tutorial scripts: each method forwards straight to a
    /// dispatch call and keeps no state, so the effect depends entirely on the listeners subscribed
    /// to those events.
    /// </summary>
    public static class TutorialSimplifier
    {
        /// <summary>
        /// The message id and the isPreviousMessage flag, false by default, are forwarded
        /// unchanged.
        /// </summary>
        public static void ShowMessage(string id, bool isPreviousMessage = false)
        {
            GameEventManager.DispatchTutorialMessage(id, isPreviousMessage);
        }

        public static void ShowGlow(Game.GlowerType glow, int? index = null)
        {
            GameEventManager.DispatchShowGlow(glow, index);
        }

        public static void HideGlow()
        {
            GameEventManager.DispatchHideGlow();
        }

        /// <summary>
        /// A null list is passed through unchanged to the dispatcher; the single-card variants call
        /// a DispatchEnableCardsMovement overload that takes one CardId.
        /// </summary>
        public static void EnableCardsMovement(List<CardId> ids = null)
        {
            GameEventManager.DispatchEnableCardsMovement(true, ids);
        }

        public static void EnableCardMovement(CardId id)
        {
            GameEventManager.DispatchEnableCardsMovement(true, id);
        }

        public static void DisableCardsMovement(List<CardId> ids = null)
        {
            GameEventManager.DispatchEnableCardsMovement(false, ids);
        }

        public static void DisableCardMovement(CardId id)
        {
            GameEventManager.DispatchEnableCardsMovement(false, id);
        }

        public static void EnableElement(GameElement element, string message = null)
        {
            EnableElement(element, true, message);
        }

        public static void DisableElement(GameElement element)
        {
            EnableElement(element, false);
        }

        /// <summary>
        /// Maps each GameElement to its own enable dispatch and passes enable as the flag, so
        /// EnableElement and DisableElement share one switch; an element with no case only logs an
        /// error and dispatches nothing.
        /// </summary>
        private static void EnableElement(GameElement element, bool enable, string id = null)
        {
            switch (element)
            {
                case GameElement.DiscardPile:
                    GameEventManager.DispatchEnableDiscardPile(enable);
                    break;
                case GameElement.DiscardPileClick:
                    GameEventManager.DispatchEnableDiscardPileClick(enable);
                    break;
                case GameElement.Labyrinth:
                    GameEventManager.DispatchEnableLabyrinth(enable);
                    break;
                case GameElement.Prophecy:
                    GameEventManager.DispatchEnableProphecy(enable);
                    break;
                case GameElement.NightmareComponents:
                    GameEventManager.DispatchEnableNightmareComponents(enable);
                    break;
                case GameElement.UnlockChoiceDoor:
                    GameEventManager.DispatchEnableUnlockDoorDragging(enable);
                    break;
                case GameElement.DiscardBackArrow:
                    GameEventManager.DispatchEnableDiscardBackArrow(enable);
                    break;
                default:
                    Debug.LogError($"Game Element not found");
                    break;
            }
        }

        public static void AttachMessageToCard(CardId cardId, string msgId)
        {
            GameEventManager.DispatchAttachMessageToCard(cardId, msgId);
        }

        /// <summary>
        /// Sends CardId.None in place of a specific card; the plural attach and detach methods
        /// differ from the single-card ones only by this value.
        /// </summary>
        public static void AttachMessageToCards(string msgId)
        {
            GameEventManager.DispatchAttachMessageToCard(CardId.None, msgId);
        }

        public static void DetachMessageFromCard(CardId id)
        {
            GameEventManager.DispatchDetachMessageFromCard(id);
        }

        public static void DetachMessageFromCards()
        {
            GameEventManager.DispatchDetachMessageFromCard(CardId.None);
        }

        public static void WindowAnimationDone()
        {
            GameEventManager.DispatchWindowAnimationDone();
        }
    }
}
