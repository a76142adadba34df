/*
 * Keeps a static registry of glow highlights spawned around UI elements, mapping each glower
 * object to the element it marks as clickable. Spawn either creates one glower through
 * CreateGlower or, for a whole hand, one per occupied slot. CreateGlower picks a prefab by shape,
 * places it behind or around the element, tags the element with a ClickableGlow and records the
 * pair. ClearGlowers destroys every registered glower and undoes the card changes, while Reset
 * only forgets the pairs without destroying anything.
 */
using System.Collections.Generic;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	public static class Glower
	{
		/// <summary>
		/// Key is the spawned glower and value is the element that received the ClickableGlow; keys
		/// are always freshly instantiated, so Add never meets a duplicate.
		/// </summary>
		static Dictionary<GameObject, GameObject> m_Glowers = new Dictionary<GameObject, GameObject>();
		
		public static void Reset() 
		{ 
			m_Glowers.Clear();
		}

		public static GameObject Spawn(Transform related, GlowerType glowType, ClickableGlowType clickType = ClickableGlowType.None)
		{
			// A hand yields several glowers, so no single glower can be returned.
			if (glowType == GlowerType.Hand)
			{
				SpawnGlowingHand(related, clickType);
				return null;
			}
			else
				return CreateGlower(related, glowType, clickType);
		}
		
		public static void ClearGlowers()
		{
			foreach(KeyValuePair<GameObject, GameObject> pair in m_Glowers)
			{
				// Targets with a CanvasGroup, as Card and CardSlot targets have, get raycast
				// blocking turned off and dragging turned back on, reversing what CreateGlower
				// set.
				if(pair.Value.GetComponent<CanvasGroup>() != null)
				{
					pair.Value.GetComponent<CanvasGroup>().blocksRaycasts = false;
					pair.Value.GetComponent<HandDraggable>().enabled = true;
				}

				// Kill the ClickableGlow before to prevent checking IsSomethingGlowing while being destroyed
				Object.DestroyImmediate(pair.Value.GetComponent<ClickableGlow>());

				// kill the glower
				Object.DestroyImmediate(pair.Key);
			}
			
			// Clearing after the loop rather than inside it keeps the dictionary from changing
			// during enumeration.
			m_Glowers.Clear();
		}
		
		public static bool IsSomethingGlowing()
		{
			return m_Glowers.Count > 0;
		}
		
		private static void SpawnGlowingHand(Transform related, ClickableGlowType clickType)
		{
			// Glow the whole hand
			List<Transform> backup = new List<Transform>();
			// Only the child count of this copy is used; slots are then read from the last child
			// back, so i = 0 takes the last slot.
			foreach(Transform t in related)
				backup.Add(t);

			// Doing glow in reverse to respects the order of drop 
			for(int i=0; i < backup.Count; ++i)
			{
				Transform t = related.GetChild(related.childCount - 1 - i);
				// Empty slots are skipped; an occupied slot gets a CardSlot glower aimed at its
				// first child.
				if(t.childCount > 0)
					Spawn(t, GlowerType.CardSlot, clickType);
			}
		}

		private static GameObject InstantiateForShape(GlowerType glowType)
		{
			switch (glowType)
			{
				case GlowerType.Door:
					return Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("DoorShapedGlower"));
				
				case GlowerType.Discard:
				case GlowerType.Limbo:
				case GlowerType.NightmareButton:
					return Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("RoundGlower"));

				default:
					return Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("RectangleGlower"));
			}
		}

		private static GameObject CreateGlower(Transform related, GlowerType glowType, ClickableGlowType clickType)
		{
			GameObject newGlower= InstantiateForShape(glowType);
			newGlower.name = string.Format("{0}Glower", related.name);
			Transform glowerTransform = newGlower.transform;
			// The glower starts invisible, and the Glowable pulse sets the alpha from its first
			// Update on.
			newGlower.GetComponent<CanvasRenderer>().SetAlpha(0);
			RectTransform glowerRect = newGlower.GetComponent<RectTransform>();
			GameObject newParent = null;
			
			glowerRect.anchorMin = new Vector2(0.5f, 0.5f);
			glowerRect.anchorMax = new Vector2(0.5f, 0.5f);

			// By default the glower becomes the first sibling of the target, so the UI draws it
			// underneath, with the same size and local position.
			glowerTransform.SetParent(related.parent);
			glowerTransform.SetSiblingIndex(0);
			glowerRect.sizeDelta = related.GetComponent<RectTransform>().rect.size;
			glowerTransform.localPosition = related.localPosition;

			switch (glowType)
			{
				case GlowerType.Card:
					newParent = related.gameObject;
					newParent.GetComponent<CanvasGroup>().blocksRaycasts = true;
					newParent.GetComponent<HandDraggable>().enabled = false;
					break;
				case GlowerType.CardSlot:
					newParent = related.GetChild(0).gameObject;
					newParent.GetComponent<CanvasGroup>().blocksRaycasts = true;
					newParent.GetComponent<HandDraggable>().enabled = false;
					break;
				case GlowerType.Labyrinth:
					// Labyrinth and AllDoors glowers stretch over their parent with zero offsets
					// instead of keeping the copied size.
					glowerRect.anchorMin = new Vector2(0f, 0f);
					glowerRect.anchorMax = new Vector2(1f, 1f);
					glowerRect.offsetMin = new Vector2(0f, 0f);
					glowerRect.offsetMax = new Vector2(0f, 0f);
					newParent = related.gameObject;
					newParent.GetComponent<Image>().raycastTarget = true;
					break;
				case GlowerType.AllDoors:
					glowerTransform.SetParent(related);
					glowerTransform.SetSiblingIndex(0);
					glowerRect.anchorMin = new Vector2(0f, 0f);
					glowerRect.anchorMax = new Vector2(1f, 1f);
					glowerRect.offsetMin = new Vector2(0f, 0f);
					glowerRect.offsetMax = new Vector2(0f, 0f);
					newParent = related.gameObject;
					break;
				case GlowerType.Limbo:
					// Limbo and Discard glowers sit under the grandparent at sibling index 2, are
					// shifted by a fixed world offset, and do not catch raycasts, so clicks reach
					// the target.
					glowerTransform.SetParent(related.parent.parent);
					glowerTransform.SetSiblingIndex(2);
					newGlower.GetComponent<Image>().preserveAspect = true;
					newGlower.GetComponent<Image>().raycastTarget = false;
					glowerTransform.position += new Vector3(2.0f, -10.0f, 0.0f);
					newParent = related.gameObject;
					break;
				case GlowerType.Discard:
					glowerTransform.SetParent(related.parent.parent);
					glowerTransform.SetSiblingIndex(2);
					newGlower.GetComponent<Image>().preserveAspect = true;
					newGlower.GetComponent<Image>().raycastTarget = false;
					glowerTransform.position += new Vector3(-4.0f, 22.0f, 0.0f);
					newParent = related.gameObject;
					break;
				case GlowerType.NightmareButton:
					glowerTransform.SetParent(related);
					newGlower.GetComponent<Image>().preserveAspect = true;
					newGlower.GetComponent<Image>().raycastTarget = false;
					newParent = related.gameObject;
					break;
				case GlowerType.NightmareCounter:
					glowerTransform.SetParent(related);
					newGlower.GetComponent<Image>().preserveAspect = true;
					newGlower.GetComponent<Image>().raycastTarget = false;
					// The counter glow is a square whose side is the target's width.
					glowerRect.sizeDelta = new Vector2(related.GetComponent<RectTransform>().rect.width, related.GetComponent<RectTransform>().rect.width);
					glowerTransform.localPosition = new Vector3(-glowerRect.rect.width/2 + 10, -20, 0);
					newParent = related.gameObject;
					break;
				case GlowerType.Deck:
					glowerTransform.SetSiblingIndex(2);
					newParent = related.gameObject;
					newParent.GetComponent<Image>().raycastTarget = true;
					break;
				default:
					newParent = related.gameObject;
					newParent.GetComponent<Image>().raycastTarget = true;
					break;
			}

			glowerTransform.rotation = related.rotation;
            newParent.AddComponent<ClickableGlow>().ClickType = clickType;
			// This call must follow the parenting above, because the Deck size reads the UnderDeck
			// sibling through the glower's parent.
			newGlower.GetComponent<Glowable>().SetGlowerType(glowType);
			m_Glowers.Add(newGlower, newParent);

			return newGlower;
		}
	}
}
