/// <summary>
/// Shared enums for input phases, events, navigation flow, stored values, easing, difficulty,
/// blueprints, buttons and chassis; none sets explicit values, so each member's integer is its
/// position counted from 0.
/// </summary>
public enum INPUT_PHASE
{   
	/// <summary>
	/// DOWN is 0, UP 1 and MOVE 2; same-named members elsewhere do not share these values, e.g.
	/// EVENT.UP is 9 and BUTTON_STATE.UP is 0.
	/// </summary>
	DOWN,
	UP,
	MOVE
};

public enum EVENT_TYPE
{
    GameEvent,
    ConnectEvent
};

//events to notify interested parties
public enum EVENT_NAME
{
    ModeEnter,
    ModeFinish,
    ModeQuit,
    RoundStart,
    RoundFinish,
    StepFail,
    StepCorrect,
    ConnectionSuccess,
    ConnectionTimeout,
    UnsupportedDevice,
    MoreHelp
};

//enum for automated event calls
public enum EVENT
{
    /// <summary>
    /// EVENT and FLOW share names but not values: EVENT.CONNECT_CLOSE is 4 while FLOW.CONNECT_CLOSE
    /// is 3, and EVENT.TRANSITION_OPEN is 16 while FLOW.TRANSITION_OPEN is 24, so casting one to
    /// the other through an int picks a different member.
    /// </summary>
    FLOW,
    VIEWPORT_RESIZE,
    UPDATE_DISPLAY,
    INPUT_BINDING_SEARCH_DONE,
    CONNECT_CLOSE,
    HARDWARE_CONNECT,
    PRIVACY_POLCITY_FAILED,
    OVER,
    OUT,
    UP,
    DOWN,
    CLICK,
    DRAG,
    DROP,
    CANCEL_DRAG,
    ON_APPLICATION_FOCUS,
    TRANSITION_OPEN,
    TRANSITION_CLOSED,
    SHOW_TIMER,
    START_TIMER,
    STOP_TIMER,
    HIDE_TIMER,
    TIMER_UP,
    DISABLE_HUD_BUTTONS,
    SHOW_STAR_BAR,
    HIDE_STAR_BAR,
    SHOW_SKIP_BTN,
    HIDE_SKIP_BTN,
    PLAY_AGAIN,
    SKIP,
    TOOL_POPPED_IN_START,
    TOOL_POPPED_IN,
    TOOL_POPPED_OUT,
    VEHICLE_LEAVE_ANIM_COMPLETE
};

//enum for FLOW
public enum FLOW
{
    FTUE_OPEN,
    FTUE_CLOSE,
    CONNECT_OPEN,
    CONNECT_CLOSE,
    LOADING_OPEN,
    LOADING_CLOSE,
    SPLASH_OPEN,
    SPLASH_CLOSE,
    MAIN_MENU_CLOSE,
    ENTER_BLUEPRINTS,
    ENTER_TOOL_TRIVIA,
    ENTER_FIX_IT_FAST,
    ENTER_FREE_PLAY,
    ENTER_TROPHY,
    PRIME_WORLD,
    START_WORLD,
    QUIT_CONFIRM_OPEN,
    QUIT_CONFIRM_CLOSE,
    QUIT_GAME,
    END_GAME_CLOSE,
    GAME_LOSE,
    HELP_OPEN,
    HELP_CLOSE,
    TRANSITION_EVENT,
    TRANSITION_OPEN,
    APP_INTRO_ENTER,
    APP_INTRO_CLOSE,
    SIMULATOR_USERS_OPEN,
    SIMULATOR_USERS_CLOSE,
    RETURN_TO_MAIN_MENU,
    DISCONNECT,
    STICKERBOARD_OPEN,
    STICKERBOARD_CLOSE,
    BLUEPRINT_SELECTION_CLOSE,
    TRIVIA_SELECTION_CLOSE,
    FIX_IT_FAST_SELECTION_CLOSE,
    ENTER_BLUEPRINT_SELECTION,
    PLAY_AGAIN_OPEN,
    PLAY_AGAIN_CLOSE,
    BLE_OPEN,
    BLE_CLOSE,
	AGE_GATE_OPEN,
	AGE_GATE_CLOSE,
    AGE_GATE_SUCCESS_CLOSE,
    OPEN_PRIVACY_POLICY,
    CLOSE_PRIVACY_POLICY
}

//value for store on the cloud
public enum CLOUD
{
    /// <summary>
    /// Keys run from BOOL_GAME_WIN at 0 to ACHIEVEMENTS_LIST at 16; inserting one shifts every
    /// later value.
    /// </summary>
    BOOL_GAME_WIN,
    BOOL_GAME_LOSE,
    BOOL_GAME_ENDED,
    BOOL_NEW_TROPHY,
    FLOAT_LOAD_PROGRESS,
    FLOAT_UPDATE_PROGRESS,
    INT_SCORE,
    INT_HIGH_SCORE,
    INT_LEVEL,
    INT_WORLD_TRANSITION_STATE,
    INT_CONNECTION_DESTINATION,
    INT_TOOLS_PER_ROUND,
    STRING_LOCATION,
    STRING_LAST_LOCATION,
    TO_MODE ,
    STRING_BLUEPRINT_MODE,
    ACHIEVEMENTS_LIST
}

//enum types for different alter ease's
public enum EASE
{
    /// <summary>
    /// From EXPO on, each curve and its _IN and _OUT forms take three consecutive values (EXPO 7,
    /// EXPO_IN 8, EXPO_OUT 9), but QUAD's forms interleave with IN and OUT across 2 to 6.
    /// </summary>
    LINEAR,
    IN_OUT,
    QUAD,
    IN,
    QUAD_IN,
    OUT,
    QUAD_OUT,
    EXPO,
    EXPO_IN,
    EXPO_OUT,
    ELASTIC,
    ELASTIC_IN,
    ELASTIC_OUT,
    BUMP,
    BUMP_IN,
    BUMP_OUT,
    BOUNCE,
    BOUNCE_IN,
    BOUNCE_OUT,
    CUBIC,
    CUBIC_IN,
    CUBIC_OUT,
    SPACE,
    SPACE_IN,
    SPACE_OUT,
    BLAST,
    BLAST_IN,
    BLAST_OUT,
    WAVE,
    WAVE_IN,
    WAVE_OUT,
    CIRCLE,
    CIRCLE_IN,
    CIRCLE_OUT
}

//difficulty types
public enum DIFFICULTY_TYPE
{
    /// <summary>
    /// LittleBuilder is 0, so an unset DIFFICULTY_TYPE reads as LittleBuilder.
    /// </summary>
    LittleBuilder,
    BigBuilder
}

//blueprint types
public enum BLUEPRINT_TYPE
{
    /// <summary>
    /// Racecar is 0 and so is the default.
    /// </summary>
    Racecar,
    Bulldozer,
    MonsterTruck
}

//button states
internal enum BUTTON_STATE
{
    /// <summary>
    /// Internal, so usable only within its own assembly.
    /// </summary>
    UP,
    DOWN,
    OVER,
    CLICK
}

//chassis items
public enum CHASSIS_ITEM
{
    /// <summary>
    /// NONE is 0, the value of an unset CHASSIS_ITEM.
    /// </summary>
    NONE,
    CAR,
    TRUCK,
    BULLDOZER
}

//chassis senders
public enum CHASSIS_SENDER
{
    /// <summary>
    /// With NONE at 0 and CHASSIS at 1, PORT_n has value n + 1, e.g. PORT_1 is 2 and PORT_9 is 10.
    /// </summary>
    NONE,
    CHASSIS,
    PORT_1,
    PORT_2,
    PORT_3,
    PORT_4,
    PORT_5,
    PORT_6,
    PORT_7,
    PORT_8,
    PORT_9
}
