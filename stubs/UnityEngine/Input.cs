// Stand-in for the Unity engine (UnityEngine): Input and KeyCode, fed by the host between frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return = 13, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119,
		KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, F1 = 282, F2 = 283,
		Mouse0 = 323
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>(), _down = new HashSet<KeyCode>(), _up = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; private set; }

		public static void SetMousePosition(Vector3 position) => mousePosition = position;
		public static void SetMouseButton(int button, bool pressed) => SetKey(KeyCode.Mouse0 + button, pressed);
		/// <summary>
		/// State changes only through these setters, called by the host between frames, unlike
		/// Unity, which reads the devices itself; a press raises the down flag only when the key
		/// was not already held.
		/// </summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && _held.Add(key)) _down.Add(key);
			if (!pressed && _held.Remove(key)) _up.Add(key);
		}

		public static bool GetMouseButtonDown(int button) => _down.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => _up.Contains(KeyCode.Mouse0 + button);
		public static bool GetKey(KeyCode key) => _held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => _down.Contains(key);

		internal static void EndFrame() { _down.Clear(); _up.Clear(); }
		internal static void Reset() { EndFrame(); _held.Clear(); mousePosition = Vector3.zero; }
	}
}
