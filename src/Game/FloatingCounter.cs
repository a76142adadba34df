/*
 * Moves its object vertically every frame by a sine of time, adding that step to the position
 * rather than setting an offset.
 */
using UnityEngine;

namespace Game
{
    public class FloatingCounter : MonoBehaviour
    {
        private const float SPEED = 1.5f;
        private const float AMPLITUDE = 0.1f;

        private float m_value;

        // Update is called once per frame
        void Update()
        {
            m_value = AMPLITUDE * Mathf.Sin(Time.time * SPEED);

            transform.Translate(0, m_value, 0);
        }
    }
}
