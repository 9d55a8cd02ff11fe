/*
 * Builds an InControl action set that holds one GameBinding per INPUT_TYPE, with each action named
 * by its type's ToString so that InControl callbacks can be mapped back to their binding. The four
 * direction actions are combined into a two-axis move action. The OnBindingFound handler finishes
 * a rebind started by GameBinding.beginRebinding: it resolves a collision with a rebind-blocking
 * binding by swapping that binding to the rebound action's previous control, then applies the
 * captured control and dispatches INPUT_BINDING_SEARCH_DONE on each exit path. The remap option
 * methods choose which device family listening captures.
 */
using UnityEngine;
using InControl;
using System.Collections.Generic;

/// <summary>
/// This class serves as an organized wrapper for the InControl PlayerActionSet class!
/// NOTE: If there is a limitation/missing functionality, feel free to add it here!
/// </summary>
public class InputActions : PlayerActionSet
{
    /// <summary>
    /// Receives the newly created action so the caller can attach its default bindings.
    /// </summary>
    private delegate void AddActionDelegate (PlayerAction pAction);

    /// <summary>
    /// One entry per type; registering a type twice would throw from Dictionary.Add.
    /// </summary>
    Dictionary<INPUT_TYPE, GameBinding> _actions;

    public PlayerTwoAxisAction move;

    public InputActions()
	{
        _actions = new Dictionary<INPUT_TYPE, GameBinding> ();

        // Every action here allows no controller rebinding, blocks rebind collisions, and has no
        // secondary types.
        _addAction(INPUT_TYPE.PLAYER_LEFT, false, true, delegate(PlayerAction action) {
            action.AddDefaultBinding (InputControlType.LeftStickLeft);
            action.AddDefaultBinding(InputControlType.DPadLeft);
            action.AddDefaultBinding(Key.A);
            action.AddDefaultBinding(Key.LeftArrow);
        });

        _addAction(INPUT_TYPE.PLAYER_RIGHT, false, true, delegate(PlayerAction action) {
            action.AddDefaultBinding (InputControlType.LeftStickRight);
            action.AddDefaultBinding (InputControlType.DPadRight);
            action.AddDefaultBinding (Key.D);
            action.AddDefaultBinding (Key.RightArrow);
        });

        _addAction(INPUT_TYPE.PLAYER_UP, false, true, delegate(PlayerAction action) {
            action.AddDefaultBinding (InputControlType.LeftStickUp);
            action.AddDefaultBinding (InputControlType.DPadUp);
            action.AddDefaultBinding (Key.W);
            action.AddDefaultBinding (Key.UpArrow);
        });

        _addAction(INPUT_TYPE.PLAYER_DOWN, false, true, delegate(PlayerAction action) {
            action.AddDefaultBinding (InputControlType.LeftStickDown);
            action.AddDefaultBinding (InputControlType.DPadDown);
            action.AddDefaultBinding (Key.S);
            action.AddDefaultBinding (Key.DownArrow);
        });

        _addAction(INPUT_TYPE.UI_OK, false, true, delegate(PlayerAction action) {
            action.AddDefaultBinding (Key.Return);
            action.AddDefaultBinding (Key.Space);
            action.AddDefaultBinding (Key.PadEnter);
        });

        _addAction(INPUT_TYPE.UI_DENY, false, true, delegate(PlayerAction action) {
            action.AddDefaultBinding (Key.Escape);
            action.AddDefaultBinding(InputControlType.Action2);
        });

        _addAction(INPUT_TYPE.DEBUG_SIMULATOR, false, true, delegate(PlayerAction action) {
            action.AddDefaultBinding (Key.F1);
        });

        _addAction(INPUT_TYPE.DEBUG_STICKERBOARD, false, true, delegate(PlayerAction action) {
            action.AddDefaultBinding (Key.F2);
        });

        // This must follow the four direction registrations, or the indexer throws
        // KeyNotFoundException.
        move = CreateTwoAxisPlayerAction (_actions [INPUT_TYPE.PLAYER_LEFT].action, _actions [INPUT_TYPE.PLAYER_RIGHT].action, _actions [INPUT_TYPE.PLAYER_UP].action, _actions [INPUT_TYPE.PLAYER_DOWN].action);

        setDefaultBindings ();
        setDefaultBindingsController ();

        // Listening stops first so that only one control is captured. Each path returns false so
        // that InControl doesn't add the binding itself; the handler applies it through
        // GameBinding.setBindings instead.
        ListenOptions.OnBindingFound = (PlayerAction action, BindingSource binding) => {
            action.StopListeningForBinding ();

            // Cancel binding
            if (binding == new KeyBindingSource (new Key[]  { Key.Escape })) {
                // Escape cancels the rebind and leaves every binding unchanged.
                SoltaRa.instance.dispatcher.dispatchEvent (WMEvent.eventWithKeysAndObjects (EVENT.INPUT_BINDING_SEARCH_DONE));
                return false;
            }

            // Getting the binded controls
            Key key = Key.None;
            Mouse mouse = Mouse.None;
            InputControlType controller = InputControlType.None;

            // Only the field matching the source type is filled, so one of the three values is
            // non-None.
            getInputForBinding (binding, ref key, ref mouse, ref controller);

            // Getting the game bind object of the action
            GameBinding gameBind = getGameBindingByName(action.Name);

            // Going through every other action to make sure there is no conflict
            foreach (GameBinding b in _actions.Values) {
                // Needing to block bind swap
                if (b.blockRebind && b.doesCollide (key, mouse, controller)) {
                    // Keyboard/Mouse Swap
                    if (key != Key.None) {
                        // The colliding binding takes the rebound action's current key. For
                        // example, if PLAYER_DOWN's primary key is S and PLAYER_UP moves from W to
                        // S, PLAYER_DOWN gets W. If the loop reaches the rebound action itself,
                        // setBindings returns early on the unchanged key.
                        b.setBindings(gameBind.defaultKey, true);
                    } else if (mouse != Mouse.None) {
                        b.setBindings(gameBind.defaultMouse, true);
                    } else {
                        // Controller swap
            			if (!b.allowControllerRebind) {
                            // A controller collision with a binding that forbids controller
                            // rebinding aborts the entire rebind.
                            SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects (EVENT.INPUT_BINDING_SEARCH_DONE));

                            gameBind = null;
            				return false;
            			}

            			b.setBindings(gameBind.defaultController, true);
                    }

                    // Only the first colliding blocking binding is swapped.
                    break;
                }
            }

            // The default pAdd of true removes the action's previously recorded source of the same
            // family.
            if (key != Key.None) {
                gameBind.setBindings (key);
            } else if (mouse != Mouse.None) {
                gameBind.setBindings (mouse);
            } else {
                gameBind.setBindings (controller);
            }

            gameBind = null;

            SoltaRa.instance.dispatcher.dispatchEvent (WMEvent.eventWithKeysAndObjects (EVENT.INPUT_BINDING_SEARCH_DONE));

            return false;
        };
	}

    /// <summary>
    /// Each binding is disposed before Destroy releases the action set; no method of this object
    /// may be used afterwards.
    /// </summary>
    public void dispose() {
        foreach (GameBinding bind in _actions.Values) {
            bind.dispose ();
        }

        _actions = null;
        move = null;

        Destroy ();
    }

    /// <summary>
    /// An unregistered type reads as not pressed.
    /// </summary>
    public bool getInputStatus (INPUT_TYPE pType) {
        if (!_actions.ContainsKey (pType)) {
            return false;
        }

        return _actions [pType].isDown;
    }

    public GameBinding getGameBinding(INPUT_TYPE pType){
        if (!_actions.ContainsKey(pType)){
            return null;
        }

        return _actions [pType];
    }

    /// <summary>
    /// This linear search matches because each action was named from its type's ToString in
    /// _addAction.
    /// </summary>
    public GameBinding getGameBindingByName(string pName) {
        foreach (GameBinding bind in _actions.Values) {
            if (bind.action.Name == pName) {
                return bind;
            }
        }

        return null;
    }

    /// <summary>
    /// Unlike getGameBinding, an unregistered type here throws KeyNotFoundException.
    /// </summary>
    public InputData getInputData(INPUT_TYPE pType) {
        return _actions [pType].getInputData (); 
    }

    /// <summary>
    /// The action is created, wrapped and stored before the delegate runs, so the delegate can read
    /// it back through the dictionary.
    /// </summary>
    private void _addAction(INPUT_TYPE pType, bool pAllowControllerRebind, bool pBlockRebind, AddActionDelegate pBindDelegate, params INPUT_TYPE[] pSecondary) {
        _actions.Add (pType, new GameBinding (CreatePlayerAction (pType.ToString ()), pAllowControllerRebind, pBlockRebind, this, pSecondary));

        pBindDelegate (_actions [pType].action);
    }

	public void setDefaultBindings() {

	}

	public void setDefaultBindingsController() {
		
	}

    /// <summary>
    /// Captures keys, modifiers as standalone keys, and mouse buttons, while excluding controllers.
    /// </summary>
    public void setRemapOptionsKeyboard() {
        Debug.Log("Keyboard Rebinding Set");

        ListenOptions.IncludeControllers = false;
        ListenOptions.IncludeModifiersAsFirstClassKeys = true;
        ListenOptions.IncludeKeys = true;
        ListenOptions.IncludeMouseButtons = true;
        ListenOptions.IncludeNonStandardControls = false;
    }

    /// <summary>
    /// The mirror of the keyboard options: only controller and non-standard controls are captured.
    /// </summary>
    public void setRemapOptionsController() {
        Debug.Log("Controller Rebinding Set");

        ListenOptions.IncludeControllers = true;
        ListenOptions.IncludeModifiersAsFirstClassKeys = false;
        ListenOptions.IncludeKeys = false;
        ListenOptions.IncludeMouseButtons = false;
        ListenOptions.IncludeNonStandardControls = true;
    }

    /// <summary>
    /// Sources of any other type leave all three references unchanged.
    /// </summary>
    public void getInputForBinding(BindingSource pSource, ref Key pKey, ref Mouse pMouse, ref InputControlType pType) {
        switch (pSource.BindingSourceType) {
        case BindingSourceType.KeyBindingSource:
            pKey = (pSource as KeyBindingSource).Control.Get (0);
            break;
        case BindingSourceType.MouseBindingSource:
            pMouse = (pSource as MouseBindingSource).Control;
            break;
        case BindingSourceType.DeviceBindingSource:
            pType = (pSource as DeviceBindingSource).Control;
            break;
        }
    }
}
