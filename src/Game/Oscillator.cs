using UnityEngine;
using Common.MultiResolution;

namespace Game
{
	/// <summary>
	/// Sways a limbo slot around the point where it was placed, along a circle. Counter is the
	/// slot's angle on that circle, in radians, and grows with time.
	/// </summary>
	public class Oscillator : MonoBehaviour
	{
		private const float ANGULAR_SPEED = 0.5f;

		private Vector3 m_center;
		private float m_distance;

		public float Counter { get; private set; }

		private void Awake()
		{
			m_center = transform.localPosition;
			m_distance = MultiResolutionConstants.OscillatorBaseDistance;
		}

		private void Update()
		{
			Counter += ANGULAR_SPEED * Time.deltaTime;
			transform.localPosition = m_center + new Vector3(Mathf.Cos(Counter), Mathf.Sin(Counter), 0f) * m_distance;
		}

		public void SetCounter(float counter)
		{
			Counter = counter;
		}

		/// <summary>
		/// The circle widens as the limbo fills, from half the base distance for one card towards
		/// the whole base distance.
		/// </summary>
		public void SetDistance(int slotCount)
		{
			m_distance = MultiResolutionConstants.OscillatorBaseDistance * slotCount / (slotCount + 1f);
		}
	}
}
