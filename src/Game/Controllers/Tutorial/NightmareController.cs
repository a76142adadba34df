using System.Collections.Generic;
using Common;
using Game.EventHandlers;
using UnityEngine;
using UnityEngine.UI;
using Game.GameCommon;

namespace Game.Controllers.Tutorial
{
	
	
	/// <summary> Controller for nightmare tutorial event. </summary>
	public class NightmareController : CommonController
	{

		private Transform[]                 m_openedDoors;



		//Register all event handlers.
		private void Awake()
		{
			GameEventManager.OnTutorialMessage += OnTutorialMessage;
			GameEventManager.OnShowGlow += OnShowGlow;
			GameEventManager.OnHideGlow += OnHideGlow;
			GameEventManager.OnEnableNightmareComponents += OnEnableNightmareComponents;
		}

		//Unregister all events.
		private void OnDestroy()
		{
			GameEventManager.OnTutorialMessage -= OnTutorialMessage;
			GameEventManager.OnShowGlow -= OnShowGlow;
			GameEventManager.OnHideGlow -= OnHideGlow;
			GameEventManager.OnEnableNightmareComponents -= OnEnableNightmareComponents;
		}

		//Set the components for Nightmare Tutorial Controller.
		public void SetComponents(Canvas canvas, Transform nightmareComponents, 
			Transform hand, Transform deck, Transform[] openedDoors)
		{
			m_canvas = canvas;
			m_eventWindow = nightmareComponents;
			m_hand = hand;
			m_deck = deck;
			m_openedDoors = openedDoors;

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
							// This runs the override below, which locks the components before
							// showing the message.
							HandleTutorialMessage(messageValuePair.First, messageValuePair.Second);
							break;
						case CommonEvent.ShowGlow:
							Pair<GlowerType, int?> glowValuePair = eventTypeValuePair.Value as Pair<GlowerType, int?>;
							HandleShowGlow(glowValuePair.First, glowValuePair.Second);
							break;
						case CommonEvent.HideGlow:
							// Glow events end through the base OnEventHandled, so components are
							// not re-enabled here.
							HandleHideGlow();
							break;
						case CommonEvent.EnableNightmareComponents:
							HandleEnableNightmareComponents((bool)eventTypeValuePair.Value);
							break;
					}

					if (m_eventHandler != null)
					{
						// This passes this class's OnEventHandled, so a finished message
						// re-enables the components.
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
			// This must run before the base call, which sets m_eventHandler to null.
			if (m_eventHandler is TutorialMessageHandler)
			{
				EnableComponents(true);
			}

			base.OnEventHandled();
		}

		//Handles enable Nightmare components event if nightmare needs to be enabled/disabled.
		private void OnEnableNightmareComponents(bool enable)
		{
			m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.EnableNightmareComponents, enable));
		}

		//Disable nightmare components and show the tutorial message in the lower position.
		protected override void HandleTutorialMessage(string message, bool isPreviousMessage, bool isLower = false)
		{
			// Components stay locked while the message shows. The message is always placed lower,
			// whatever isLower says.
			EnableComponents(false);
			base.HandleTutorialMessage(message, isPreviousMessage, true);
		}

		//Handle enabling/disabling nightmare components and sets the next event to handle.
		private void HandleEnableNightmareComponents(bool enable)
		{
			EnableComponents(enable);

			// The handler is null here, so only the base work runs and input is unlocked.
			OnEventHandled();
		}

		//Enables or disables nightmare components.
		private void EnableComponents(bool enable)
		{
			// Nightmare Choices.
			foreach (Transform child in m_eventWindow.Find("Choices"))
			{
				// Only Choices children whose name contains "Icon" are toggled.
				if (child.name.Contains("Icon"))
				{
					child.GetComponent<Image>().raycastTarget = enable;
				}
			}

			// Card Hand.
			foreach (Transform child in m_hand) 
			{
				foreach (Transform grandChild in child) 
				{
					// Only grandchildren of the hand that carry CardIdentity are toggled. Each one
					// needs an Image.
					if (grandChild.GetComponent<CardIdentity>() != null) 
					{
						grandChild.GetComponent<Image>().raycastTarget = enable;
					}
				}
			}
			// Deck.
			m_deck.GetComponent<Image>().raycastTarget = enable;

			// Doors.
			foreach (Transform child in m_openedDoors) 
			{
				// m_openedDoors must be set, and each door needs an Image.
				child.GetComponent<Image>().raycastTarget = enable;
			}
		}
	}
}
