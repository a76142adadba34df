using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	
	
	/// <summary> Script to create a normal management system using the numbers to represent the counter. </summary>
	public class Counter : MonoBehaviour
	{
		
	
		[SerializeField]
		public Sprite[]		Numbers = new Sprite[10];
		[SerializeField]
		public Sprite[]		Modifiers = new Sprite[2];
		
		private Transform	Tens;
		private Transform 	Units;
		private int			m_value;
		
	
		
		//Awake is called when the script instance is being loaded.
		private void Awake()
		{
			// Child 0 shows tens and child 1 shows units.
			Tens = transform.GetChild(0);
			Units = transform.GetChild (1);
		}

		//Set the value
		public void SetValue(int val)
		{
			m_value = val;
			UpdateSprite ();
		}

		//Get the value.
		public int GetValue()
		{
			return m_value;
		}

		//Update the sprite of the counter.
		private void UpdateSprite()
		{
			RectTransform unitTransform = Units.GetComponent<RectTransform>();
			// For 47, unitValue is 7 and tenValue is 4. This expects 0..99, since both digits
			// index the ten Numbers sprites. 100 gives tenValue 10, and negatives give negative
			// indices.
			int unitValue = m_value % 10;
			if (m_value > 9) 
			{	
				// With tens shown, units take the right half. Alone, they span the full width.
				unitTransform.anchorMin = new Vector2(0.5f, 0);
				int tenValue = (m_value - unitValue) / 10;
				Tens.gameObject.SetActive(true);
				Tens.GetComponent<Image> ().sprite = Numbers [tenValue];
			} else 
			{
				Tens.gameObject.SetActive(false);
				unitTransform.anchorMin = new Vector2(0f, 0);
			}
			// Only show units.
			Units.GetComponent<Image> ().sprite = Numbers [unitValue];
		}
	}
}
