/*
 * Declares board enums for drop zones, nightmare buttons, glow targets and clickable glows, each
 * carrying a None or Unknown fallback value.
 */
using UnityEngine;

using Game.GameCommon;
using Common.Menu;
using Common.Tutoral;
using Logic;
using Common.MultiResolution;

namespace Game
{
	public enum DropZoneType
	{
		None,
		HandSlot,
		Labyrinth,
		Discard,
		Prophecy
	}

	public enum NightmareButtonEnum
	{
		/// <summary>
		/// Hand is zero here, so a default-initialised value is Hand, not None.
		/// </summary>
		Hand,
		Deck,
		Door,
		Key,
		None
	}

	public enum GlowerType
	{
		Card,
		Hand,
		CardSlot,
		Deck,
		Door,
		AllDoors,
		Discard,
		Labyrinth,
		Limbo,
		NightmareButton,
		NightmareCounter,
		Unknown
	}

	public enum ClickableGlowType
	{
		Key,
		Door,
		Hand,
		Deck,
		Prophecy,
		None
	}
}
