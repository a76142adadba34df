/*
 * Declares a serializable UnityEvent that carries a CardId, and a component that holds the CardId
 * of the card it is attached to.
 */
using UnityEngine;
using Game.GameCommon;

namespace Game
{
    [System.Serializable]
    public class CardEvent : UnityEngine.Events.UnityEvent<CardId>
    {
    }

    public class CardIdentity : MonoBehaviour
    {
        [SerializeField]
        private CardId m_identity;

        public CardId Identity
        {
            get { return m_identity; }
            set { m_identity = value; }
        }
    }
}
