using UnityEngine;
using System.Collections.Generic;
using InControl;

/// <summary>
/// Polls the bound actions and the mouse each frame, tracks held and just-pressed state per
/// INPUT_TYPE and raises inputEvent on changes. A single pointer carries both real and faked mouse
/// input.
/// </summary>
public class WMInput
{
	//================================================================================
	// Constants
	//--------------------------------------------------------------------------------
	private const string _DEFAULT_POINTER="def";



	//================================================================================
	// Variables
	//--------------------------------------------------------------------------------
	private InputActions _playerInput;
	private WMPointer _pointer;
	private Vector3 _lastMousePosition;
	private WMPoint _joystick;					// Input value of the joystick/keyboard
	private INPUT_TYPE[] _keys;
	private Dictionary<INPUT_TYPE, bool> _inputsDown;	// Status of all the inputs
	/// <summary>
	/// True only on the update in which the input went down; cleared on the next update while it is
	/// still held.
	/// </summary>
	private Dictionary<INPUT_TYPE, bool> _inputsFresh;	// Status of all the inputs
	private bool _fakeMouse;
	private bool _enabled;



	//================================================================================
	// Properties
	//--------------------------------------------------------------------------------
	public WMPointer pointer
	{
		get { return _pointer; }
	}

	public bool fakeMouse
	{
		get { return _fakeMouse; }
	}



	//================================================================================
	// Delegates
	//--------------------------------------------------------------------------------
	public delegate void EventInputListener(INPUT_TYPE pInput, INPUT_PHASE pPhase, WMPointer pPointer);
	public event EventInputListener inputEvent=null;



	//================================================================================
	// Constructor
	//--------------------------------------------------------------------------------
	public WMInput()
	{
		// Initialize
		_inputsDown=new Dictionary<INPUT_TYPE, bool>();
		_inputsFresh=new Dictionary<INPUT_TYPE, bool>();
		_keys=WMUtils.getEnumList<INPUT_TYPE>();
		for (int i=0; i<_keys.Length; i++)
		{
			_inputsDown.Add(_keys[i], false);
			_inputsFresh.Add(_keys[i], false);
		}
		_lastMousePosition=new Vector3();
		_fakeMouse=false;
		_enabled=false;

		// Set up the joystick/keyboard
		_joystick=new WMPoint(0, 0, 0);

		// Create the default pointer
		_pointer=new WMPointer(_DEFAULT_POINTER, 0);
	}



	//================================================================================
	// Event Handling Functions
	//--------------------------------------------------------------------------------
	public void update(float dt)
	{
		// update reads _playerInput, which enable creates and disable nulls, so this guard must
		// stay ahead of every access.
		if (!_enabled) { return; }

		// Handle keyboard input
		for (int i=0; i<_keys.Length; i++)
		{
			INPUT_TYPE input=_keys[i];
			bool pressed=_playerInput.getInputStatus(input);

			// Edge detection: DOWN fires once on the press and UP once on the release; holding
			// fires nothing.
			if (_inputsDown[input])
			{
				_inputsFresh[input]=false;
				if (!pressed)
				{
					_inputsDown[input]=false;
					_fireEvent(input, INPUT_PHASE.UP, null, false);
				}
			}
			else if (pressed)
			{
				_inputsDown[input]=true;
				_inputsFresh[input]=true;
				_fireEvent(input, INPUT_PHASE.DOWN, null, false);
			}
		}
		_joystick.to(_playerInput.move.X, _playerInput.move.Y, 0);

		// Handle Mouse Pointer input
		Vector3 pos=Input.mousePosition;
		if (Input.GetMouseButtonDown(0))
		{
			_onPointerDown(pos.x, pos.y, false);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			_onPointerUp(pos.x, pos.y, false);
		}
		// Any change in position counts as a move, and it is sent after any down or up from the
		// same frame.
		if (_lastMousePosition!=pos)
		{
			_onPointerMove(pos.x, pos.y, false);
			_lastMousePosition=pos;
		}

		// Cleanup pointer
		_pointer.update(dt);
	}

	/// <summary>
	/// A new InputActions instance starts with its own bindings, so loadInputBindings has to run
	/// again after enable to bring back saved ones.
	/// </summary>
	public void enable()
	{
		_enabled=true;
		_playerInput=new InputActions();
	}

	public void disable()
	{
		_enabled=false;
		_playerInput.dispose();
		_playerInput=null;
	}

	/// <summary>
	/// Writes the current bindings of each INPUT_TO_SAVE entry to prefs and then saves the prefs to
	/// disk.
	/// </summary>
	public void saveInputBindings()
	{
		// Iterate through each input that needs to be saved
		for (int i=0; i<ConstantsApp.INPUT_TO_SAVE.Length; i++)
		{
			// Save input binding
			INPUT_TYPE input=ConstantsApp.INPUT_TO_SAVE[i];
			InputData data=_playerInput.getInputData(input);
			ConstantsApp.prefs.setInput(input, data.key, data.mouse, data.controller);
		}

		// Save Prefs to disk
		ConstantsApp.savePreferences();
	}

	public void loadInputBindings()
	{
		// Iterate through array of keys to save
		for (int i=0; i<ConstantsApp.INPUT_TO_SAVE.Length; i++)
		{
			INPUT_TYPE input=ConstantsApp.INPUT_TO_SAVE[i];

			// Skip this input if no data is saved for it
			if (!ConstantsApp.prefs.hasInput(input)) { continue; }

			// Get the saved data
			InputData data=ConstantsApp.prefs.getInput(input);

			// Get the binding that is to be loaded for this character
			GameBinding binding=_playerInput.getGameBinding(input);

			// Skip this binding if it does not exist
			if (binding==null)
			{
				continue;
			}

			// Bind key input
			if (data.key!=Key.None) // Must force unbind since it will always have a saved value
			{
				binding.setBindings(data.key, true);
			}

			// Bind mouse button input
			else if (data.mouse!=Mouse.None) // Must force unbind since it will always have a saved value
			{
				binding.setBindings(data.mouse, true);
			}

			// Cannot unbind, log this input
			else { Debug.Log("Ignoring binding-less input "+input); }

			// Bind controller input
			if (data.controller!=InputControlType.None)
			{
				binding.setBindings(data.controller, true);
			}
			binding=null;
		}
	}

	private void _fireEvent(INPUT_TYPE pId, INPUT_PHASE pPhase, WMPointer pPointer, bool pFake)
	{
		// fakeMouse keeps the origin of the latest mouse event so listeners can tell faked pointer
		// events from real ones.
		if (pId==INPUT_TYPE.MOUSE) { _fakeMouse=pFake; }

		if (inputEvent!=null)
		{
			inputEvent(pId, pPhase, pPointer);
		}
	}

	public bool getInput(INPUT_TYPE pType) { return _inputsDown[pType]; }
	public bool getInputFresh(INPUT_TYPE pType) { return _inputsFresh[pType]; }
	public WMPoint joystickVector() { return _joystick; }

	public bool controllerActive() { return _playerInput.LastInputType==BindingSourceType.DeviceBindingSource; }
	public GameBinding getGameBinding(INPUT_TYPE pType) { return _playerInput.getGameBinding(pType); }
	public GameBinding getGameBindingByName(string pName) { return _playerInput.getGameBindingByName(pName); }
	public void setDefaultKeyboardBindings() { _playerInput.setDefaultBindings(); }
	public void setDefaultControllerBindings() { _playerInput.setDefaultBindingsController(); }

	/// <summary>
	/// Pushes synthetic pointer events through the same path as the real mouse; phases other than
	/// DOWN, MOVE and UP are ignored.
	/// </summary>
	public void fakeMouseEvent(INPUT_PHASE pPhase, float pX, float pY)
	{
		switch (pPhase)
		{
			case INPUT_PHASE.DOWN: _onPointerDown(pX, pY, true); break;
			case INPUT_PHASE.MOVE: _onPointerMove(pX, pY, true); break;
			case INPUT_PHASE.UP: _onPointerUp(pX, pY, true); break;
		}
	}

	private void _onPointerDown(float pX, float pY, bool pFake)
	{
		_pointer.begin(pX, pY);
		_fireEvent(INPUT_TYPE.MOUSE, INPUT_PHASE.DOWN, _pointer, pFake);
	}

	private void _onPointerMove(float pX, float pY, bool pFake)
	{
		_pointer.move(pX, pY);
		_fireEvent(INPUT_TYPE.MOUSE, INPUT_PHASE.MOVE, _pointer, pFake);
	}

	private void _onPointerUp(float pX, float pY, bool pFake)
	{
		_pointer.end(pX, pY);
		_fireEvent(INPUT_TYPE.MOUSE, INPUT_PHASE.UP, _pointer, pFake);
	}
}
