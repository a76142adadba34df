using UnityEngine;

namespace Game
{
	/// <summary>
	/// Plays the guided tutorial; GameManager adds it in tutorial mode.
	/// </summary>
	class TutorialManager : MonoBehaviour
	{
	}
}
