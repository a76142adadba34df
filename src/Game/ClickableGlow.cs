/*
 * Turns a click on a glowing target into a GameEventManager action chosen by ClickType. Outside
 * the tutorial, a switch maps each type to its dispatch. During the tutorial, each pair of
 * progress steps allows only the action being taught. A wrong type shows a guidance message,
 * except in the prophecy step, which ignores it. The Key and Door actions read the CardIdentity on
 * the same object, so that component must be present for those types.
 */
using UnityEngine;
using Common;
using Game.GameCommon;
using UnityEngine.EventSystems;
using Common.Tutoral;

namespace Game
{
    public class ClickableGlow : MonoBehaviour, IPointerClickHandler
    {
        private ClickableGlowType m_clickType;
        public ClickableGlowType ClickType
        {
            get { return m_clickType; }
            set { m_clickType = value;  }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // At any tutorial progress value not listed below, a click does nothing.
            if (GameSettings.Instance.IsTutorial)
            {
                int tutorialProgress = GameSettings.Instance.TutorialFlowProgress;

                if (tutorialProgress == 18 || tutorialProgress == 19) // Key tutorial
                {
                    if (m_clickType == ClickableGlowType.Key)
                    {
                        // In the tutorial, Door is never dispatched, even though the normal switch
                        // handles it.
                        GameEventManager.DispatchKillWithKey(GetComponent<CardIdentity>().Identity);
                    }
                    else
                    {
                        TutorialSimplifier.ShowMessage("GuidedTutorial37Id", false);
                    }
                }
                else if (tutorialProgress == 32 || tutorialProgress == 33) // Card Under Deck tutorial
                {
                    if (m_clickType == ClickableGlowType.Deck)
                    {
                        GameEventManager.DispatchKillWithDeck();
                    }
                    else
                    {
                        TutorialSimplifier.ShowMessage("GuidedTutorial56Id", false);
                    }
                }
                else if (tutorialProgress == 35 || tutorialProgress == 36) // Hand tutorial
                {
                    if (m_clickType == ClickableGlowType.Hand)
                    {
                        GameEventManager.DispatchKillWithHand();
                    }
                    else
                    {
                        TutorialSimplifier.ShowMessage("GuidedTutorial63Id", false);
                    }
                }
                else if (tutorialProgress == 46 || tutorialProgress == 47) // Prophecy tutorial
                {
                    // A wrong type during the prophecy step is ignored, and no message is shown.
                    if (m_clickType == ClickableGlowType.Prophecy)
                    {
                        GameEventManager.DispatchProphecyDone();
                    }
                }
            }
            else
            {
                switch (m_clickType)
                {
                    case ClickableGlowType.Key:
                        GameEventManager.DispatchKillWithKey(GetComponent<CardIdentity>().Identity);
                        break;
                    case ClickableGlowType.Door:
                        GameEventManager.DispatchKillWithDoor(GetComponent<CardIdentity>().Identity);
                        break;
                    case ClickableGlowType.Hand:
                        GameEventManager.DispatchKillWithHand();
                        break;
                    case ClickableGlowType.Deck:
                        GameEventManager.DispatchKillWithDeck();
                        break;
                    case ClickableGlowType.Prophecy:
                        GameEventManager.DispatchProphecyDone();
                        break;
                    // Any other ClickType value does nothing.
                    default:
                        break;                       
                }
            }           
        }
    }
}
