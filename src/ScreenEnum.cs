/// <summary>
/// Enumeration of all available screens
/// </summary>
public enum SCREEN
{
    BACKGROUND_SPLASH = 0,
    BACKGROUND_WORLD,
    BACKGROUND_BLUEPRINTS,
    FTUE_CONNECT_OR_INFO,
    CONNECT,
    GAME_HUD,
    APP_INTRO_HUD,
    SPLASH,
    MENU_MAIN,
    HELP,
    QUIT_CONFIRM,
    END_GAME,
    LOADING,
    TRANSITION,
    SIMULATION_USERS,
    STICKERBOARD,
    TROPHIES,
    BLUEPRINT_SELECTION,
    TRIVIA_SELECTION,
    PLAY_AGAIN,
    DEBUG_OVERLAY,
    BLE,
    AGE_GATE,
    PRIVACY_POLICY,
}

/// <summary>
/// Enumeration of all screen states
/// </summary>
public enum SCREEN_STATE
{
    IN = 0,
    OPEN,
    CLOSE,
    NONE,
}
