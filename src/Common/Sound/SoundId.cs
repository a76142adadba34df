/*
 * Declares sound identifiers: SoundType separates click from release, and SoundId names each sound
 * effect, with None first in both enums.
 */
using UnityEngine;

namespace Common.Sound
{
	public enum SoundType
	{
		None,
		Click,
		Release
	}

	public enum SoundId
	{
		/// <summary>
		/// None is zero, so a default-initialised SoundId field holds None rather than a real
		/// sound.
		/// </summary>
		None,
		ButtonLow,
		ButtonHigh,
		ButtonMoveShow,
		OptionElement,
		CardDraw,
		CardPickUp,
		DeckShuffle,
		NightmareAppear,
		RulebookPageTurn,
		DoorUnlock,
		ProphecyBackground,
		NightmareKill,
		DoorDraw,
		KeyDiscard,
		PanelMove,
		LabyrinthMove,
		CardBurn,
		NightmareBackground,
		ButtonMoveHide,
		UIMenuButtonPull,
		UIMenuButtonPush,
		NightmareDying,
		DiscardWindowOpen,
		NightmareButton,
		Defeat,
		Victory,
		CardOnDeck,
		CardSlide,
		DoorLock	
	}
}
