using System.Collections.Generic;
using Common;
using Game.EventHandlers;
using UnityEngine;
using UnityEngine.UI;
using Game.GameCommon;

namespace Game.Controllers.Tutorial
{
	
	
	/// <summary> Controller for prophecy tutorial event. </summary>
	public class ProphecyController : CommonController
	{

		//Register all event handlers.
		private void Awake()
		{
			GameEventManager.OnTutorialMessage += OnTutorialMessage;
			GameEventManager.OnEnableProphecy += OnEnableProphecy;
		}

		//Unregister all events.
		private void OnDestroy()
		{
			GameEventManager.OnTutorialMessage -= OnTutorialMessage;
			GameEventManager.OnEnableProphecy -= OnEnableProphecy;
		}

		//Set the components for Prophecy Controller.
		public void SetComponents(Canvas canvas, Transform prophecyWindow, Transform deck)
		{
			m_canvas = canvas;
			m_deck = deck;
			m_eventWindow = prophecyWindow;

			SetTutorialPreviousMessageButton();
		}
		
		//Update is called once per frame.
		private void Update()
		{
			if (m_eventHandler == null)
			{
				if (m_eventQueue.Count > 0)
				{
					SetUserInput(false);
					KeyValuePair<CommonEvent, object> eventTypeValuePair = m_eventQueue.Dequeue();
					switch (eventTypeValuePair.Key)
					{
						case CommonEvent.TutorialMessage:
							Pair<string, bool> messageValuePair = eventTypeValuePair.Value as Pair<string, bool>;
							HandleTutorialMessage(messageValuePair.First, messageValuePair.Second);
							break;
						case CommonEvent.EnableProphecy:
							HandleEnableProphecy((bool)eventTypeValuePair.Value);
							break;
					}

					if (m_eventHandler != null)
					{
						m_eventHandler.Execute(OnEventHandled);
					}
				}
			}
			else
			{
				m_eventHandler.Update();
			}
		}
	
		//Callback when the event has been handled.
		private void OnEventHandled()
		{
			if (m_eventHandler is TutorialMessageHandler)
			{
				// Dragging is re-enabled after any message, even if an EnableProphecy(false) event
				// ran before it.
				EnableProphecy(true);
			}

			base.OnEventHandled();
		}

		//Handles enable prophecy event if prophecy dragging needs to be enabled/disabled.
		private void OnEnableProphecy(bool enable)
		{
			m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.EnableProphecy, enable));
		}

		//Disable prophecy dragging and show the tutorial message.
		protected override void HandleTutorialMessage(string message, bool isPreviousMessage, bool isLower = false)
		{
			EnableProphecy(false);
			// isLower is passed through, and Update never sets it, so prophecy messages use the
			// default position.
			base.HandleTutorialMessage(message, isPreviousMessage, isLower);
		}

		//Handle dragging cards in prophecy and sets the next event to handle.
		private void HandleEnableProphecy(bool enable)
		{
			EnableProphecy(enable);

			// The handler is null here, so only the base work runs and input is unlocked.
			OnEventHandled();
		}
		
		//Enable or Disable Prophecy Dragging for all children.
		private void EnableProphecy(bool enable)
		{
			// Each child of the window's first child must have a first child carrying
			// ProphecyDraggable.
			for (int i = m_eventWindow.GetChild(0).childCount - 1; i >= 0 ; --i)
			{
				m_eventWindow.GetChild(0).GetChild(i).GetChild(0).GetComponent<ProphecyDraggable>().enabled = enable;
			}

			// The deck click is toggled together with dragging.
			m_deck.GetComponent<Image>().raycastTarget = enable;
		}
	}
}
