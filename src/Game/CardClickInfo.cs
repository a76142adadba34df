/*
 * Sends the tutorial message whose id was given to SetMessage whenever the pointer is pressed on
 * this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Common.Tutoral;
using Game.GameCommon;

namespace Game
{
    public class CardClickInfo : MonoBehaviour, IPointerDownHandler
    {
        private string m_msgId;        

        public void SetMessage(string id)
        {
            m_msgId = id;
        }

        public void OnPointerDown(PointerEventData eventData)
        {            
            GameEventManager.DispatchTutorialMessage(m_msgId, false);
        }
    }
}
