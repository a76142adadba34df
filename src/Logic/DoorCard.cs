/*
 * A door card: each constructor draws an ID through base(col) and sets a DoorEnum; ToString gives
 * the color plus Door.
 */
using System;

namespace Logic
{
	[Serializable]
	public class DoorCard : Card
	{
		DoorEnum m_door;

		public DoorCard() : base(Color.None)
		{
			Door = DoorEnum.Normal;
		}
		
		public DoorCard(DoorEnum door, Color col) : base(col)
		{
			Door = door;
		}
		
		public DoorEnum Door
		{
			get { return m_door; }
			set { m_door = value; }  // value is a keyword
		}

		public override string ToString()
		{
			return string.Format ("{0} Door", Color);
		}
	}
}
