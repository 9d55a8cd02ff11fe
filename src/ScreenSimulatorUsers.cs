/*
 * Lists simulator users as a grid of name buttons. On a pick, it records the user, shows a loader,
 * closes the screen and starts the simulator heartbeat. Building sends a request for the users. On
 * success the buttons are laid out from SimulatorController.users; on failure the request is sent
 * again. A transparent corner button marks the simulator as internal, removes the current buttons
 * and loads the list again. Pressing deny input quits the application.
 */
using UnityEngine;

using System;
using System.Collections.Generic;


using SimpleJSON;

public class ScreenSimulatorUsers : ScreenBase {
  //=============================================================================
  // PROPERTIES
  //=============================================================================
  private Element _tray;
  private Element _frame;
  private Element _buttonTray;

  /// <summary>
  /// Set by the first user pick and blocks any later pick.
  /// </summary>
  private bool _closing;

  /// <summary>
  /// Loader starts hidden; it is shown when a user is picked and hidden when a user list arrives.
  /// </summary>
  private DisplayLoader _loadWidget;

  /// <summary>
  /// Buttons now in the tray; while the list is not empty, _buildButtons does not add a second set.
  /// </summary>
  private List<ButtonBase> _buttons;

  private const float FRAME_WDITH = 603f;
  private const float FRAME_HEIGHT = 500f;
  //=============================================================================
  // CONSTRUCTOR AND INIT
  //=============================================================================
  public ScreenSimulatorUsers(SCREEN pId, Transform pParent, Camera pCamera) : 
    base(pId, pParent, pCamera) {
    }

  //=============================================================================
  // DISPOSE
  //=============================================================================
  public override void dispose() {
    // Empties the list before the base dispose; the buttons themselves were added as elements of
    // _buttonTray.
    _buttons.Clear();
    base.dispose();

    _tray = null;
    _frame = null;
    _buttonTray = null;
    _loadWidget = null;
    _buttons = null;
  }

  //=============================================================================
  // BUILD
  //=============================================================================
  protected override void _buildScreen() {
    _tray = _elementManager.addElement<Element>(
      new Element(new ElementProp{
        sprite = Manifest.Sprite.lt_bg_blue
      }
    ));

    _closing = false;

    _frame = _tray.addElement<Element> (
      new Element ( new ElementProp {
        sprite = Manifest.Sprite.sim_users_bg,
        z = -1f
      })
    );
    
    Element tTopBar = _frame.addElement<Element> (
      new Element ( new ElementProp {
        sprite = Manifest.Sprite.title_top,
        y = -200f,
        z = -1f
      })
    );
    tTopBar.addElement<TextBase> (  
        new TextBase ( new TextBaseProp {
          text = "Select your user",
          font = "Prefabs/Fonts/Basic",
          x = 0
        })
      );
    
    _frame.addElement<TextBase>( //footer
        new TextBase ( new TextBaseProp {
          text = "<color=black>*Be sure to also select appropiate user on web simulator</color>",
          fontSize = 180f,
          font = "Prefabs/Fonts/Basic",
          y = -145f
        })
      );
    
    _buttonTray = _frame.addElement<Element> (
      new Element ( new ElementProp {
        y = 45f
      })
    );

    _tray.addElement<ButtonBase> (
      new ButtonBase (_tween, _camera, _clearButtonInput, new ElementProp {
        sprite = Manifest.Sprite.name_selected_bg,
        x = - ConstantsApp.STAGE_WIDTH * 0.5f + 80f,
        y = - 250f,
        z = -1f,
        alpha = 0 
      }
    )).dispatcher.addEventListener(EVENT.CLICK, delegate(WMEvent pEvent) {
      // Going to internal simulator so mark it
      SimulatorController.isInternal = true;
      
      // Disables the button that sent the click, then empties the grid so that the reload can
      // rebuild it.
      pEvent.data.getObject<ButtonBase>("button").disable();
      _clearButtons();
      _tryLoadUsers();
    });
    
    _buttons = new List<ButtonBase>();

    _loadWidget = _elementManager.addElement<DisplayLoader>(
      new DisplayLoader(_tween, 0, 190f)
    );

    _loadWidget.alpha = 0;

    // Loading starts as soon as the screen is built.
    _tryLoadUsers();
  }

  private void _tryLoadUsers() {

    // On failure the handler calls _tryLoadUsers again, so loading repeats until a request
    // succeeds.
    WMPromise<JSONNode> getUsersPromise = SimulatorController.getUsers();
    getUsersPromise.done(delegate(JSONNode pData) {
      _loadWidget.alpha = 0;
      _buildButtons();
    });

    getUsersPromise.fail(delegate(JSONNode pData) {
      _tryLoadUsers();
    });
  }

  private void _addButton(string pText, float pX, float pY, bool pDisabled, WMEventDispatcher.EventDelegate pCallback) {
    ButtonBase tBtn = _buttonTray.addElement<ButtonBase> (
      new ButtonBase (_tween, _camera, _clearButtonInput, new ElementProp {
        sprite = Manifest.Sprite.name_selected_bg,
        x = pX,
        y = pY, 
        z = -1.1f
      }
    ));

    tBtn.dispatcher.addEventListener (EVENT.CLICK, pCallback);

    tBtn.addElement<TextBase> (  
        new TextBase ( new TextBaseProp {
          text = pText,
          font = "Prefabs/Fonts/Basic",
          fontSize = 180f
        })
      );

    // Disabled users still get a button, dimmed to half alpha and not clickable.
    if(pDisabled) {
      tBtn.disable();
      tBtn.alpha = 0.5f;
    }

    _buttons.Add(tBtn);
  }

  private void _buildButtons() {
    // Skips if a grid already exists, so a second success adds no duplicates; _clearButtons
    // empties the list to allow a rebuild.
    if(_buttons.Count > 0)
      return;

    // Grid of 3 columns over a width of 553, with a height equal to the frame height minus twice
    // the tray's y minus 50. Example with 7 users and the tray's y of 45: rows = ceil(7 / 3) = 3,
    // height = 500 - 90 - 50 = 360, spacing 184.33 across and 120 down. With no users, rows is 0
    // and the loop adds nothing.
    int tColumns = 3;
    int tRows = (int)Math.Ceiling((float)SimulatorController.users.Count / (float)tColumns);
    float tWidth = 553f;
    float tHeight = FRAME_HEIGHT - _buttonTray.y * 2 - 50f;
    
    float tSpacingX = tWidth / (float)tColumns;
    float tSpacingY = tHeight / (float)tRows;

    for(int i = 0; i < SimulatorController.users.Count; i++) {
      _buildButtonsLoopFunc(SimulatorController.users[i], i, tWidth, tHeight, tSpacingX, tSpacingY, tColumns);
    }
  }

  private void _clearButtons() {
    foreach(ButtonBase ii in _buttons) {
      _buttonTray.removeElement(ii, true);
    }

    // Starts a fresh list after each button has been removed from the tray.
    _buttons = new List<ButtonBase>();
  }

  private void _buildButtonsLoopFunc(JSONNode tUser, int i, float tWidth, float tHeight, float tSpacingX, float tSpacingY, int tColumns) {
    // Cell centres are counted from the top-left: the column is i % 3 and the row is i / 3 rounded
    // down. Example: i = 4 in the 7-user grid gives column 1 and row 1, so x = -276.5 + 92.17 +
    // 184.33 = 0 and y = -180 + 60 + 120 = 0, the centre cell. A missing disabled flag counts as
    // false.
    _addButton(tUser["name"].Value, 
      - tWidth * 0.5f + tSpacingX * 0.5f + i % tColumns * tSpacingX,
      - tHeight * 0.5f + tSpacingY * 0.5f + (float)Math.Floor(i / (float)tColumns) * tSpacingY,
      tUser["disabled"].isNull ? false : tUser["disabled"].AsBool,
      delegate(WMEvent pEvent) {
      // The callback keeps this user's JSON node and reads its id only when the button is clicked.
      _selectUser(tUser["id"].AsInt);
    });
  }

  private void _selectUser(int pID){
    if(_closing){ return; }
    _closing = true;
    
    // Order: store the user, show the loader, close this screen, then start the heartbeat.
    SimulatorController.setUser(pID);

    _loadWidget.alpha = 1;

    ConstantsEvent.dispatchFlowEvent (FLOW.SIMULATOR_USERS_CLOSE);

		SimulatorController.startSimulatorHeartbeat();
  }

  protected override void _onEventInput (INPUT_TYPE pInput, INPUT_PHASE pPhase, WMPointer pPointer) {
    // Acts only on the press phase; UI_DENY quits the application, while UI_OK and mouse input do
    // nothing here.
    if(pPhase != INPUT_PHASE.DOWN) { return; }

    switch (pInput) {
      case INPUT_TYPE.UI_DENY:
        Application.Quit();
      break;
      case INPUT_TYPE.UI_OK:
      case INPUT_TYPE.MOUSE:
      break;
    }
  }
}
