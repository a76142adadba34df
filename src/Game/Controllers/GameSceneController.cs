/*
 * Drives the game scene's board animations from game-logic events, one at a time. Awake subscribes
 * to GameEventManager, and each subscribed callback only appends an event tag and its payload to
 * m_eventQueue. On each idle frame, Update takes the next entry and builds the matching
 * EventHandler. It then calls Execute with OnEventHandled, which disposes the handler and clears
 * it so the next entry can run. While a handler is active, Update only forwards to it. Quick
 * events (glows, enable flags, card messages) finish at once by calling OnEventHandled themselves.
 * Player input is blocked while entries remain and restored once the queue drains. OnResumeGame
 * rebuilds the board from a saved state and queues any pending popup.
 */
using Common;
using Common.Sound;
using Game.EventHandlers;
using Game.GameCommon;
using ResourceManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Controllers
{
    public class GameSceneController : MonoBehaviour
    {
        /// <summary>
        /// Tags for entries in m_eventQueue; Update's switch maps each tag to one Handle method and
        /// a payload cast. None is -1, so the real events number from 0.
        /// </summary>
        private enum GameSceneEvent
        {
            None = -1,
            Draw,
            DrawHand,
            DrawToDiscard,
            DrawToLimbo,
            DiscardHand,
            DiscardCard,
            DiscardDoorToLimbo,
            UnlockDoorFromDeck,
            UnlockDoorFromKey,
            Prophecy,
            SendCardToLimbo,
            AddLimboInDeck,
            NightmarePopup,
            UnlockPopup,
            ShuffleDeck,
            ShowDiscardPile,
            Victory,
            Defeat,
            IsLastCardOfDeck,
            TutorialMessage,
            ShowGlow,
            HideGlow,
            EnableCardsMovement,
            EnableLabyrinth,
            EnableDiscardPile,
            EnableDiscardPileClick,
            AttachMessageToCard,
            DetachMessageFromCard,
            TutorialIsDone
        }

        /// <summary>
        /// Sizes only the default door slot array; as a serialized field its length and contents
        /// come from the scene once deserialized.
        /// </summary>
        private const int DOOR_COUNT = 8;

        /// <summary>
        /// Created in Start only when the game is a tutorial; SetUserInput and
        /// HandleTutorialMessage use it on the tutorial path.
        /// </summary>
        private GameObject m_tutorialPreviousMessageButton;
        /// <summary>
        /// FIFO of pending board events. The object payload depends on the tag: a boxed CardId or
        /// bool, a List&lt;CardId&gt;, one of several Pair types, or null for tags that carry no
        /// data.
        /// </summary>
        private Queue<KeyValuePair<GameSceneEvent, object>> m_eventQueue = new Queue<KeyValuePair<GameSceneEvent, object>>();
        /// <summary>
        /// Placeholder only; Start replaces it with the DropZone components found under m_hand.
        /// </summary>
        private DropZone[] m_handSlots = new DropZone[5];
        private DropZone m_discardDropZone;
        private DropZone m_labyrinthDropZone;

        /// <summary>
        /// Mirrors the last value passed to SetUserInput, so Update re-enables input once when the
        /// queue drains rather than every frame.
        /// </summary>
        private bool m_userInput;
        /// <summary>
        /// When false, Update recomputes it on every idle frame and pushes the result to the hand
        /// cards' raycast targets.
        /// </summary>
        private bool m_canPlayerMoveCard = true;
        /// <summary>
        /// Set when a queued IsLastCardOfDeck entry is reached. The next draw, unlock-from-deck,
        /// prophecy or unlock-choice handler receives it and resets it, so only that one event sees
        /// it.
        /// </summary>
        private bool m_isLastCardOfDeck = false;
        /// <summary>
        /// Read only in OnBeginDrag, and only in the tutorial, to keep the labyrinth closed to
        /// drops.
        /// </summary>
        private bool m_isLabyrinthEnable = true;

        /// <summary>
        /// Its first child is the root searched for "DiscardWindow" and "DoorToUnlock" and is the
        /// parent of the tutorial button.
        /// </summary>
        [SerializeField]
        public Canvas m_canvas;
        [SerializeField]
        private Transform m_discard;
        [SerializeField]
        private Transform m_deck;
        [SerializeField]
        private Transform m_hand;
        [SerializeField]
        private Transform m_limbo;
        [SerializeField]
        private Transform m_labyrinth;
        /// <summary>
        /// Each slot carries a CardIdentity naming its door. A slot with no children counts as free
        /// in GetEmptyDoorSlot.
        /// </summary>
        [SerializeField]
        private Transform[] m_doorSlots = new Transform[DOOR_COUNT];
        [SerializeField]
        private SceneFader m_blackScreen;
        [SerializeField]
        private GameMenuController m_gameMenuController;

        /// <summary>
        /// The single running handler; null means idle, and only then does Update take the next
        /// queued entry.
        /// </summary>
        private Game.EventHandlers.EventHandler m_eventHandler;

        /// <summary>
        /// Hooks every logic event this scene reacts to. Each += here is undone by the matching -=
        /// in OnDestroy, because the events are reached through the type rather than an instance.
        /// </summary>
        private void Awake()
        {
            GameEventManager.OnDraw += OnDraw;
            GameEventManager.OnDrawHand += OnDrawHand;
            GameEventManager.OnKillWithHand += OnDiscardHand;
            GameEventManager.OnUnlockFromDeck += OnUnlockDoorFromDeck;
            GameEventManager.OnProphecy += OnProphecy;
            GameEventManager.OnSendCardToLimbo += OnSendCardToLimbo;
            GameEventManager.OnAddLimboInDeck += OnAddLimboInDeck;
            GameEventManager.OnBeginDrag += OnBeginDrag;
            GameEventManager.OnEndDrag += OnEndDrag;
            GameEventManager.OnNightmareDrawn += OnNightmareDrawn;
            GameEventManager.OnChooseToUnlock += OnChooseToUnlock;
            GameEventManager.OnUnlockFromKey += OnUnlockFromKey;
            GameEventManager.OnDiscardCard += OnDiscardCard;
            GameEventManager.OnDrawToDiscard += OnDrawToDiscard;
            GameEventManager.OnDrawToLimbo += OnDrawToLimbo;
            GameEventManager.OnDiscardDoorToLimbo += OnDiscardDoorToLimbo;
            GameEventManager.OnShuffleDeck += OnShuffleDeck;
            GameEventManager.OnShowDiscardPile += OnShowDiscardPile;
            GameEventManager.OnVictory += OnVictory;
            GameEventManager.OnDefeat += OnDefeat;
            GameEventManager.IsLastCardOfDeck += IsLastCardOfDeck;
            GameEventManager.OnResumeGame += OnResumeGame;
            GameEventManager.OnTutorialMessage += OnTutorialMessage;
            GameEventManager.OnShowGlow += OnShowGlow;
            GameEventManager.OnHideGlow += OnHideGlow;
            GameEventManager.OnEnableCardsMovement += OnEnableCardsMovement;
            GameEventManager.OnEnableDiscardPile += OnEnableDiscardPile;
            GameEventManager.OnEnableDiscardPileClick += OnEnableDiscardPileClick;
            GameEventManager.OnEnableLabyrinth += OnEnableLabyrinth;
            GameEventManager.OnAttachMessageToCard += OnAttachMessageToCard;
            GameEventManager.OnDetachMessageFromCard += OnDetachMessageFromCard;
            GameEventManager.OnTutorialIsDone += OnTutorialIsDone;

            // Lets the scene run when entered without the usual earlier loading pass.
            if (!ResourcesManager.Instance.hasDoneLoading)
            {
                ResourcesManager.Instance.LoadEverythingDebug();
            }

            // Canvas scalers are rewritten only when the device orientation is reported as
            // unknown.
            if (DeviceInfo.Instance.Orientation == Orientation.Unknown)
            {
                SetCanvasScalersResolution();
            }

            m_blackScreen.FadeIn();

            // Single-touch input keeps drag handling to one card at a time.
            Input.multiTouchEnabled = false;
        }

        /// <summary>
        /// Sets the reference width of every CanvasScaler in the scene from the screen ratio,
        /// keeping each scaler's reference height.
        /// </summary>
        private void SetCanvasScalersResolution()
        {
            float fScreenRatio = DeviceInfo.Instance.ScreenRatio.y / DeviceInfo.Instance.ScreenRatio.x;
            // The width falls linearly as the y/x ratio grows. For 16:9, the ratio is about 1.778,
            // giving 1227 × (3.45 − 1.778) ≈ 2052. For a ratio of 2.0, it gives 1227 × 1.45 ≈
            // 1779.
            float fScale = 1227 * (3.45f - fScreenRatio);

            CanvasScaler[] canvasScalers = (CanvasScaler[])FindObjectsOfType(typeof(CanvasScaler));
            for (int i = 0; i < canvasScalers.Length; ++i)
            {
                CanvasScaler canvasScaler = canvasScalers[i];
                canvasScaler.referenceResolution = new Vector2(fScale, canvasScaler.referenceResolution.y);
            }
        }

        /// <summary>
        /// Mirrors Awake's subscriptions, then releases any handler still running and resets Glower
        /// state for the next scene.
        /// </summary>
        private void OnDestroy()
        {
            GameEventManager.OnDraw -= OnDraw;
            GameEventManager.OnDrawHand -= OnDrawHand;
            GameEventManager.OnKillWithHand -= OnDiscardHand;
            GameEventManager.OnUnlockFromDeck -= OnUnlockDoorFromDeck;
            GameEventManager.OnProphecy -= OnProphecy;
            GameEventManager.OnSendCardToLimbo -= OnSendCardToLimbo;
            GameEventManager.OnAddLimboInDeck -= OnAddLimboInDeck;
            GameEventManager.OnBeginDrag -= OnBeginDrag;
            GameEventManager.OnEndDrag -= OnEndDrag;
            GameEventManager.OnNightmareDrawn -= OnNightmareDrawn;
            GameEventManager.OnChooseToUnlock -= OnChooseToUnlock;
            GameEventManager.OnUnlockFromKey -= OnUnlockFromKey;
            GameEventManager.OnDiscardCard -= OnDiscardCard;
            GameEventManager.OnDrawToDiscard -= OnDrawToDiscard;
            GameEventManager.OnDrawToLimbo -= OnDrawToLimbo;
            GameEventManager.OnDiscardDoorToLimbo -= OnDiscardDoorToLimbo;
            GameEventManager.OnShuffleDeck -= OnShuffleDeck;
            GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
            GameEventManager.OnVictory -= OnVictory;
            GameEventManager.OnDefeat -= OnDefeat;
            GameEventManager.IsLastCardOfDeck -= IsLastCardOfDeck;
            GameEventManager.OnResumeGame -= OnResumeGame;
            GameEventManager.OnTutorialMessage -= OnTutorialMessage;
            GameEventManager.OnShowGlow -= OnShowGlow;
            GameEventManager.OnHideGlow -= OnHideGlow;
            GameEventManager.OnEnableCardsMovement -= OnEnableCardsMovement;
            GameEventManager.OnEnableDiscardPile -= OnEnableDiscardPile;
            GameEventManager.OnEnableDiscardPileClick -= OnEnableDiscardPileClick;
            GameEventManager.OnEnableLabyrinth -= OnEnableLabyrinth;
            GameEventManager.OnAttachMessageToCard -= OnAttachMessageToCard;
            GameEventManager.OnDetachMessageFromCard -= OnDetachMessageFromCard;
            GameEventManager.OnTutorialIsDone -= OnTutorialIsDone;

            if (m_eventHandler != null)
            {
                m_eventHandler.Dispose();
            }

            Glower.Reset();
        }

        private void Start()
        {
            m_isLastCardOfDeck = false;
            // The hand's DropZones, found in child order; each slot's CanDropCard is turned off
            // just below.
            m_handSlots = m_hand.GetComponentsInChildren<DropZone>();
            // The discard drop zone lives on the parent of the discard pile transform, not on the
            // pile itself.
            m_discardDropZone = m_discard.parent.GetComponent<DropZone>();
            m_labyrinthDropZone = m_labyrinth.GetComponent<DropZone>();
            // Makes the labyrinth row at least as wide as its container.
            m_labyrinth.GetComponent<LayoutElement>().minWidth = m_labyrinth.parent.GetComponent<RectTransform>().rect.size.x;
            m_discardDropZone.CanClickZone = true;

            foreach (DropZone slot in m_handSlots)
            {
                slot.CanDropCard = false;
            }

            if (GameSettings.Instance.IsTutorial)
            {
                CreateTutorialPreviousMessageButton();
            }

            // Deferred by a coroutine so the mask is applied at the end of the first frame rather
            // than inside Start.
            StartCoroutine(ApplyMaskToCardsInLabyrinth());
        }

        private void Update()
        {
            // Events are handled strictly one after another: nothing is taken from the queue while
            // a handler is running.
            if (m_eventHandler == null)
            {
                if (m_eventQueue.Count > 0)
                {
                    // Input is turned off each time an entry is taken, so drags and discard clicks
                    // wait until the queue is empty again.
                    SetUserInput(false);

                    KeyValuePair<GameSceneEvent, object> command = m_eventQueue.Dequeue();
                    switch (command.Key)
                    {
                        // Card ids come through the queue boxed as object and are unboxed here, so a
                        // null payload on these events would throw.
                        case GameSceneEvent.Draw: HandleDraw((CardId)command.Value); break;
                        case GameSceneEvent.DrawToDiscard: HandleDrawToDiscard((CardId)command.Value); break;
                        case GameSceneEvent.DrawToLimbo: HandleDrawToLimbo((CardId)command.Value); break;
                        case GameSceneEvent.DiscardHand: HandleDiscardHand(); break;
                        case GameSceneEvent.DiscardCard: HandleDiscardCard((CardId)command.Value); break;
                        case GameSceneEvent.DiscardDoorToLimbo: HandleDiscardDoorToLimbo((CardId)command.Value); break;
                        case GameSceneEvent.UnlockDoorFromDeck: HandleUnlockDoorFromDeck((CardId)command.Value); break;
                        case GameSceneEvent.UnlockDoorFromKey: HandleUnlockDoorFromKey((CardId)command.Value); break;
                        case GameSceneEvent.Prophecy: HandleProphecy(command.Value as List<CardId>); break;
                        case GameSceneEvent.NightmarePopup:
                            Pair<CardId, List<bool>> pair = command.Value as Pair<CardId, List<bool>>;
                            HandleNightmarePopup(pair.First, pair.Second);
                            break;
                        case GameSceneEvent.SendCardToLimbo: HandleSendCardToLimbo((CardId)command.Value); break;
                        case GameSceneEvent.AddLimboInDeck: HandleAddLimboInDeck(); break;
                        case GameSceneEvent.UnlockPopup: HandleUnlockPopup((CardId)command.Value); break;
                        case GameSceneEvent.ShuffleDeck: HandleShuffleDeck(); break;
                        case GameSceneEvent.ShowDiscardPile: HandleShowDiscardPile(command.Value as List<CardId>); break;
                        case GameSceneEvent.Victory: HandleVictory(); break;
                        case GameSceneEvent.Defeat: HandleDefeat(); break;
                        case GameSceneEvent.IsLastCardOfDeck: m_isLastCardOfDeck = true; break;
                        case GameSceneEvent.TutorialMessage:
                            Pair<string, bool> messageAndIsAPreviousMessage = command.Value as Pair<string, bool>;
                            HandleTutorialMessage(messageAndIsAPreviousMessage.First, messageAndIsAPreviousMessage.Second);
                            break;
                        case GameSceneEvent.ShowGlow:
                            Pair<GlowerType, int?> glowTypeAndIndex = command.Value as Pair<GlowerType, int?>;
                            HandleShowGlow(glowTypeAndIndex.First, glowTypeAndIndex.Second);
                            break;
                        case GameSceneEvent.HideGlow: HandleHideGlow(); break;
                        case GameSceneEvent.EnableCardsMovement:
                            Pair<bool, List<CardId>> enableAndCardSlots = command.Value as Pair<bool, List<CardId>>;
                            HandleEnableCardsMovement(enableAndCardSlots.First, enableAndCardSlots.Second);
                            break;
                        case GameSceneEvent.EnableLabyrinth: HandleEnableLabyrinth((bool)command.Value); break;
                        case GameSceneEvent.EnableDiscardPile: HandleEnableDiscardPile((bool)command.Value); break;
                        case GameSceneEvent.EnableDiscardPileClick: HandleEnableDiscardPileClick((bool)command.Value); break;
                        case GameSceneEvent.AttachMessageToCard:
                            Pair<CardId, string> cardIdAndMessage = command.Value as Pair<CardId, string>;
                            HandleAttachMessageToCard(cardIdAndMessage.First, cardIdAndMessage.Second);
                            break;
                        case GameSceneEvent.DetachMessageFromCard: HandleDetachMessageFromCard((CardId)command.Value); break;
                        case GameSceneEvent.TutorialIsDone: HandleTutorialIsDone(); break;

                        default: break;
                    }

                    // Only handlers that set m_eventHandler are executed here. The immediate ones
                    // have already cleared it through OnEventHandled, and the tutorial-done path
                    // never sets one.
                    if (m_eventHandler != null)
                    {
                        m_eventHandler.Execute(OnEventHandled);
                    }
                }
                else if (!m_userInput)
                {
                    SetUserInput(true);
                }

                // Hand cards stay unclickable until CanPlayerMoveCard allows it again. For
                // example, after a drag ends with 4 cards in hand, the flag stays false and
                // raycasts stay off until a fifth card arrives and no card is moving.
                if (!m_canPlayerMoveCard)
                {
                    m_canPlayerMoveCard = CanPlayerMoveCard();
                    SetPlayerCanMoveCard(m_canPlayerMoveCard);
                }
            }
            else
            {
                // The active handler advances frame by frame; it ends by calling back
                // OnEventHandled.
                m_eventHandler.Update();
            }
        }

        /// <summary>
        /// Passed as the completion callback to Execute and also called directly by the immediate
        /// Handle methods. In both cases, it makes Update treat the scene as idle on the next
        /// frame.
        /// </summary>
        private void OnEventHandled()
        {
            if (m_eventHandler != null)
            {
                m_eventHandler.Dispose();
            }

            m_eventHandler = null;
        }

        /// <summary>
        /// Toggles dragging for all hand slots. Outside the tutorial, discard drops and clicks
        /// follow the same flag. In the tutorial they are left to the EnableDiscardPile events, and
        /// only the previous-message button follows the flag.
        /// </summary>
        public void SetUserInput(bool enable)
        {
            m_userInput = enable;
            foreach (DropZone slot in m_handSlots)
            {
                slot.CanMoveCards = enable;
            }

            if (!GameSettings.Instance.IsTutorial)
            {
                m_discardDropZone.CanDropCard = enable;
                m_discardDropZone.CanClickZone = enable;
            }
            else
            {
                m_tutorialPreviousMessageButton.GetComponent<Button>().interactable = enable;
            }
        }

        public bool GetUserInput()
        {
            return m_userInput;
        }

        public void SetCanDiscardClicked(bool value)
        {
            m_discardDropZone.CanClickZone = value;
        }

        public bool GetCanDiscardClicked()
        {
            return m_discardDropZone.CanClickZone;
        }


        private void OnDraw(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Draw, cardId));
        }

        /// <summary>
        /// Each card becomes its own Draw entry, so a hand is drawn as a sequence of single-card
        /// animations.
        /// </summary>
        private void OnDrawHand(List<CardId> cards)
        {
            foreach (CardId cardId in cards)
            {
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Draw, cardId));
            }
        }

        private void OnDiscardHand()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DiscardHand, null));
        }

        private void OnDiscardCard(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DiscardCard, cardId));
        }

        private void OnUnlockDoorFromDeck(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockDoorFromDeck, cardId));
        }

        private void OnProphecy(List<CardId> cardIds)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Prophecy, cardIds));
        }

        private void OnSendCardToLimbo(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.SendCardToLimbo, cardId));
        }

        void OnAddLimboInDeck()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.AddLimboInDeck, null));
        }

        /// <summary>
        /// Opens or closes the drop zones for the card just picked up.
        /// </summary>
        private void OnBeginDrag(CardId cardId)
        {
            SoundManager.Instance.PlaySound(SoundId.CardPickUp);

            // While a prophecy or unlock choice is running, cards may not be dropped on the
            // labyrinth or the discard pile.
            if (m_eventHandler is ProphecyHandler || m_eventHandler is UnlockChoiceHandler)
            {
                m_labyrinthDropZone.CanDropCard = false;
                m_discardDropZone.CanDropCard = false;
            }
            else
            {
                // Labyrinth cards are kept before the row's last child (OnResumeGame inserts them
                // one index back), so the latest card sits at childCount - 2.
                int cardCount = m_labyrinth.childCount;
                if (cardCount > 1)
                {
                    CardId labyrinthCardId = m_labyrinth.GetChild(cardCount - 2).GetComponent<CardIdentity>().Identity;
                    bool canDropCard = CardHelper.GetType(labyrinthCardId) == CardHelper.GetType(cardId);
                    // A drop is allowed only when the dragged card's type differs from the latest
                    // labyrinth card's type. With one child or fewer, the zone's previous setting
                    // is left as is.
                    m_labyrinthDropZone.CanDropCard = !canDropCard;
                }

                if (!GameSettings.Instance.IsTutorial)
                {
                    m_discardDropZone.CanDropCard = true;
                }

                // In the tutorial, a disabled labyrinth overrides the type check above.
                if (GameSettings.Instance.IsTutorial && !m_isLabyrinthEnable)
                {
                    m_labyrinthDropZone.CanDropCard = m_isLabyrinthEnable;
                }
            }
        }

        /// <summary>
        /// Re-evaluates hand movement and closes the labyrinth until the next drag decides again.
        /// </summary>
        private void OnEndDrag(CardId cardId)
        {
            m_canPlayerMoveCard = CanPlayerMoveCard();
            m_labyrinthDropZone.CanDropCard = false;
        }

        public void OnPlay(CardId cardId)
        {
            GameEventManager.DispatchPlay(cardId);
        }

        /// <summary>
        /// Sends the discard to the logic side; key cards also play their own discard sound.
        /// </summary>
        public void OnDiscard(CardId cardId)
        {
            GameEventManager.DispatchDiscard(cardId);

            if (CardHelper.IsKey(cardId))
            {
                SoundManager.Instance.PlaySound(SoundId.KeyDiscard);
            }
        }

        public void OnDiscardClicked()
        {
            // Asks for the discard pile only when no discard window is already open under the
            // canvas root, so repeated clicks don't stack requests.
            Transform discardWindow = m_canvas.transform.GetChild(0).Find("DiscardWindow");

            if (discardWindow == null)
            {
                GameEventManager.DispatchGetDiscardPile();
            }
        }

        public void OnNightmareDrawn(CardId cardId, bool hasKey, bool hasDoor, bool hasCardsInDeck)
        {
            // The flags travel as a list in the fixed order key, door, cards-in-deck; OnResumeGame
            // builds the same list in the same order.
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.NightmarePopup,
                new Pair<CardId, List<bool>>(cardId, new List<bool>() { hasKey, hasDoor, hasCardsInDeck })));
        }

        public void OnDiscardDoorToLimbo(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DiscardDoorToLimbo, cardId));
        }

        public void OnChooseToUnlock(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockPopup, cardId));
        }

        public void OnUnlockFromKey(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockDoorFromKey, cardId));
        }


        private void OnDrawToDiscard(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DrawToDiscard, cardId));
        }

        private void OnDrawToLimbo(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DrawToLimbo, cardId));
        }

        private void OnShuffleDeck()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.ShuffleDeck, null));
        }

        /// <summary>
        /// Dropped, not queued, while a popup-style handler (see IsInSubEvent) is running. Only the
        /// current handler is checked, not entries already waiting in the queue.
        /// </summary>
        private void OnShowDiscardPile(List<CardId> cardIds)
        {
            if (!IsInSubEvent())
            {
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.ShowDiscardPile, cardIds));
            }
        }

        private void OnVictory()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Victory, null));
        }

        private void OnDefeat()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Defeat, null));
        }

        private void IsLastCardOfDeck()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.IsLastCardOfDeck, null));
        }

        /// <summary>
        /// Like OnShowDiscardPile, ignored while a popup-style handler is active.
        /// </summary>
        private void OnTutorialMessage(string message, bool isPreviousMessage)
        {
            if (!IsInSubEvent())
            {
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.TutorialMessage, new Pair<string, bool>(message, isPreviousMessage)));
            }
        }

        /// <summary>
        /// Ignored while a popup-style handler is active; the index is only used for card and
        /// card-slot glows.
        /// </summary>
        private void OnShowGlow(GlowerType glow, int? index)
        {
            if (!IsInSubEvent())
            {
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.ShowGlow, new Pair<GlowerType, int?>(glow, index)));
            }
        }

        private void OnHideGlow()
        {
            if (!IsInSubEvent())
            {
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.HideGlow, null));
            }
        }

        private void OnEnableCardsMovement(bool enable, List<CardId> ids)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.EnableCardsMovement, new Pair<bool, List<CardId>>(enable, ids)));
        }

        private void OnEnableLabyrinth(bool enable)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.EnableLabyrinth, enable));
        }

        private void OnEnableDiscardPile(bool enable)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.EnableDiscardPile, enable));
        }

        private void OnEnableDiscardPileClick(bool enable)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.EnableDiscardPileClick, enable));
        }

        private void OnAttachMessageToCard(CardId id, string msg)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.AttachMessageToCard, new Pair<CardId, string>(id, msg)));
        }

        private void OnDetachMessageFromCard(CardId id)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DetachMessageFromCard, id));
        }

        private void OnTutorialIsDone()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.TutorialIsDone, null));
        }

        /// <summary>
        /// Spawns the card at the deck and targets the first free hand slot. StartCoroutine is
        /// passed as a delegate so the handler's coroutines run on this MonoBehaviour.
        /// </summary>
        private void HandleDraw(CardId cardId)
        {
            m_eventHandler = new DrawHandler(CardSpawner.Spawn(cardId, m_deck), GetEmptyHandSlot(m_hand), m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleDrawToDiscard(CardId cardId)
        {
            // Same spawn-at-deck pattern as HandleDraw, but the card flies to the discard pile
            // instead of the hand; the limbo variant below differs only in its target.
            m_eventHandler = new DrawToPileHandler(CardSpawner.Spawn(cardId, m_deck), m_discard, m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleDrawToLimbo(CardId cardId)
        {
            m_eventHandler = new DrawToPileHandler(CardSpawner.Spawn(cardId, m_deck), m_limbo, m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleDiscardHand()
        {
            m_eventHandler = new DiscardHandHandler(m_hand, m_discard, StartCoroutine);
        }

        private void HandleDiscardCard(CardId cardId)
        {
            // Looks the card up among the hand slots' children; null when no card in the hand has
            // that identity.
            Transform card = GetCardFromHand(cardId);
            m_eventHandler = new DiscardCardHandler(card, m_discard, StartCoroutine);
        }

        private void HandleUnlockDoorFromDeck(CardId cardId)
        {
            Transform card = CardSpawner.Spawn(cardId, m_deck);
            // The target is the slot reserved for this door that has no child yet; null if every
            // matching slot is filled.
            m_eventHandler = new UnlockDoorHandler(card, GetEmptyDoorSlot(cardId), m_deck, m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleUnlockDoorFromKey(CardId cardId)
        {
            // Here the door is already on screen as the "DoorToUnlock" object under the canvas
            // root, so nothing is spawned. It is not a deck draw, so false is passed instead of
            // the last-card flag.
            Transform doorCard = m_canvas.transform.GetChild(0).Find("DoorToUnlock");
            m_eventHandler = new UnlockDoorHandler(doorCard, GetEmptyDoorSlot(cardId), m_deck, false, StartCoroutine);
        }

        private void HandleProphecy(List<CardId> cards)
        {
            m_eventHandler = new ProphecyHandler(m_canvas, m_deck, m_discard, m_hand, cards, m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleDiscardDoorToLimbo(CardId cardId)
        {
            Transform card = null;

            // The loop does not stop early, so the last slot whose identity matches wins. A copy
            // is spawned at that slot and sent to limbo, with true passed to mark the door origin.
            foreach (Transform doorSlot in m_doorSlots)
            {
                if (doorSlot.GetComponent<CardIdentity>().Identity == cardId)
                {
                    card = doorSlot;
                }
            }

            m_eventHandler = new SendCardToLimboHandler(CardSpawner.Spawn(cardId, card), m_limbo, true, StartCoroutine);
        }

        private void HandleSendCardToLimbo(CardId cardId)
        {
            Transform card = GetCardFromHand(cardId);

            // Looks in the hand first, then at the "DoorToUnlock" object. If neither exists, only
            // an error is logged and no handler is set, so Update moves on to the next entry.
            if (card != null)
            {
                m_eventHandler = new SendCardToLimboHandler(card, m_limbo, false, StartCoroutine);
            }
            else
            {
                card = m_canvas.transform.GetChild(0).Find("DoorToUnlock");
                if (card)
                {
                    m_eventHandler = new SendCardToLimboHandler(card, m_limbo, false, StartCoroutine);
                }
                else
                {
                    Debug.LogError(string.Format("Missing door card from hand : {0}", cardId));
                }
            }
        }

        private void HandleAddLimboInDeck()
        {
            m_eventHandler = new AddLimboInDeckHandler(m_limbo, m_deck, StartCoroutine);
        }

        private void HandleNightmarePopup(CardId id, List<bool> conditions)
        {
            // Hand cards become clickable again before the nightmare handler starts, whatever the
            // hand count.
            m_canPlayerMoveCard = true;
            SetPlayerCanMoveCard(true);
            m_eventHandler = new NightmareHandler(m_canvas, GetCardFromHand(id), m_hand, m_deck, m_discard, m_doorSlots, conditions, StartCoroutine);
        }

        private void HandleUnlockPopup(CardId cardId)
        {
            m_eventHandler = new UnlockChoiceHandler(m_canvas, m_hand, m_deck, m_discard, m_limbo, cardId, m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleShuffleDeck()
        {
            m_eventHandler = new ShuffleDeckHandler(m_deck, StartCoroutine);
        }

        private void HandleShowDiscardPile(List<CardId> cardIds)
        {
            m_eventHandler = new ShowDiscardPileHandler(m_canvas, cardIds, StartCoroutine);
        }

        private void HandleVictory()
        {
            m_eventHandler = new VictoryHandler(m_canvas, StartCoroutine);
        }

        private void HandleDefeat()
        {
            m_eventHandler = new DefeatHandler(m_canvas, StartCoroutine);
        }

        private void HandleTutorialMessage(string message, bool isPreviousMessage)
        {
            m_eventHandler = new TutorialMessageHandler(m_canvas, message, isPreviousMessage, m_tutorialPreviousMessageButton, StartCoroutine);
        }

        /// <summary>
        /// Resolves the glow target by scene-object name and spawns a non-clickable glow on it,
        /// finishing at once. For example, CardSlot with index 2 looks up "CardSlot2", while Card
        /// glows the first child of that slot.
        /// </summary>
        private void HandleShowGlow(GlowerType glowType, int? index)
        {
            string name = null;
            Transform glowObject = null;
            switch (glowType)
            {
                case GlowerType.Hand:
                    name = "Hand";
                    break;
                case GlowerType.Card:
                    glowObject = GameObject.Find(string.Format("CardSlot{0}", index)).transform.GetChild(0);
                    break;
                case GlowerType.CardSlot:
                    name = string.Format("CardSlot{0}", index);
                    break;
                case GlowerType.Deck:
                    name = "Deck";
                    break;
                case GlowerType.Labyrinth:
                    name = "Labyrinth";
                    break;
                case GlowerType.AllDoors:
                    name = "OpenedDoors";
                    break;
                case GlowerType.Discard:
                    name = "Discard";
                    break;
                case GlowerType.NightmareCounter:
                    name = "NightmareCounter";
                    break;
                default: break;
            }

            // Every case except Card only sets a name; the object is then found with
            // GameObject.Find.
            if (glowObject == null)
            {
                glowObject = GameObject.Find(name).transform;
            }

            Glower.Spawn(glowObject, glowType, ClickableGlowType.None);
            OnEventHandled();
        }

        private void HandleHideGlow()
        {
            Glower.ClearGlowers();
            OnEventHandled();
        }

        /// <summary>
        /// A null id list applies the flag to every card in the hand. Otherwise, only cards whose
        /// identity appears in the list change. Empty slots are skipped.
        /// </summary>
        private void HandleEnableCardsMovement(bool enable, List<CardId> ids)
        {
            foreach (Transform slot in m_hand)
            {
                Transform card = slot.childCount > 0 ? slot.GetChild(0) : null;
                if (card)
                {
                    if (ids == null)
                    {
                        card.GetComponent<HandDraggable>().enabled = enable;
                    }
                    else
                    {
                        foreach (CardId id in ids)
                        {
                            if (card.GetComponent<CardIdentity>().Identity == id)
                            {
                                card.GetComponent<HandDraggable>().enabled = enable;
                            }
                        }
                    }
                }
            }

            OnEventHandled();
        }

        private void HandleEnableLabyrinth(bool enable)
        {
            m_isLabyrinthEnable = enable;
            OnEventHandled();
        }

        private void HandleEnableDiscardPile(bool enable)
        {
            m_discardDropZone.CanDropCard = enable;
            OnEventHandled();
        }

        private void HandleEnableDiscardPileClick(bool enable)
        {
            m_discardDropZone.CanClickZone = enable;
            OnEventHandled();
        }

        /// <summary>
        /// CardId.None targets every card in the hand, using each slot's first child. Any other id
        /// targets that single card. Each call adds a new CardClickInfo component carrying the
        /// message.
        /// </summary>
        private void HandleAttachMessageToCard(CardId id, string msg)
        {
            List<Transform> cardsToTransform = new List<Transform>();

            if (id == CardId.None)
            {
                cardsToTransform = GetCardsFromHand();
            }
            else
            {
                cardsToTransform.Add(GetCardFromHand(id));
            }

            foreach (Transform card in cardsToTransform)
            {
                CardClickInfo cardClickInfo = card.gameObject.AddComponent<CardClickInfo>();
                cardClickInfo.SetMessage(msg);
            }

            OnEventHandled();
        }

        /// <summary>
        /// Uses the same targeting as HandleAttachMessageToCard and destroys the CardClickInfo
        /// component on each target.
        /// </summary>
        private void HandleDetachMessageFromCard(CardId id)
        {
            List<Transform> cardsToTransform = new List<Transform>();

            if (id == CardId.None)
            {
                cardsToTransform = GetCardsFromHand();
            }
            else
            {
                cardsToTransform.Add(GetCardFromHand(id));
            }

            foreach (Transform card in cardsToTransform)
            {
                Destroy(card.GetComponent<CardClickInfo>());
            }

            OnEventHandled();
        }

        /// <summary>
        /// Never sets a handler. It asks the game to exit, tells the menu to quit once the fade
        /// ends, and starts the fade-out.
        /// </summary>
        private void HandleTutorialIsDone()
        {
            GameEventManager.DispatchExitGame();
            m_gameMenuController.SetIsQuitAfterFadeOut(true);
            m_blackScreen.FadeOut();
        }

        /// <summary>
        /// Scans every child of every hand slot, not just the first, and returns the first one
        /// whose CardIdentity matches.
        /// </summary>
        private Transform GetCardFromHand(CardId cardId)
        {
            foreach (Transform slot in m_hand)
            {
                foreach (Transform c in slot)
                {
                    if (c.GetComponent<CardIdentity>() != null && c.GetComponent<CardIdentity>().Identity == cardId)
                    {
                        return c;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Takes only the first child of each non-empty slot, in slot order.
        /// </summary>
        private List<Transform> GetCardsFromHand()
        {
            List<Transform> cards = new List<Transform>();
            foreach (Transform slot in m_hand)
            {
                if (slot.childCount > 0)
                {
                    cards.Add(slot.GetChild(0));
                }
            }

            return cards;
        }

        /// <summary>
        /// Searches in three passes. First it looks for a slot with no children or no CardIdentity
        /// below it. Then it looks for a slot whose first child is not yet at the slot's position
        /// by AlmostEqual. Finally it logs every slot and its children and returns null.
        /// </summary>
        private Transform GetEmptyHandSlot(Transform hand)
        {
            foreach (Transform slot in hand)
            {
                if (slot.childCount <= 0)
                {
                    return slot;
                }

                if (slot.GetComponentInChildren<CardIdentity>() == null)
                {
                    return slot;
                }
            }

            foreach (Transform slot in hand)
            {
                // Reached only when every slot holds a child, so GetChild(0) exists. The parent of
                // that child is the slot itself.
                Transform card = slot.GetChild(0);
                if (!AlmostEqual(card.position, slot.GetChild(0).parent.position))
                {
                    return slot;
                }
            }

            Debug.Log("Code should never go there, searching for an empty slot but there is not...");
            foreach (Transform slot in hand)
            {
                Debug.Log(slot);
                foreach (Transform c in slot)
                {
                    Debug.Log(c);
                }
            }
            return null;
        }

        /// <summary>
        /// The tolerance scales with vec1's length: the vectors count as equal when their distance
        /// is at most |vec1| × precision. For example, with vec1 = (100, 0, 0) and the default
        /// 0.01, any distance up to 1 passes. A vec1 at the origin requires an exact match.
        /// </summary>
        private bool AlmostEqual(Vector3 vec1, Vector3 vec2, float precision = 0.01f)
        {
            return (vec1 - vec2).sqrMagnitude <= (vec1 * precision).sqrMagnitude;
        }

        /// <summary>
        /// Returns the first door slot that both belongs to this door id and holds no child.
        /// </summary>
        private Transform GetEmptyDoorSlot(CardId doorId)
        {
            foreach (Transform slot in m_doorSlots)
            {
                if (slot.GetComponent<CardIdentity>().Identity == doorId && slot.childCount <= 0)
                {
                    return slot;
                }
            }

            return null;
        }

        /// <summary>
        /// These handler types run popups. While one is active, the discard pile, tutorial message
        /// and glow show/hide requests are ignored rather than queued.
        /// </summary>
        private bool IsInSubEvent()
        {
            return m_eventHandler is NightmareHandler
                || m_eventHandler is ProphecyHandler
                || m_eventHandler is UnlockChoiceHandler
                || m_eventHandler is ShowDiscardPileHandler
                || m_eventHandler is TutorialMessageHandler;
        }

        /// <summary>
        /// Counts hand cards carrying a CardIdentity across all slot children. Below 5 cards, the
        /// result is false. With 5 or more, it is true unless any HandDraggable reports its card is
        /// moving.
        /// </summary>
        private bool CanPlayerMoveCard()
        {
            bool canMove = false;

            int cardCount = 0;
            foreach (Transform slot in m_hand)
            {
                foreach (Transform c in slot)
                {
                    if (c.GetComponent<CardIdentity>() != null)
                    {
                        cardCount++;
                    }
                }
            }

            if (cardCount >= 5)
            {
                canMove = true;
                foreach (Transform slot in m_hand)
                {
                    foreach (Transform c in slot)
                    {
                        if (c.GetComponent<HandDraggable>() != null)
                        {
                            canMove &= !c.GetComponent<HandDraggable>().IsCardMoving();
                        }
                    }
                }
            }

            return canMove;
        }

        /// <summary>
        /// Turns image raycasts on or off for every draggable hand card, which decides whether it
        /// can be touched at all.
        /// </summary>
        private void SetPlayerCanMoveCard(bool canMove)
        {
            foreach (Transform slot in m_hand)
            {
                foreach (Transform c in slot)
                {
                    if (c.GetComponent<HandDraggable>() != null)
                    {
                        c.GetComponent<Image>().raycastTarget = canMove;
                    }
                }
            }
        }

        private void CreateTutorialPreviousMessageButton()
        {
            m_tutorialPreviousMessageButton = Instantiate<GameObject>(ResourcesManager.Instance.GetPrefabByName("TutorialPreviousMessageButton"));
            m_tutorialPreviousMessageButton.name = "TutorialPreviousMessageButton";
            // False keeps the prefab's local layout instead of preserving its world position under
            // the new parent.
            m_tutorialPreviousMessageButton.transform.SetParent(m_canvas.transform.GetChild(0), false);
            m_tutorialPreviousMessageButton.transform.localScale = new Vector3(1, 1, 1);
            m_tutorialPreviousMessageButton.GetComponent<Button>().interactable = true;
        }

        /// <summary>
        /// Rebuilds the board from a saved state. It places hand, labyrinth, limbo and
        /// top-of-discard cards and whitens the opened door slots. It then queues the popup or end
        /// screen the saved flow was in.
        /// </summary>
        private void OnResumeGame(object gameState)
        {
            Logic.GameState state = (Logic.GameState)gameState;

            foreach (CardId cardId in state.Hand.GetCardIds())
            {
                // Only location and nightmare cards from the saved hand are spawned here. Each one
                // is snapped onto a free slot and made to block raycasts.
                if (CardHelper.IsLocation(cardId) || CardHelper.IsNightmare(cardId))
                {
                    Transform parent = GetEmptyHandSlot(m_hand);
                    Transform card = CardSpawner.Spawn(cardId, parent);
                    card.position = parent.position;
                    card.rotation = parent.rotation;
                    card.GetComponent<CanvasGroup>().blocksRaycasts = true;
                }
            }

            foreach (Logic.LocationCard locationCard in state.Labyrinth)
            {
                CardId cardId = locationCard.ID;
                Transform card = CardSpawner.Spawn(cardId, m_labyrinth);
                card.SetParent(m_labyrinth);
                // Moves each restored card one index back, so the labyrinth's existing last child
                // stays last; OnBeginDrag relies on that order. The size is copied from the first
                // child.
                card.SetSiblingIndex(card.GetSiblingIndex() - 1);
                card.GetComponent<LayoutElement>().preferredWidth = m_labyrinth.GetChild(0).GetComponent<LayoutElement>().preferredWidth;
                card.GetComponent<LayoutElement>().preferredHeight = m_labyrinth.GetChild(0).GetComponent<LayoutElement>().preferredHeight;
                card.gameObject.isStatic = true;
            }

            foreach (Logic.DoorCard doorCard in state.OpenedDoors)
            {
                CardId cardId = doorCard.ID;
                foreach (Transform slot in m_doorSlots)
                {
                    if (cardId == slot.GetComponent<CardIdentity>().Identity)
                    {
                        slot.GetComponent<Image>().color = Color.white;
                    }
                }
            }

            // Limbo cards are stacked on the limbo transform and sized to its rect.
            foreach (Logic.Card limboCard in state.Limbo)
            {
                CardId cardId = limboCard.ID;
                Transform card = CardSpawner.Spawn(cardId, m_limbo);
                card.position = m_limbo.position;
                card.rotation = m_limbo.rotation;
                card.localScale = m_limbo.localScale;
                card.GetComponent<RectTransform>().sizeDelta = m_limbo.GetComponent<RectTransform>().rect.size;
                card.SetParent(m_limbo);
            }

            // Only the top of the discard pile, its last entry, is shown.
            if (state.DiscardPile.Count > 0)
            {
                CardId cardId = state.DiscardPile[state.DiscardPile.Count - 1].ID;
                Transform card = CardSpawner.Spawn(cardId, m_discard);
                card.position = m_discard.position;
                card.rotation = m_discard.rotation;
                card.SetParent(m_discard);
                card.GetComponent<RectTransform>().sizeDelta = m_discard.GetComponent<RectTransform>().rect.size;
            }

            if (state.Flow == Logic.FlowState.NightmareState)
            {
                CardId cardId = state.Hand.GetInvalidCard().ID;
                bool hasKey = state.Hand.HasKey();
                bool hasDoor = state.OpenedDoors.Count > 0;
                // On resume, "has cards in deck" means at least 5 cards remain in the deck.
                bool hasCardsInDeck = state.Deck.Count() >= 5;

                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.NightmarePopup,
                    new Pair<CardId, List<bool>>(cardId, new List<bool>() { hasKey, hasDoor, hasCardsInDeck })));
            }
            else if (state.Flow == Logic.FlowState.DefeatState)
            {
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Defeat, null));
            }
            else if (state.Flow == Logic.FlowState.VictoryState)
            {
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Victory, null));
            }
            else if (state.Flow == Logic.FlowState.ProphecyState)
            {
                List<CardId> cardIds = new List<CardId>();
                foreach (Logic.Card card in state.Prophecy)
                {
                    cardIds.Add(card.ID);
                }

                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Prophecy, cardIds));
            }
            else if (state.Flow == Logic.FlowState.UnlockDoorState)
            {
                // The card awaiting an unlock choice is taken from the hand's invalid card, as in
                // the nightmare case.
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockPopup, state.Hand.GetInvalidCard().ID));
            }
        }

        private IEnumerator ApplyMaskToCardsInLabyrinth()
        {
            yield return new WaitForEndOfFrame();
            // The mask object is a sibling of the labyrinth under the same parent.
            m_labyrinth.parent.Find("Mask").GetComponent<MaskWrapper>().ApplyMaskToChildren();
        }
    }
}
