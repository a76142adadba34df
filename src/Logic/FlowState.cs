
/*
 * Declares colour, location, dream and door enums plus the FlowState values, each ending in a None
 * or Unknown fallback where present.
 */
namespace Logic
{
	public enum Color
	{
		/// <summary>
		/// None comes last, so a default-initialised Color is Red.
		/// </summary>
		Red,
		Blue,
		Green,
		Brown,
		None
	}

	public enum LocationEnum 
	{
		Sun,
		Moon,
		Key,
		None
	}

	public enum DreamEnum 
	{
		Nightmare
	}

	public enum DoorEnum
	{
		Normal
	}

	public enum FlowState
	{
		BeginState,
		InitialState,
		ProphecyState,
		NightmareState,
		UnlockDoorState,
		FillHandState,
		DefeatState,
		VictoryState,
		UnknownState
	}
}
