using UnityEngine;
using UnityEngine.EventSystems;
using Game.GameCommon;

namespace Game
{
	/// <summary>
	/// One of the four ways to resolve a nightmare. A click selects it, unselects the other
	/// choices beside it, and raises the matching select event that NightmareHandler hears.
	/// NightmareHandler disables the choices that are not available.
	/// </summary>
	public class NightmareButton : MonoBehaviour, IPointerClickHandler
	{
		[SerializeField]
		public NightmareButtonEnum buttonType = NightmareButtonEnum.None;

		public bool IsSelected { get; private set; }

		public void OnPointerClick(PointerEventData eventData)
		{
			// A disabled choice and an already selected one ignore the click.
			if (!isActiveAndEnabled || IsSelected)
				return;

			foreach (Transform sibling in transform.parent)
			{
				NightmareButton button = sibling.GetComponent<NightmareButton>();
				if (button != null)
					button.IsSelected = false;
			}
			IsSelected = true;

			switch (buttonType)
			{
				case NightmareButtonEnum.Hand:
					GameEventManager.DispatchSelectHand();
					break;
				case NightmareButtonEnum.Deck:
					GameEventManager.DispatchSelectDeck();
					break;
				case NightmareButtonEnum.Door:
					GameEventManager.DispatchSelectDoor();
					break;
				case NightmareButtonEnum.Key:
					GameEventManager.DispatchSelectKey();
					break;
			}
		}
	}
}
