using System.Collections.Generic;
using Common;
using Game.EventHandlers;
using UnityEngine;
using UnityEngine.UI;
using Game.GameCommon;

namespace Game.Controllers.Tutorial
{
	
	
	/// <summary> Controller for unlock choice tutorial event. </summary>
	public class UnlockChoiceController : CommonController
	{

		//Register all event handlers.
		private void Awake()
		{
			GameEventManager.OnTutorialMessage += OnTutorialMessage;
			GameEventManager.OnShowGlow += OnShowGlow;
			GameEventManager.OnHideGlow += OnHideGlow;
			GameEventManager.OnEnableUnlockDoorDragging += OnEnableUnlockDoorDragging;
		}

		//Unregister all events.
		private void OnDestroy()
		{
			GameEventManager.OnTutorialMessage -= OnTutorialMessage;
			GameEventManager.OnShowGlow -= OnShowGlow;
			GameEventManager.OnHideGlow -= OnHideGlow;
			GameEventManager.OnEnableUnlockDoorDragging -= OnEnableUnlockDoorDragging;
		}

		//Set the components for Unlock Choice Controller.
		public void SetComponents(Canvas canvas, Transform unlockChoiceWindow, Transform hand)
		{
			m_canvas = canvas;
			m_eventWindow = unlockChoiceWindow;
			m_hand = hand;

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
						case CommonEvent.ShowGlow:
							Pair<GlowerType, int?> glowValuePair = eventTypeValuePair.Value as Pair<GlowerType, int?>;
							HandleShowGlow(glowValuePair.First, glowValuePair.Second);
							break;
						case CommonEvent.HideGlow:
							HandleHideGlow();
							break;
						case CommonEvent.EnableDoorDrag:
							HandleEnableDoorDrag((bool)eventTypeValuePair.Value);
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
				// After any message, door dragging is turned back on.
				EnableDoorDrag(true);
			}

			base.OnEventHandled();
		}

		//Handles enable door dragging event if dragging the unlock door needs to be enabled or not.
		private void OnEnableUnlockDoorDragging(bool enable)
		{
			m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.EnableDoorDrag, enable));
		}

		//Disable door dragging and show the tutorial message in the lower position.
		private void HandleTutorialMessage(string message, bool isPreviousMessage, bool isLower = false)
		{
			EnableDoorDrag(false);
			base.HandleTutorialMessage(message, isPreviousMessage, true);
		}

		//Handle enabling/disabling door dragging and sets the next event to handle.
		private void HandleEnableDoorDrag(bool enable)
		{
			EnableDoorDrag(enable);

			// The handler is null here, so only the base work runs and input is unlocked.
			OnEventHandled();
		}

		//Enables door dragging.
		private void EnableDoorDrag(bool enable)
		{
			// The window needs a DoorPlaceHolder whose first child has an Image.
			m_eventWindow.Find("DoorPlaceHolder").GetChild(0).GetComponent<Image>().raycastTarget = enable;
		}
	}
}
