// Stand-in for InControl: player actions bound to keys and mouse buttons, read from UnityEngine.Input; no game controller is attached here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
	public enum Key
	{
		/// <summary>
		/// The values here are Unity KeyCodes, so casting a Key to KeyCode reads that key directly;
		/// InControl numbers its own Key enum apart from KeyCode and maps each key to the KeyCodes
		/// it covers.
		/// </summary>
		None = 0,
		A = KeyCode.A, D = KeyCode.D, S = KeyCode.S, W = KeyCode.W,
		LeftArrow = KeyCode.LeftArrow, RightArrow = KeyCode.RightArrow, UpArrow = KeyCode.UpArrow, DownArrow = KeyCode.DownArrow,
		Escape = KeyCode.Escape, Return = KeyCode.Return, Space = KeyCode.Space, PadEnter = KeyCode.KeypadEnter, F1 = KeyCode.F1, F2 = KeyCode.F2
	}

	// Buttons in UnityEngine.Input order, after None.
	public enum Mouse { None, LeftButton, RightButton, MiddleButton }

	public enum InputControlType { None, LeftStickUp, LeftStickDown, LeftStickLeft, LeftStickRight, DPadUp, DPadDown, DPadLeft, DPadRight, Action2 }

	public class InputDevice { }

	public class BindingListenOptions
	{
		public bool IncludeControllers = true;
		public bool IncludeNonStandardControls = true;
		public bool IncludeKeys = true;
		public bool IncludeMouseButtons;
		public bool IncludeModifiersAsFirstClassKeys;
		// Returning false leaves the found binding out of the action.
		public Func<PlayerAction, BindingSource, bool> OnBindingFound;
	}

	public abstract class BindingSource : InputControlSource, IEquatable<BindingSource>
	{
		public abstract BindingSourceType BindingSourceType { get; }
		public abstract float GetValue(InputDevice inputDevice);
		public bool GetState(InputDevice inputDevice) { return GetValue(inputDevice) > 0f; }
		public abstract bool Equals(BindingSource other);
		public override bool Equals(object other) { return Equals(other as BindingSource); }
		public override int GetHashCode() { return BindingSourceType.GetHashCode(); }
		public static bool operator ==(BindingSource a, BindingSource b) { return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b)); }
		public static bool operator !=(BindingSource a, BindingSource b) { return !(a == b); }
	}

	public struct KeyCombo
	{
		private readonly Key[] _keys;
		public KeyCombo(params Key[] keys) { _keys = keys; }
		public int IncludeCount { get { return _keys == null ? 0 : _keys.Length; } }
		public Key Get(int index) { return _keys[index]; }
	}

	public class KeyBindingSource : BindingSource
	{
		public KeyCombo Control { get; private set; }
		public KeyBindingSource(params Key[] keys) { Control = new KeyCombo(keys); }
		public override BindingSourceType BindingSourceType { get { return BindingSourceType.KeyBindingSource; } }

		// Pressed while every key of the combination is held.
		public override float GetValue(InputDevice inputDevice)
		{
			if (Control.IncludeCount == 0) return 0f;
			for (int i = 0; i < Control.IncludeCount; i++)
			{
				if (!Input.GetKey((KeyCode)Control.Get(i))) return 0f;
			}
			return 1f;
		}

		public override bool Equals(BindingSource other)
		{
			KeyBindingSource vOther = other as KeyBindingSource;
			if (vOther == null || vOther.Control.IncludeCount != Control.IncludeCount) return false;
			for (int i = 0; i < Control.IncludeCount; i++)
			{
				if (vOther.Control.Get(i) != Control.Get(i)) return false;
			}
			return true;
		}
	}

	public class MouseBindingSource : BindingSource
	{
		public Mouse Control { get; private set; }
		public MouseBindingSource(Mouse mouseControl) { Control = mouseControl; }
		public override BindingSourceType BindingSourceType { get { return BindingSourceType.MouseBindingSource; } }
		public override float GetValue(InputDevice inputDevice) { return Control != Mouse.None && Input.GetKey(KeyCode.Mouse0 + (int)Control - 1) ? 1f : 0f; }
		public override bool Equals(BindingSource other) { MouseBindingSource vOther = other as MouseBindingSource; return vOther != null && vOther.Control == Control; }
	}

	public class DeviceBindingSource : BindingSource
	{
		public InputControlType Control { get; private set; }
		public DeviceBindingSource(InputControlType control) { Control = control; }
		public override BindingSourceType BindingSourceType { get { return BindingSourceType.DeviceBindingSource; } }
		// No controller is attached, so device controls never move.
		public override float GetValue(InputDevice inputDevice) { return 0f; }
		public override bool Equals(BindingSource other) { DeviceBindingSource vOther = other as DeviceBindingSource; return vOther != null && vOther.Control == Control; }
	}

	public class KeyBindingSourceListener : BindingSourceListener
	{
		public void Reset() { }

		public BindingSource Listen(BindingListenOptions listenOptions, InputDevice device)
		{
			// Any listed key pressed down this frame becomes a one-key binding at once, so a
			// combination of keys is never built; InControl's key listener collects the keys held
			// and returns them as one combination only once they are released.
			if (!listenOptions.IncludeKeys) return null;
			foreach (Key vKey in Enum.GetValues(typeof(Key)))
			{
				if (vKey != Key.None && Input.GetKeyDown((KeyCode)vKey)) return new KeyBindingSource(vKey);
			}
			return null;
		}
	}

	public class MouseBindingSourceListener : BindingSourceListener
	{
		public void Reset() { }

		public BindingSource Listen(BindingListenOptions listenOptions, InputDevice device)
		{
			if (!listenOptions.IncludeMouseButtons) return null;
			foreach (Mouse vMouse in Enum.GetValues(typeof(Mouse)))
			{
				if (vMouse != Mouse.None && Input.GetMouseButtonDown((int)vMouse - 1)) return new MouseBindingSource(vMouse);
			}
			return null;
		}
	}

	public class PlayerAction
	{
		private readonly List<BindingSource> _bindings = new List<BindingSource>();
		private bool _listening;
		private BindingSource _replacing;

		public string Name { get; private set; }
		public PlayerActionSet Owner { get; private set; }
		public bool IsListeningForBinding { get { return _listening; } }

		public PlayerAction(string name, PlayerActionSet owner)
		{
			Name = name;
			Owner = owner;
			owner.Actions.Add(this);
		}

		public void AddDefaultBinding(params Key[] keys) { AddDefaultBinding(new KeyBindingSource(keys)); }

		public void AddDefaultBinding(InputControlType control) { AddDefaultBinding(new DeviceBindingSource(control)); }

		public void AddDefaultBinding(BindingSource binding)
		{
			if (!_bindings.Contains(binding)) _bindings.Add(binding);
		}

		public void RemoveBinding(BindingSource binding) { _bindings.Remove(binding); }

		// The strongest of the bound inputs, read from the input state at the time of the call.
		public float Value
		{
			get
			{
				float vValue = 0f;
				foreach (BindingSource vBinding in _bindings) vValue = Math.Max(vValue, vBinding.GetValue(null));
				return vValue;
			}
		}

		internal BindingSource activeBinding
		{
			get { return _bindings.Find(b => b.GetState(null)); }
		}

		public void ListenForBindingReplacing(BindingSource binding)
		{
			_replacing = binding;
			_listening = true;
		}

		public void StopListeningForBinding() { _listening = false; }

		// The found binding replaces the one being replaced (or is added) unless OnBindingFound says no.
		internal void FoundBinding(BindingSource binding)
		{
			Func<PlayerAction, BindingSource, bool> vFound = Owner.ListenOptions.OnBindingFound;
			if (vFound != null && !vFound(this, binding)) return;
			_listening = false;
			int vIndex = _replacing == null ? -1 : _bindings.IndexOf(_replacing);
			if (vIndex >= 0) _bindings[vIndex] = binding; else AddDefaultBinding(binding);
		}
	}

	public class PlayerTwoAxisAction
	{
		private readonly PlayerAction _negativeX, _positiveX, _negativeY, _positiveY;

		public PlayerTwoAxisAction(PlayerAction negativeX, PlayerAction positiveX, PlayerAction negativeY, PlayerAction positiveY)
		{
			_negativeX = negativeX;
			_positiveX = positiveX;
			_negativeY = negativeY;
			_positiveY = positiveY;
		}

		/// <summary>
		/// X and Y are read live from the four actions with no dead zone applied, unlike InControl,
		/// whose two-axis action applies dead zones to its value.
		/// </summary>
		public float X { get { return _positiveX.Value - _negativeX.Value; } }
		public float Y { get { return _positiveY.Value - _negativeY.Value; } }
	}

	// Updated at the start of each engine frame (InControl's InputManager does this in Unity):
	// tracks the kind of the last input used and hands new keys or buttons to a listening action.
	public abstract class PlayerActionSet
	{
		/// <summary>
		/// Only keys and mouse buttons are listened for, so IncludeControllers,
		/// IncludeNonStandardControls and IncludeModifiersAsFirstClassKeys change nothing here,
		/// whereas InControl also listens on controllers and honours those options.
		/// </summary>
		private static readonly BindingSourceListener[] _listeners = { new KeyBindingSourceListener(), new MouseBindingSourceListener() };

		internal readonly List<PlayerAction> Actions = new List<PlayerAction>();
		public BindingListenOptions ListenOptions { get; set; }
		public BindingSourceType LastInputType { get; private set; }

		protected PlayerActionSet()
		{
			ListenOptions = new BindingListenOptions();
			EngineHost.frameStarted += _update;
		}

		protected PlayerAction CreatePlayerAction(string name) { return new PlayerAction(name, this); }

		protected PlayerTwoAxisAction CreateTwoAxisPlayerAction(PlayerAction negativeX, PlayerAction positiveX, PlayerAction negativeY, PlayerAction positiveY)
		{
			return new PlayerTwoAxisAction(negativeX, positiveX, negativeY, positiveY);
		}

		public void Destroy()
		{
			EngineHost.frameStarted -= _update;
			Actions.Clear();
		}

		private void _update()
		{
			foreach (PlayerAction vAction in Actions.ToArray())
			{
				BindingSource vActive = vAction.activeBinding;
				if (vActive != null) LastInputType = vActive.BindingSourceType;
				if (!vAction.IsListeningForBinding) continue;
				foreach (BindingSourceListener vListener in _listeners)
				{
					BindingSource vFound = vListener.Listen(ListenOptions, null);
					if (vFound != null) { vAction.FoundBinding(vFound); break; }
				}
			}
		}
	}
}
