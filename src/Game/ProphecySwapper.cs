using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class ProphecySwapper : MonoBehaviour
    {
        // Private Fields
        private const float SWAP_ANIMATION_TIME = 0.08f;
        private Transform m_transform;
        private Transform[] m_cards;
        private bool m_isSwapping;

        // Start is called before the first frame update
        void Start() {
            m_transform = this.transform;
            // Sized once from the child count at Start; SetCards assumes that count has not grown.
            m_cards = new Transform[m_transform.childCount];
        }

        // Given the entity that owns the ProphecySwpper, fill 
        // out the card array with the drag
        public void SetCards() {
            for (int i = 0; i < m_transform.childCount; i++) {
                m_cards[i] = m_transform.GetChild(i).GetChild(0);
            }
        }

        // Move the prophecy to the right
        public void SwapLeft(int index) {
            if (!m_isSwapping)
                StartCoroutine(PhysicalSwap(index));
        }

        // Move the prophecy to the left
        public void SwapRight(int index) {
            if (!m_isSwapping)
                StartCoroutine(PhysicalSwap(index, true));
        }

        // Helper method to handle the logical swapping of the cards
        private void LogicalSwap(int index, int modifier) {
            // Only the array is swapped here; index + modifier must stay within 0..childCount-1.
            Transform tmp = m_cards[index];
            m_cards[index] = m_cards[index + modifier];
            m_cards[index + modifier] = tmp;
        }

        // Helper method to handle the parental swapping and reduce redundancy
        private void ParentSwap(int index, int modifier) {
            Transform tmp = m_transform.GetChild(index);
            m_cards[index].GetComponent<ProphecyDraggable>().SetTrueParent(m_transform.GetChild(index + modifier));
            m_cards[index + modifier].SetParent(tmp);
        }

        // Handles the hard part of the swapping, making sure that the 
        // cards shuffled graphically and logically
        private IEnumerator PhysicalSwap(int index, bool isSwapRight = false) {
            // Cleared only when the coroutine finishes; a second swap request before then is
            // ignored.
            m_isSwapping = true;
            int modifier = isSwapRight ? 1 : -1;

            // Positions and rotations are read from the slot objects, not the cards, and must be
            // captured before ParentSwap moves the cards.
            Vector3 startPos = m_transform.GetChild(index + modifier).position;
            Vector3 endPos = m_transform.GetChild(index).position;

            Quaternion startRot = m_transform.GetChild(index + modifier).rotation;
            Quaternion endRot = m_transform.GetChild(index).rotation;

            CanvasRenderer cr = m_cards[index + modifier].GetComponent<CanvasRenderer>();
            Color startColor = cr.GetColor();

            // Reparent before the tween so neither card is left without a slot mid-animation; the
            // moving card's own position is then overwritten each frame.
            ParentSwap(index, modifier);

            float startTime = Time.time;
            while(Time.time - startTime <= SWAP_ANIMATION_TIME) {
                // Where we are at in the swapping animation
                float timeValue = (Time.time - startTime) / SWAP_ANIMATION_TIME;

                // Translate
                m_cards[index + modifier].position = Vector3.Lerp(startPos, endPos, timeValue);
                m_cards[index + modifier].rotation = Quaternion.Lerp(startRot, endRot, timeValue);

                // Animate alpha
                cr.SetColor(Color.Lerp(startColor, Color.white, timeValue));

                yield return null;
            }

            // Snap to the end values, since the last lerp step usually stops short of 1 when a
            // frame overshoots the time limit.
            m_cards[index + modifier].position = endPos;
            m_cards[index + modifier].rotation = endRot;
            cr.SetColor(Color.white);

            LogicalSwap(index, modifier);

            // m_cards is already swapped here, so each entry's new slot is exactly its index; tell
            // both cards after the swap, not before.
            m_cards[index].GetComponent<ProphecyDraggable>().UpdateIndex(index);
            m_cards[index + modifier].GetComponent<ProphecyDraggable>().UpdateIndex(index + modifier);
            m_isSwapping = false;
        }
    }
}
