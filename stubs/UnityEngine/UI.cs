// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): uGUI components kept as values.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public class RectTransform : Transform { }
}

namespace UnityEngine.Events
{
	// A call the prefab names: methodName is sent to the target's GameObject.
	[Serializable]
	public class PersistentCall
	{
		public Object target;
		public string methodName;
		public string argument;
	}

	[Serializable]
	public class UnityEvent
	{
		public List<PersistentCall> calls = new List<PersistentCall>();
		/// <summary>
		/// Each stored call is sent by name to the target's GameObject with its text argument;
		/// Unity calls the method on the target object itself and also runs listeners added at run
		/// time.
		/// </summary>
		public void Invoke()
		{
			foreach (PersistentCall c in calls)
				(c.target is Component k ? k.gameObject : c.target as GameObject)?.SendMessage(c.methodName, c.argument);
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour { }

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : Behaviour { }

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}

	public class InputField : Selectable
	{
		public string text = "";
	}

	public class ContentSizeFitter : Behaviour
	{
		public void SetLayoutVertical() { }
	}

	public class Canvas : Behaviour
	{
		public static void ForceUpdateCanvases() { }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		static EventSystem _current;
		public static EventSystem current { get => _current; set => _current = value; }
		void OnEnable() { if (_current == null) _current = this; }
		void OnDisable() { if (_current == this) _current = null; }
	}
}
