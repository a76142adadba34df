/*
 * Declares an enum of four arrow directions plus a trailing None value.
 */
using UnityEngine;
using UnityEngine.UI;
using Common.Sound;
using Game.GameCommon;
using Common.Menu;
using Common.MultiResolution;

namespace Common.Menu 
{
	public enum ArrowDirection
	{
		Top,
		Bottom,
		Left,
		Right,
		None
	}
}
