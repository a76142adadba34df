using System;

namespace Logic
{
	/// <summary>
	/// Location card: a sun, a moon or a key of a colour; only these can be played in the
	/// labyrinth or kept in hand.
	/// </summary>
	[Serializable]
	public class LocationCard : Card
	{
		LocationEnum m_location;

		public LocationCard(LocationEnum location, Color col) : base(col)
		{
			Location = location;
		}

		public LocationEnum Location
		{
			get { return m_location; }
			set { m_location = value; }  // value is a keyword
		}

		public bool IsKey()
		{
			return Location == LocationEnum.Key;
		}

		public bool IsMoon()
		{
			return Location == LocationEnum.Moon;
		}

		public bool IsSun()
		{
			return Location == LocationEnum.Sun;
		}

		public override string ToString()
		{
			return string.Format ("{0} {1}", Color, Location);
		}
	}
}
