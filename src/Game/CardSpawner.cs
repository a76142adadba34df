/*
 * Builds a card object from the prefab named by the card's color and type, names it after the
 * CardId, and parents it at the local origin. It sizes the card to the large card size and
 * attaches a CardIdentity that stores the CardId.
 */
using UnityEngine;
using ResourceManagement;
using Game.GameCommon;
using Common.MultiResolution;

namespace Game
{
    public static class CardSpawner
    {
        public static Transform Spawn(CardId cardId, Transform parent)
        {
            string color = CardHelper.GetColor(cardId).ToString();
            string type = CardHelper.GetType(cardId).ToString();
            GameObject newCard = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName(color + type));
            newCard.name = cardId.ToString();
            newCard.transform.SetParent(parent);
            newCard.transform.localPosition = new Vector2(0, 0);
            // The card copies its parent's local scale.
            newCard.transform.localScale = newCard.transform.parent.localScale;
            newCard.GetComponent<RectTransform>().sizeDelta = MultiResolutionConstants.LargeCardSize;
            // The LayoutElement's preferred size matches sizeDelta, so layout groups keep the card
            // at its large size.
            newCard.GetComponent<UnityEngine.UI.LayoutElement>().preferredWidth = MultiResolutionConstants.LargeCardSize.x;
            newCard.GetComponent<UnityEngine.UI.LayoutElement>().preferredHeight = MultiResolutionConstants.LargeCardSize.y;            

            CardIdentity identity = newCard.AddComponent<CardIdentity>();
            identity.Identity = cardId;

            HandDraggable script = newCard.GetComponent<HandDraggable>();
            // Cards with HandDraggable let raycasts pass through their CanvasGroup. These prefabs
            // must have a CanvasGroup component.
            if (script != null)
                newCard.GetComponent<CanvasGroup>().blocksRaycasts = false;

            return newCard.transform;
        }
    }
}
