using UnityEngine;

namespace Game
{
	/// <summary>
	/// The digit sprites of the discard pile window, Numbers[n] showing n.
	/// </summary>
	public class NumbersSprites : MonoBehaviour
	{
		[SerializeField]
		public Sprite[] Numbers;
	}
}
