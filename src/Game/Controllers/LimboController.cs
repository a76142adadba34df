/*
 * Wraps each card that arrives in the limbo transform in a new oscillating slot, spaces all slots
 * evenly in phase, and separately makes a random eye in the left corner wink at random intervals.
 * Update compares the limbo's child count with m_slotsAmount each frame and handles at most one
 * added or removed card per frame, so several changes settle over successive frames. A wink is an
 * EyeWink coroutine that fills an eye image up and then back down before hiding it.
 */
using System.Collections;
using Common.Sound;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Controllers
{

	/// <summary> Controller for <see cref="Limbo"/> element. </summary>
	public class LimboController : MonoBehaviour
	{

		[SerializeField] 
		private Transform                 m_limbo;
		[SerializeField] 
		private Transform                 m_leftCorner;
		
		private const float               MIN_WINK_OCCURRENCE_TIME = 1f;
		private const float               MAX_WINK_OCCURRENCE_TIME = 4f;
		private const float               MIN_WINKING_TIME = 0.2f;
		private const float               MAX_WINKING_TIME = 0.6f;
		private const float               MIN_WAIT_BETWEEN_WINKING_TIME = 0.1f;
		private const float               MAX_WAIT_BETWEEN_WINKING_TIME = 0.3f;
		/// <summary>
		/// Slots in the order they were added; index 0 is the reference for phase offsets, and the
		/// last entry is dropped when the limbo loses a child.
		/// </summary>
		private System.Collections.Generic.List<Transform> m_oscillatingSlots;
		private float                     m_eyesWinkTimer;
		private int                       m_eyesCount;
		private int                       m_slotsAmount;

		
		//Called before first frame update.
		private void Start()
		{
			m_oscillatingSlots = new System.Collections.Generic.List<Transform>();
			m_eyesWinkTimer = MAX_WINK_OCCURRENCE_TIME;
			m_eyesCount = m_leftCorner.GetChild(1).childCount;
		}

		//Every frame monitor if there is any change made in limbo element, and update the slot of the card in the limbo.
		private void Update()
		{
			if (m_limbo.childCount < m_slotsAmount)
			{
				m_slotsAmount--;
				m_oscillatingSlots.RemoveAt(m_slotsAmount);
			}
			else if (m_limbo.childCount > m_slotsAmount)
			{
				// The first m_slotsAmount children are slots, so this index holds the newest
				// unwrapped card; a child that already has an Oscillator is left alone and the
				// count does not change.
				Transform card = m_limbo.GetChild(m_slotsAmount);
				if (card.GetComponent<Oscillator>() == null)
				{
					AddOscillatingSlot(card);
					UpdateSlotsPosition();
					UpdateSlotsDistance();
				}
			}

			m_eyesWinkTimer -= Time.deltaTime;
			if (m_eyesWinkTimer <= 0f)
			{
				// A wink starts only while this object is inactive, but the timer is reset either
				// way, so a skipped wink waits a full new interval.
				if (!m_leftCorner.GetChild(0).GetChild(0).gameObject.activeSelf)
				{
					StartCoroutine(EyeWink(SelectRandomEye()));
				}

				m_eyesWinkTimer = Random.Range(MIN_WINK_OCCURRENCE_TIME, MAX_WINK_OCCURRENCE_TIME);
			}
		}

		private void AddOscillatingSlot(Transform card)
		{
			Transform oscillatingSlot = new GameObject().transform;
            
			oscillatingSlot.name = "OscillatingSlot" + m_slotsAmount;
			oscillatingSlot.SetParent(m_limbo);
			oscillatingSlot.position = m_limbo.position;
			oscillatingSlot.localScale = m_limbo.localScale;
			oscillatingSlot.gameObject.AddComponent<Oscillator>();
			// Moving the slot to the front keeps slots ahead of unwrapped cards, and reparenting
			// the card into it leaves the limbo's child count unchanged.
			oscillatingSlot.SetAsFirstSibling();

			card.SetParent(oscillatingSlot);
			m_oscillatingSlots.Add(oscillatingSlot);

			m_slotsAmount++;
		}

		//Update the card in the slot to new position.
		private void UpdateSlotsPosition()
		{
			Oscillator firstSlot = m_oscillatingSlots[0].GetComponent<Oscillator>();
			// 6.28 is about one full turn in radians; with 3 slots the step is about 2.09, so
			// slots 1 and 2 get the first slot's counter minus 2.09 and 4.19.
			float angleDifference = 6.28f / m_oscillatingSlots.Count;
            
			for (int i = 0; i < m_oscillatingSlots.Count; i++)
			{
				Oscillator oscillatingSlot = m_oscillatingSlots[i].GetComponent<Oscillator>();
				if (oscillatingSlot != firstSlot)
				{
					oscillatingSlot.SetCounter(firstSlot.Counter - (angleDifference * i));
				}
			}
		}

		private void UpdateSlotsDistance()
		{
			foreach (Transform oscillatingSlot in m_oscillatingSlots)
			{
				oscillatingSlot.GetComponent<Oscillator>().SetDistance(m_oscillatingSlots.Count);
			}
		}
		

		private Image SelectRandomEye()
		{
			// The int overload of Random.Range excludes its upper bound, so index falls in
			// 0..m_eyesCount-1.
			int index = Random.Range(0, m_eyesCount);
			return m_leftCorner.GetChild(1).GetChild(index).GetComponent<Image>();
		}
		
		//Corountine function of eye winking.
		private IEnumerator EyeWink(Image eye)
		{
			eye.gameObject.SetActive(true);
			float winkingTime = Random.Range(MIN_WINKING_TIME, MAX_WINKING_TIME);
			var startTime = Time.time;

			// Fill rises from 0 toward 1; the loop exits on the first frame past winkingTime, so
			// the last value set may be just under 1.
			while (Time.time - startTime <= winkingTime) 
			{
				float timeValue = (Time.time - startTime) / winkingTime;
				eye.fillAmount = Mathf.Lerp(0f, 1f, timeValue);
				yield return null;
			}
			yield return new WaitForSeconds(Random.Range(MIN_WAIT_BETWEEN_WINKING_TIME, MAX_WAIT_BETWEEN_WINKING_TIME));
			winkingTime = Random.Range(MIN_WINKING_TIME, MAX_WINKING_TIME);
			startTime = Time.time;
			
			while (Time.time - startTime <= winkingTime) 
			{
				float timeValue = (Time.time - startTime) / winkingTime;
				eye.fillAmount = Mathf.Lerp(1f, 0f, timeValue);
				yield return null;
			}
			eye.gameObject.SetActive(false);
		}
	}
}
