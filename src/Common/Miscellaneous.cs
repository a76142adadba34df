/*
 * Declares language and screen orientation enums; LanguagePref puts NotSet at -1 so English starts
 * at zero.
 */
using UnityEngine;

using Common.Sound;
using Common.Menu;

namespace Common
{
	public enum LanguagePref
	{
		NotSet = -1,
		English,
		French,
		Spanish,
		Italian,
		German
	}

	public enum Orientation
	{
		Portrait,
		Landscape,
		Unknown
	}
}
