/*
 * A colorless card that takes an ID through base, keeps a DreamEnum and prints as that enum's
 * name.
 */
using System;

namespace Logic
{
	[Serializable]
	public class DreamCard : Card
	{
		DreamEnum m_dream;

		public DreamCard (DreamEnum dream):base(Color.None)
		{
			Dream = dream;
		}
		
		public DreamEnum Dream
		{
			get { return m_dream; }
			set { m_dream = value; }  // value is a keyword
		}
		
		public override string ToString()
		{
			return Dream.ToString();
		}
	}
}
