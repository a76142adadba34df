using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	/// <summary>
	/// Sits on the labyrinth's "Mask" object and gives the labyrinth's cards the mask material, so
	/// only what lies inside the mask is drawn.
	/// </summary>
	public class MaskWrapper : MonoBehaviour
	{
		[SerializeField]
		private Material m_maskMaterial;

		/// <summary>
		/// Masks every graphic of the objects beside the mask, the labyrinth and its cards.
		/// </summary>
		public void ApplyMaskToChildren()
		{
			foreach (Transform sibling in transform.parent)
			{
				if (sibling == transform)
					continue;
				foreach (Graphic graphic in sibling.GetComponentsInChildren<Graphic>(true))
				{
					ApplyMaskToComponent(graphic);
				}
			}
		}

		public void ApplyMaskToComponent(Graphic graphic)
		{
			graphic.material = m_maskMaterial;
		}
	}
}
