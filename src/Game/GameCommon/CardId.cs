/*
 * Enumerates every card: four colours, each with two doors, three keys, four moons and a run of
 * suns (nine red, eight blue, seven green, six brown), then ten nightmares, giving 76 cards.
 */
using UnityEngine;

namespace Game.GameCommon
{
	public enum CardId
	{
		/// <summary>
		/// None is -1 so RedDoor1 gets 0 and the real cards count up from zero.
		/// </summary>
		None = -1,

		RedDoor1,
		RedDoor2,

		RedKey1,
		RedKey2,
		RedKey3,
		
		RedMoon1,
		RedMoon2,
		RedMoon3,
		RedMoon4,
		
		RedSun1,
		RedSun2,
		RedSun3,
		RedSun4,
		RedSun5,
		RedSun6,
		RedSun7,
		RedSun8,
		RedSun9,

		//---
		
		BlueDoor1,
		BlueDoor2,

		BlueKey1,
		BlueKey2,
		BlueKey3,
		
		BlueMoon1,
		BlueMoon2,
		BlueMoon3,
		BlueMoon4,
		
		BlueSun1,
		BlueSun2,
		BlueSun3,
		BlueSun4,
		BlueSun5,
		BlueSun6,
		BlueSun7,
		BlueSun8,

		//---
		GreenDoor1,
		GreenDoor2,

		GreenKey1,
		GreenKey2,
		GreenKey3,
		
		GreenMoon1,
		GreenMoon2,
		GreenMoon3,
		GreenMoon4,
		
		GreenSun1,
		GreenSun2,
		GreenSun3,
		GreenSun4,
		GreenSun5,
		GreenSun6,
		GreenSun7,

		//---
		BrownDoor1,
		BrownDoor2,

		BrownKey1,
		BrownKey2,
		BrownKey3,
		
		BrownMoon1,
		BrownMoon2,
		BrownMoon3,
		BrownMoon4,
		
		BrownSun1,
		BrownSun2,
		BrownSun3,
		BrownSun4,
		BrownSun5,
		BrownSun6,

		//---
		Nightmare1,
		Nightmare2,
		Nightmare3,
		Nightmare4,
		Nightmare5,
		Nightmare6,
		Nightmare7,
		Nightmare8,
		Nightmare9,
		Nightmare10
	}
}
