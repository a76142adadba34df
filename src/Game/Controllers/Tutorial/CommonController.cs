using System.Collections.Generic;
using Common;
using Game.EventHandlers;
using Game.GameCommon;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Controllers.Tutorial
{
	
	
	/// <summary> Common Controller in tutorial for all events. </summary>
	public class CommonController : MonoBehaviour
	{

		/// <summary>
		/// Payloads are Pair&lt;string,bool&gt; for TutorialMessage, Pair&lt;GlowerType,int?&gt;
		/// for ShowGlow, null for HideGlow, and a bool for the Enable events.
		/// </summary>
		protected enum CommonEvent
		{
			TutorialMessage,
			ShowGlow,
			HideGlow,
			EnableNightmareComponents,
			EnableProphecy,
			EnableBackArrow,
			EnableDoorDrag,
		}

		protected EventHandler                                        m_eventHandler;
		/// <summary>
		/// Subclass Update methods dequeue one event at a time, and only while m_eventHandler is
		/// null.
		/// </summary>
		protected Queue<KeyValuePair<CommonEvent, object>>            m_eventQueue = new Queue<KeyValuePair<CommonEvent, object>>();
		protected Canvas                                              m_canvas;
		protected Transform                                           m_hand;
		protected Transform                                           m_deck;
		protected Transform                                           m_eventWindow;
		protected GameObject                                          m_tutorialPreviousMessageButton;



		//Callback when the event has been handled.
		protected void OnEventHandled()
		{
			// Clearing the handler lets the next queued event be dequeued. Input is re-enabled
			// afterwards.
			if (m_eventHandler != null)
			{
				m_eventHandler.Dispose();
			}

			m_eventHandler = null;
			SetUserInput(true);
		}

		//Set user input.
		public virtual void SetUserInput(bool enable)
		{
			// This needs SetComponents to have run first, or the button field is still null.
			m_tutorialPreviousMessageButton.GetComponent<Button>().interactable = enable;
		}
		
		//Set the tutorial previous message menu.
		protected void SetTutorialPreviousMessageButton()
		{
			m_tutorialPreviousMessageButton = m_canvas.transform.GetChild(0).Find("TutorialPreviousMessageButton").gameObject;
		}

		//Handle TutorialMessage Event.
		protected void OnTutorialMessage(string message, bool isPreviousMessage)
		{
			// Checked at enqueue time: a message arriving while a message handler is active is
			// dropped, not queued.
			if (!(m_eventHandler is TutorialMessageHandler))
			{
				m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.TutorialMessage, new Pair<string, bool>(message, isPreviousMessage)));
			}
		}

		//Handle ShowGlow Events.
		protected void OnShowGlow(GlowerType glow, int? index)
		{
			m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.ShowGlow, new Pair<GlowerType, int?>(glow, index)));
		}

		//Handle HideGlow Events.
		protected void OnHideGlow()
		{
			m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.HideGlow, null));
		}

		//Handle the tutorial message by creating its event handler.
		protected virtual void HandleTutorialMessage(string message, bool isPreviousMessage, bool isLower = false)
		{
			// StartCoroutine is passed in so the handler can run coroutines on this MonoBehaviour.
			m_eventHandler = new TutorialMessageHandler(m_canvas, message, isPreviousMessage, m_tutorialPreviousMessageButton, StartCoroutine, isLower);
		}

		//Handle the glower when showing the basic glow and sets the next event to handle.
		protected void HandleShowGlow(GlowerType glowType, int? index)
		{
			if (glowType == GlowerType.NightmareButton)
			{
				// index must have a value for NightmareButton. Choice child index+1 is used, so
				// index 0 maps to the second child.
				Glower.Spawn(m_eventWindow.Find("Choices").GetChild(index.Value + 1), glowType, ClickableGlowType.None);
			}
			else if (glowType == GlowerType.Limbo)
			{
				Glower.Spawn(GameObject.Find("Limbo").transform, glowType, ClickableGlowType.None);
			}

			// No handler is created, so this finishes at once. It calls this base OnEventHandled,
			// not a subclass's private one.
			OnEventHandled();
		}

		//Handle the glower when hiding the basic glow and sets the next event to handle.
		protected void HandleHideGlow()
		{
			Glower.ClearGlowers();
			
			OnEventHandled();
		}
	}
}
