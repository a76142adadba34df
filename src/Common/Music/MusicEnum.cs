/*
 * Lists music identifiers, with None as the zero default value.
 */
namespace Common.Music
{
	public enum MusicEnum
	{
		None,
		MainMenu,
		Game
	}
}
