/*
 * Tracks one InControl player action along with the single keyboard key or mouse button, and the
 * single controller control, that the player has assigned to it. isDown reports the action as
 * pressed when its value passes 0.9 or when any secondary input type reports pressed through
 * InputActions. The localized names build "controls_key_" lookup keys from those assigned
 * controls. setBindings removes the previously recorded source of the same device family before
 * adding the new one, and beginRebinding hands that recorded source to InControl so that a newly
 * captured control replaces it.
 */
using UnityEngine;
using InControl;

public class GameBinding {
	// Objects
	private PlayerAction _action;
	private InputActions _input;
	/// <summary>
	/// Other input types whose pressed state also counts as this action being down; may be an empty
	/// array.
	/// </summary>
	private INPUT_TYPE[] _secondary;

	// Misc
	private BindingSource _rebindKeyboardSource;
	/// <summary>
	/// Last controller source recorded by setBindings; null until then, so the first rebind removes
	/// nothing.
	/// </summary>
	private BindingSource _rebindControllerSource;
	/// <summary>
	/// When true, InputActions gives this binding the rebound action's old control whenever a new
	/// binding collides with it.
	/// </summary>
	private bool _blockRebind;
	private bool _allowBlockRebindSwap;
	private bool _allowControllerRebind;

    /// <summary>
    /// These start at None and change only through setBindings, not through bindings added to the
    /// action directly. Key and mouse exclusively share _rebindKeyboardSource, so setting one with
    /// pAdd clears the other.
    /// </summary>
    private Key _primaryKey;
	private Mouse _primaryMouse;
	private InputControlType _primaryController;

	public GameBinding(PlayerAction pAction, bool pAllowControllerRebind, bool pBlockRebind, InputActions pPlayerInputActions, params INPUT_TYPE[] pSecondary) {
		_action = pAction;
		_input = pPlayerInputActions;
		_allowControllerRebind = pAllowControllerRebind;
		_secondary = pSecondary;
		_rebindKeyboardSource = null;
		_rebindControllerSource = null;
		_blockRebind = pBlockRebind;

		_primaryKey = Key.None;
		_primaryMouse = Mouse.None;
		_primaryController = InputControlType.None;
	}

	/// <summary>
	/// After this, isDown and the binding methods dereference null fields and can't be used.
	/// </summary>
	public void dispose() {
		_action = null;
		_input = null;
		_secondary = null;
	}

	public bool allowControllerRebind {
		get { return _allowControllerRebind; }
	}

	public bool blockRebind {
		get { return _blockRebind; }
	}            

	public Key defaultKey {
        get { return _primaryKey; }
	}

	public Mouse defaultMouse {
		get { return _primaryMouse; }
	}

	public InputControlType defaultController {
		get { return _primaryController; }
	}            

	/// <summary>
	/// A value of 0.95 counts as down, while 0.5 (a half-tilted stick) falls through to the
	/// secondary checks.
	/// </summary>
	public bool isDown {
		get {
			if (_action.Value > 0.9f) {
				return true;
			}

			for (int i = 0, il = _secondary.Length; i < il; i++) {
				if (_input.getInputStatus (_secondary[i])) {
					return true;
				}
			}

			return false;
		}
	}

	/// <summary>
	/// Only a last input from a device selects the controller name; any other source type uses the
	/// keyboard name. Passing false keeps locked controller bindings named.
	/// </summary>
	public string localizedName {
		get {
			if (_input.LastInputType != BindingSourceType.DeviceBindingSource) {
				return localizedKeyboardName;
			}

			return localizedControllerName (false);
		}
	}

	/// <summary>
	/// A key takes precedence over a mouse button, and both None gives "controls_key_NONE". For
	/// example, Key.Space looks up "controls_key_Space".
	/// </summary>
	public string localizedKeyboardName {
		get {
			string bind = "controls_key_NONE";

			if (_primaryKey != Key.None) {
				bind = "controls_key_"+_primaryKey.ToString ();
			} else if (_primaryMouse != Mouse.None) {
				bind = "controls_key_"+_primaryMouse.ToString ();
			}

			return SoltaRa.instance.localization.getLocalizationString (bind);
		}
	}

	public string localizedControllerName(bool pHideLocked) {
		// An empty string lets menus hide controller bindings that can't be rebound.
		if (!_allowControllerRebind && pHideLocked) {
			return string.Empty;
		}

		string bind = "controls_key_NONE";

		if (_primaryController != InputControlType.None) {
			bind = "controls_key_"+_primaryController.ToString ();
		}

		return SoltaRa.instance.localization.getLocalizationString (bind);
	}

	public PlayerAction action {
		get { return _action; }
	}

	/* 
	 * BIND ACTIONS
	 */
	public void beginRebinding(bool pController) {
		// Listen options are set first so that listening captures only the chosen device family.
		// The captured binding then reaches the OnBindingFound handler in InputActions.
		if (pController) {
			_input.setRemapOptionsController ();
			_action.ListenForBindingReplacing (_rebindControllerSource);
		} else {
			_input.setRemapOptionsKeyboard ();
			_action.ListenForBindingReplacing (_rebindKeyboardSource);
		}
	}

	/// <summary>
	/// With pAdd true, this returns early on an unchanged control, removes the old source of the
	/// same family, records the new one, and adds it to the action. With pAdd false, it only
	/// records the source. For example, with Key.A primary, passing Key.D removes the recorded
	/// keyboard source, clears the mouse, stores D and adds D.
	/// </summary>
	public void setBindings(BindingSource pSource, bool pAdd = true) {
		switch (pSource.BindingSourceType) {
		case BindingSourceType.KeyBindingSource:
			// Only the first key of a combination is kept.
			Key keyBind = (pSource as KeyBindingSource).Control.Get (0);

			if (pAdd) {
				if (keyBind == _primaryKey) {
					return;
				}

				_removeOldBinding (false);
				_primaryMouse = Mouse.None;
			}

			_rebindKeyboardSource = pSource;
			_primaryKey = keyBind;
			break;
		case BindingSourceType.MouseBindingSource:
			Mouse mouseBind = (pSource as MouseBindingSource).Control;

			if (pAdd) {
				if (mouseBind == _primaryMouse) {
					return;
				}

				_removeOldBinding (false);
				_primaryKey = Key.None;
			}

			_rebindKeyboardSource = pSource;
			_primaryMouse = mouseBind;
			break;
		case BindingSourceType.DeviceBindingSource:
			InputControlType controlBind = (pSource as DeviceBindingSource).Control;

			if (pAdd) {
				if (controlBind == _primaryController) {
					return;
				}   

				_removeOldBinding (true);
			}

			_rebindControllerSource = pSource;
			_primaryController = controlBind;                    
			break;
		}                   

		if (pAdd) {
			_action.AddDefaultBinding (pSource);
		}
	}

	/// <summary>
	/// Fields set to None never collide, so callers pass None for the families they aren't
	/// checking. For example, with W primary, (W, None, None) returns true.
	/// </summary>
	public bool doesCollide(Key pKey, Mouse pMouse, InputControlType pController) {
		return (_primaryKey != Key.None && pKey == _primaryKey) ||
		(_primaryMouse != Mouse.None && pMouse == _primaryMouse) ||
		(_primaryController != InputControlType.None && pController == _primaryController);
	}

	/// <summary>
	/// Only sources recorded through setBindings are removed; bindings added directly to the action
	/// stay.
	/// </summary>
	private void _removeOldBinding(bool pController) {
		if (pController) {
			if (_rebindControllerSource != null) {
				_action.RemoveBinding (_rebindControllerSource);
				_rebindControllerSource = null;
			}
		} else {
			if (_rebindKeyboardSource != null) {
				_action.RemoveBinding (_rebindKeyboardSource);
				_rebindKeyboardSource = null;
			}
		}
	}

	public void setBindings(Key pKey, bool pAdd = true) {
		setBindings (new KeyBindingSource (new Key[] { pKey }), pAdd);
	}

	public void setBindings(Mouse pMouse, bool pAdd = true) {
		setBindings (new MouseBindingSource (pMouse), pAdd);
	}

	public void setBindings(InputControlType pType, bool pAdd = true) {
		setBindings (new DeviceBindingSource (pType), pAdd);
	}            

	/// <summary>
	/// Returns a snapshot of the three current primary controls.
	/// </summary>
	public InputData getInputData() {
		return new InputData (_primaryKey, _primaryMouse, _primaryController);
	}
}
