using UnityEngine;

public class ConstantsApp
{
    //change when versioning
    public const string BUNDLE_IDENTIFIER = "com.*";
    public const string BUNDLE_VERSION = "1.0.12";

    //string used to identify the prototype build in child nodes
    public static string PROTOTYPE_FPO_STRING = "IN_PROGRESS BETA -v" + BUNDLE_VERSION;

    //builds flagged for different platforms.
    public static bool isGoogleBuild = ConstantsApp.BUNDLE_IDENTIFIER.Contains("goo");
    public static bool isAmazonBuild = ConstantsApp.BUNDLE_IDENTIFIER.Contains("ama");

    //bmd file flags
    public const string TIMER_EVENT_ARG = "time";

    // Location constants.
    public const string LOCATION_LOADING = "loading";
    public const string LOCATION_SPLASH = "splash";
    public const string LOCATION_SIMULATOR_USERS = "simulator_users";
    public const string LOCATION_APP_INTRO = "app_intro";
    public const string LOCATION_MAIN_MENU = "main_menu";
    public const string LOCATION_BLUEPRINTS = "blueprints";
    public const string LOCATION_FREEPLAY = "freeplay";
    public const string LOCATION_TOOL_TRIVIA = "tool_trivia";
    public const string LOCATION_FIX_IT_FAST = "fix_it_fast";
    public const string LOCATION_STICKER_BOARD = "sticker_board";
    public const string LOCATION_TROPHIES = "trophies";
    public const string LOCATION_BLUEPRINT_SELECTION = "blueprint_selection";
    public const string LOCATION_TRIVIA_SELECTION = "trivia_selection";

    // Blueprint mode constants.
    public const string BLUEPRINT_MODE_RACECAR = "racecar";
    public const string BLUEPRINT_MODE_BULLDOZER = "bulldozer";
    public const string BLUEPRINT_MODE_MONSTERTRUCK = "monstertruck";

    // Physically constants
    public static float STAGE_WIDTH = 960; //should change when device changes - set on first preloader request
    public const float STAGE_HEIGHT = 560;
    public static float STAGE_CENTER_X = 480;
    /// <summary>
    /// 560 * 0.5 = 280.
    /// </summary>
    public const float STAGE_CENTER_Y = STAGE_HEIGHT * 0.5f;

    //App scale constants.
    public const float CHARACTER_SCALE = 0.5f;

    // Pause state constants.

    // A tracker for pauses, so that multiple requests to pause will require the same amount of unpauses to truly unpause.
    // IE: pause pause pause pause unpause unpause unpause unpause
    private static int _pauseTracker = 0;

    //TO and FROM local storage
    public static DataPrefs prefs = null;

    private const string _PREFS_SAVE_ID = "savePrefs";

    //the order here before update needs to match gui order
    public static readonly INPUT_TYPE[] INPUT_TO_SAVE = new INPUT_TYPE[]{
        INPUT_TYPE.PLAYER_UP,
        INPUT_TYPE.PLAYER_LEFT,
        INPUT_TYPE.PLAYER_DOWN,
        INPUT_TYPE.PLAYER_RIGHT
    };

    #region ACCESSORS

    public static bool isPaused
    {
        get { return _pauseTracker > 0; }
    }

    #endregion

    #region PUBLIC API

    private static void _updatePause()
    {
        // Any outstanding pause sets timeScale to 0, which freezes all scaled time.
        Time.timeScale = _pauseTracker > 0 ? 0 : 1;
    }

    /// <summary>
    /// Pause state information
    /// </summary> 
    public static void pause()
    {
        _pauseTracker++;
        _updatePause();
    }

    public static void unpause()
    {
        // Clamped at zero so extra unpauses cannot leave a debt that later pauses would have to
        // repay.
        _pauseTracker = Mathf.Max(_pauseTracker - 1, 0);
        _updatePause();
    }

    public static void unpauseImmediate()
    {
        // Drops every outstanding pause request at once, whatever the count.
        _pauseTracker = 0;
        _updatePause();
    }

    public static void loadPreferences()
    {
        // Disposes the previous prefs before they are replaced, so reloading does not leave the
        // old instance live.
        if (prefs != null)
        {
            prefs.dispose();
            prefs = null;
        }

        // data may be null (checked below). DataPrefs is built from it either way.
        SaveDataPrefs data = WMFileUtils.deserialize<SaveDataPrefs>(WMFileUtils.loadFile(_PREFS_SAVE_ID), false);
        prefs = new DataPrefs(data);

        SoltaRa.instance.input.loadInputBindings();

        if (data != null)
        {
            // Disposed only after DataPrefs has been built from it.
            data.dispose();
            data = null;
        }
    }

    public static void savePreferences()
    {
        // Requires loadPreferences() to have run first; prefs is null until then.
        SaveDataPrefs data = prefs.serlializeableData();

        WMFileUtils.writeFile(_PREFS_SAVE_ID, WMFileUtils.serialize<SaveDataPrefs>(data, false));

        data.dispose();
        data = null;
    }

    /// <summary>
    /// Analytics request
    /// </summary>
    public static Analytics.IAnalytics requestAnalytics()
    {
        // May be null; callers must check before use.
        Analytics.IAnalytics ret = Analytics.MonoSingleton<Analytics.Flurry>.Instance;

        if (ret == null)
        {
            Debug.Log("[ConstantsApp](requestAnalytics) Flurry analytics instance is null!");
        }

        return ret;
    }

    #endregion
}
