using System.Collections.Generic;
using Common;
using Game.EventHandlers;
using UnityEngine;
using UnityEngine.UI;
using Game.GameCommon;

namespace Game.Controllers.Tutorial
{
	
	
	/// <summary> Controller for discard pile tutorial event. </summary>
	public class DiscardPileController : CommonController
	{
		
		//Register all event handlers.
		private void Awake()
		{
			// Only messages and back-arrow events are subscribed, so other events never reach this
			// queue.
			GameEventManager.OnTutorialMessage += OnTutorialMessage;
			GameEventManager.OnEnableDiscardBackArrow += OnEnableDiscardBackArrow;
		}

		//Unregister all events.
		private void OnDestroy()
		{
			GameEventManager.OnTutorialMessage -= OnTutorialMessage;
			GameEventManager.OnEnableDiscardBackArrow -= OnEnableDiscardBackArrow;
		}

		//Set the components for Discard Pile Tutorial Controller.
		public void SetComponents(Canvas canvas, Transform discardWindow)
		{
			m_canvas = canvas;
			m_eventWindow = discardWindow;
			
			SetTutorialPreviousMessageButton();
		}

		//Update is called once per frame.
		private void Update()
		{
			if (m_eventHandler == null)
			{
				if (m_eventQueue.Count > 0)
				{
					// Input is locked as each event is dequeued and unlocked only by
					// OnEventHandled.
					SetUserInput(false);
					KeyValuePair<CommonEvent, object> eventTypeValuePair = m_eventQueue.Dequeue();
					switch (eventTypeValuePair.Key)
					{
						case CommonEvent.TutorialMessage:
							Pair<string, bool> messageValuePair = eventTypeValuePair.Value as Pair<string, bool>;
							HandleTutorialMessage(messageValuePair.First, messageValuePair.Second);
							break;
						case CommonEvent.EnableBackArrow:
							// This sets no handler and ends with OnEventHandled, which unlocks
							// input.
							HandleEnableBackArrow((bool)eventTypeValuePair.Value);
							break;
					}

					if (m_eventHandler != null)
					{
						// The handler is updated every frame until it invokes OnEventHandled.
						m_eventHandler.Execute(OnEventHandled);
					}
				}
			}
			else
			{
				m_eventHandler.Update();
			}
		}

		//Handles enable back arrow event handler.
		private void OnEnableDiscardBackArrow(bool enable)
		{
			m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.EnableBackArrow, enable));
		}

		private void HandleEnableBackArrow(bool enable)
		{
			// The discard window's child 1 must hold the Button.
			m_eventWindow.GetChild(1).GetComponent<Button>().enabled = enable;

			OnEventHandled();
		}
	}
}
