// Stand-in for the Unity engine (not Unity itself): the UI components the game calls. They keep
// their values and call their listeners; nothing is drawn or laid out.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		public Material material { get; set; }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
		public bool preserveAspect { get; set; }
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}

	/// <summary>
	/// Setting isOn to another value calls the onValueChanged listeners, as in Unity.
	/// </summary>
	public class Toggle : Selectable
	{
		bool m_isOn;

		public class ToggleEvent : UnityEvent<bool>
		{
		}

		public ToggleEvent onValueChanged { get; } = new ToggleEvent();

		public bool isOn
		{
			get { return m_isOn; }
			set
			{
				if (m_isOn == value)
					return;
				m_isOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Slider : Selectable
	{
		float m_value;

		public class SliderEvent : UnityEvent<float>
		{
		}

		public SliderEvent onValueChanged { get; } = new SliderEvent();

		/// <summary>
		/// Any number is stored here, unlike Unity, which clamps value between minValue and
		/// maxValue.
		/// </summary>
		public float value
		{
			get { return m_value; }
			set
			{
				if (m_value == value)
					return;
				m_value = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Dropdown : Selectable
	{
		int m_value;

		public class OptionData
		{
			public OptionData(string text)
			{
				this.text = text;
			}

			public string text { get; set; }
		}

		public class DropdownEvent : UnityEvent<int>
		{
		}

		/// <summary>
		/// Never assigned, so always null here and the caption never changes, unlike Unity, where
		/// it can be set.
		/// </summary>
		public Text captionText { get; }

		public List<OptionData> options { get; } = new List<OptionData>();

		public DropdownEvent onValueChanged { get; } = new DropdownEvent();

		public int value
		{
			get { return m_value; }
			set
			{
				// Any number is stored here, unlike Unity, which clamps value to the range of the
				// options.
				if (m_value == value)
					return;
				m_value = value;
				if (captionText != null && value >= 0 && value < options.Count)
					captionText.text = options[value].text;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class ScrollRect : MonoBehaviour
	{
		public float horizontalNormalizedPosition { get; set; }
		public float verticalNormalizedPosition { get; set; }
	}

	public class LayoutElement : MonoBehaviour
	{
		public bool ignoreLayout { get; set; }
		public float minWidth { get; set; } = -1f;
		public float preferredWidth { get; set; } = -1f;
		public float preferredHeight { get; set; } = -1f;
	}

	public abstract class LayoutGroup : MonoBehaviour
	{
		public RectOffset padding { get; set; } = new RectOffset();
		public TextAnchor childAlignment { get; set; }
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
	}

	public class GridLayoutGroup : LayoutGroup
	{
		public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
		public Vector2 spacing { get; set; }
	}

	public class CanvasScaler : MonoBehaviour
	{
		public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
	}
}
