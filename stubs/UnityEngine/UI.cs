// Stand-in for Unity's UI package (UnityEngine.UI, UnityEngine.EventSystems): widgets that hold their state,
// a Slider that clamps to its range and fires onValueChanged, a Button whose onClick can be invoked.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Imitates Unity UI widgets that only hold state: nothing renders or takes pointer input, so a
	/// Button's onClick runs only when code invokes it, while Slider, Toggle and Dropdown fire
	/// onValueChanged only when a set value really changes.
	/// </summary>
	public class UIBehaviour : MonoBehaviour
	{
	}

	public class EventSystem : UIBehaviour
	{
		public GameObject currentSelectedGameObject { get; private set; }
		public GameObject firstSelectedGameObject;

		// The first enabled EventSystem of the scene.
		public static EventSystem current
		{
			get { return (EventSystem)Object.FindObjectOfType(typeof(EventSystem)); }
			// Assigning current is ignored here; in Unity it sets the current EventSystem.
			set { }
		}

		public void SetSelectedGameObject(GameObject selected)
		{
			currentSelectedGameObject = selected;
		}
	}
}

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public Material material;

		public RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}
	}

	public class MaskableGraphic : Graphic
	{
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
		public TextAnchor alignment;
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
		public bool preserveAspect;
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
	}

	public class Selectable : EventSystems.UIBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float>
		{
		}

		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue;
		public float maxValue = 1f;
		public bool wholeNumbers;
		float current;

		public float value
		{
			get { return current; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (wholeNumbers)
					v = Mathf.Round(v);
				if (v == current)
					return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		public ToggleEvent onValueChanged = new ToggleEvent();
		bool state;

		public bool isOn
		{
			get { return state; }
			set
			{
				if (state == value)
					return;
				state = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public string text;
			public Sprite image;

			public OptionData()
			{
			}

			public OptionData(string text)
			{
				this.text = text;
			}
		}

		public class DropdownEvent : UnityEvent<int>
		{
		}

		public List<OptionData> options = new List<OptionData>();
		public DropdownEvent onValueChanged = new DropdownEvent();
		public Text captionText;
		int current;

		public int value
		{
			get { return current; }
			set
			{
				int v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
				if (v == current)
					return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}

		public void ClearOptions()
		{
			options.Clear();
			current = 0;
		}

		public void RefreshShownValue()
		{
			if (captionText != null && current < options.Count)
				captionText.text = options[current].text;
		}
	}

}
