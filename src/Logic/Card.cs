using System;
using Game.GameCommon;

namespace Logic
{
	/// <summary>
	/// Base card; a blank card has ID None and is used as an empty hand slot or a "nothing done"
	/// result.
	/// </summary>
	[Serializable]
	public class Card
	{
		CardId m_id;
		Color m_color;
		
		private static int nextID = 0;
		
		public Card()
		{
			ID = CardId.None;
			Color = Color.None;
		}
		
		public Card(Color color)
		{
			// IDs come from a static counter in creation order, so CardId values only line up when
			// ResetIds runs before a deck is built.
			ID = (CardId)nextID++;
            
			Color = color;
		}
		
		public CardId ID
		{
			get { return m_id; }
            private set { m_id = value; }
		}
		public Color Color
		{
			get { return m_color; }
			set { m_color = value; }  // value is a keyword
		}
		
		// Object.ToString() is implicitly called as needed
		// in our script when concatenating to
		// a string via the '+' character
		public override string ToString()
		{
			return "Blank";
		}
		
		public bool IsBlank()
		{
			return (ID == CardId.None);
		}

        public static void ResetIds()
        {
            nextID = 0;
        }
	}
}
