/*
 * Names game elements in a single enum, with None as the zero default value.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using Common.Menu;
using Common.Sound;

namespace Common.Tutoral
{
	public enum GameElement
	{
		None,
		DiscardPile,
		DiscardPileClick,
		Labyrinth,
		Prophecy,
		NightmareComponents,
		UnlockChoiceDoor,
		DiscardBackArrow
	}
}
