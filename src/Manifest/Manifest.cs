/*
 * Groups compile-time constants: relative prefab paths, font paths, localization keys and scene
 * numbers. Being const, each value is copied into the calling code when that code is compiled. A
 * changed value therefore reaches only callers that are rebuilt. A path or key edited here changes
 * for every caller that names the constant.
 */
namespace Manifest
{
    /// <summary>
    /// Each constant name equals the last segment of its path; for example, DrillCharacter maps to
    /// Prefabs/Characters/DrillCharacter. The subfolder gives the group: Characters, Environments,
    /// Fonts, FX, Models, Objects, Transitions or UI. Paths use forward slashes and carry no file
    /// extension. BasicSprite and Goblin are the only paths directly under Prefabs.
    /// </summary>
    public static class Asset
    {
        public const string NONE = "";
        public const string BasicSprite = "Prefabs/BasicSprite";
        /// <summary>
        /// Holds ten character prefabs: nine named after tools, plus Frog. Their spellings do not
        /// match TOY_ITEM's, for example WRENCH_CRESCENT versus CrescentWrenchCharacter, so nothing
        /// here links the two.
        /// </summary>
        public const string CrescentWrenchCharacter = "Prefabs/Characters/CrescentWrenchCharacter";
        public const string DrillCharacter = "Prefabs/Characters/DrillCharacter";
        public const string FlatheadCharacter = "Prefabs/Characters/FlatheadCharacter";
        public const string Frog = "Prefabs/Characters/Frog";
        public const string HammerCharacter = "Prefabs/Characters/HammerCharacter";
        public const string LevelCharacter = "Prefabs/Characters/LevelCharacter";
        public const string MeasuringTapeCharacter = "Prefabs/Characters/MeasuringTapeCharacter";
        public const string PhillipsheadCharacter = "Prefabs/Characters/PhillipsheadCharacter";
        public const string PliersCharacter = "Prefabs/Characters/PliersCharacter";
        public const string SocketWrenchCharacter = "Prefabs/Characters/SocketWrenchCharacter";
        /// <summary>
        /// The three race car rewards differ only by their trailing digit, 1 to 3.
        /// </summary>
        public const string DozerRewardBG = "Prefabs/Environments/DozerRewardBG";
        public const string FreeplayReward = "Prefabs/Environments/FreeplayReward";
        public const string RaceCarEndReward1 = "Prefabs/Environments/RaceCarEndReward1";
        public const string RaceCarEndReward2 = "Prefabs/Environments/RaceCarEndReward2";
        public const string RaceCarEndReward3 = "Prefabs/Environments/RaceCarEndReward3";
        public const string WorkbenchSpine = "Prefabs/Environments/WorkbenchSpine";
        /// <summary>
        /// These three strings equal Font.Basic, Font.Cocogoose and Font.VAGRound character for
        /// character. Changing only one side makes the two classes disagree.
        /// </summary>
        public const string Basic = "Prefabs/Fonts/Basic";
        public const string Cocogoose = "Prefabs/Fonts/Cocogoose";
        public const string VAGRound = "Prefabs/Fonts/VAGRound";
        /// <summary>
        /// Three of these effect paths end in ParticleSystem; the other two do not.
        /// </summary>
        public const string BlobShadowProjector = "Prefabs/FX/BlobShadowProjector";
        public const string BlueprintsFX = "Prefabs/FX/BlueprintsFX";
        public const string ConfettiParticleSystem = "Prefabs/FX/ConfettiParticleSystem";
        public const string GameplayUIEffects = "Prefabs/FX/GameplayUIEffects";
        public const string SnowParticleSystem = "Prefabs/FX/SnowParticleSystem";
        public const string SparkleParticleSystem = "Prefabs/FX/SparkleParticleSystem";
        /// <summary>
        /// Like BasicSprite, this path sits directly under Prefabs with no subfolder.
        /// </summary>
        public const string Goblin = "Prefabs/Goblin";
        /// <summary>
        /// Bulldozer parts are prefixed dozer_; dozer_complete sits among the parts, and the bolts
        /// come in black and yellow.
        /// </summary>
        public const string dozer_body = "Prefabs/Models/Bulldozer/dozer_body";
        public const string dozer_bolt_black = "Prefabs/Models/Bulldozer/dozer_bolt_black";
        public const string dozer_bolt_yellow = "Prefabs/Models/Bulldozer/dozer_bolt_yellow";
        public const string dozer_bumper = "Prefabs/Models/Bulldozer/dozer_bumper";
        public const string dozer_complete = "Prefabs/Models/Bulldozer/dozer_complete";
        public const string dozer_exhaust = "Prefabs/Models/Bulldozer/dozer_exhaust";
        public const string dozer_shovel = "Prefabs/Models/Bulldozer/dozer_shovel";
        public const string dozer_treads = "Prefabs/Models/Bulldozer/dozer_treads";
        public const string dozer_treads_with_wheels = "Prefabs/Models/Bulldozer/dozer_treads_with_wheels";
        public const string dozer_wheel = "Prefabs/Models/Bulldozer/dozer_wheel";
        public const string dozer_wheel_back = "Prefabs/Models/Bulldozer/dozer_wheel_back";
        /// <summary>
        /// Race car parts are prefixed car_. Three names end in _nested, and the two spoilers
        /// differ only by their last letter, b or f.
        /// </summary>
        public const string car_body = "Prefabs/Models/RaceCar/car_body";
        public const string car_bolt_black_nested = "Prefabs/Models/RaceCar/car_bolt_black_nested";
        public const string car_bolt_orange_nested = "Prefabs/Models/RaceCar/car_bolt_orange_nested";
        public const string car_complete = "Prefabs/Models/RaceCar/car_complete";
        public const string car_engine = "Prefabs/Models/RaceCar/car_engine";
        public const string car_muffler = "Prefabs/Models/RaceCar/car_muffler";
        public const string car_side = "Prefabs/Models/RaceCar/car_side";
        public const string car_spoilerb = "Prefabs/Models/RaceCar/car_spoilerb";
        public const string car_spoilerf = "Prefabs/Models/RaceCar/car_spoilerf";
        public const string car_wheel_nested = "Prefabs/Models/RaceCar/car_wheel_nested";
        /// <summary>
        /// ShadowPlane and smartcube_v2 sit directly under Models, outside any vehicle folder.
        /// </summary>
        public const string ShadowPlane = "Prefabs/Models/ShadowPlane";
        public const string smartcube_v2 = "Prefabs/Models/smartcube_v2";
        /// <summary>
        /// Truck parts are prefixed truck_, except Truck_complete, whose constant and path start
        /// with a capital T. An ordinal string comparison against it must keep that capital.
        /// </summary>
        public const string truck_body_v2 = "Prefabs/Models/Truck/truck_body_v2";
        public const string truck_bolt_red = "Prefabs/Models/Truck/truck_bolt_red";
        public const string Truck_complete = "Prefabs/Models/Truck/Truck_complete";
        public const string truck_engine = "Prefabs/Models/Truck/truck_engine";
        public const string truck_front = "Prefabs/Models/Truck/truck_front";
        public const string truck_side = "Prefabs/Models/Truck/truck_side";
        public const string truck_suspension = "Prefabs/Models/Truck/truck_suspension";
        public const string truck_tire = "Prefabs/Models/Truck/truck_tire";
        public const string truck_tire_rack = "Prefabs/Models/Truck/truck_tire_rack";
        /// <summary>
        /// Tools and ToolsDown are separate paths, not variants of one string.
        /// </summary>
        public const string Objects = "Prefabs/Objects/Objects";
        public const string ToolExample = "Prefabs/Objects/ToolExample";
        public const string Tools = "Prefabs/Objects/Tools";
        public const string ToolsDown = "Prefabs/Objects/ToolsDown";
        /// <summary>
        /// TrophyBG sits under Transitions, while DozerRewardBG sits under Environments.
        /// </summary>
        public const string DirtTransition = "Prefabs/Transitions/DirtTransition";
        public const string HorizontalGateTransition = "Prefabs/Transitions/HorizontalGateTransition";
        public const string MetalGateTransition = "Prefabs/Transitions/MetalGateTransition";
        public const string NutsAndBoltsTransition = "Prefabs/Transitions/NutsAndBoltsTransition";
        public const string TrophyBG = "Prefabs/Transitions/TrophyBG";
        /// <summary>
        /// These are interface prefabs under Prefabs/UI.
        /// </summary>
        public const string ConnectAnimations = "Prefabs/UI/ConnectAnimations";
        public const string Loader = "Prefabs/UI/Loader";
        public const string MenuButton = "Prefabs/UI/MenuButton";
        public const string RoundArrow = "Prefabs/UI/RoundArrow";
        public const string Sticker = "Prefabs/UI/Sticker";
        public const string TouchScreenPrompt = "Prefabs/UI/TouchScreenPrompt";
    }

    /// <summary>
    /// Repeats the three font paths from Asset under the same names, so Font.Basic and Asset.Basic
    /// hold equal strings. The two copies are independent constants and must be edited together.
    /// </summary>
    public static class Font
    {
        public const string NONE = "";
        public const string Basic = "Prefabs/Fonts/Basic";
        public const string Cocogoose = "Prefabs/Fonts/Cocogoose";
        public const string VAGRound = "Prefabs/Fonts/VAGRound";
    }

    /// <summary>
    /// Holds keys, not display text. Each value equals its constant name, except continue_, so code
    /// names the same word that is looked up. The name prefixes, such as agegate_, ftue_, ble_,
    /// bluetooth_, connect, update_ and needed_, mark the groups.
    /// </summary>
    public static class Localization
    {
        public const string loading = "loading";
        public const string loading_title = "loading_title";
        public const string fpo = "fpo";
        public const string title = "title";
        /// <summary>
        /// The tap_ and click_ keys come in parallel pairs, such as tap_anywhere and
        /// click_anywhere. press_confirm_start has no tap or click twin.
        /// </summary>
        public const string tap_anywhere = "tap_anywhere";
        public const string click_anywhere = "click_anywhere";
        public const string tap_anywhere_again = "tap_anywhere_again";
        public const string click_anywhere_again = "click_anywhere_again";
        public const string tap_anywhere_start = "tap_anywhere_start";
        public const string press_confirm_start = "press_confirm_start";
        public const string click_anywhere_start = "click_anywhere_start";
        public const string tap_anywhere_skip = "tap_anywhere_skip";
        public const string click_anywhere_skip = "click_anywhere_skip";
        public const string play = "play";
        public const string play_again = "play_again";
        public const string how_to_play = "how_to_play";
        public const string next = "next";
        public const string back = "back";
        /// <summary>
        /// continue is a reserved C# keyword, so the constant takes a trailing underscore while its
        /// value stays continue. This is the one key whose value differs from its name.
        /// </summary>
        public const string continue_ = "continue";
        public const string close = "close";
        public const string printable = "printable";
        public const string orientation_landscape = "orientation_landscape";
        public const string skip = "skip";
        public const string agegate_title = "agegate_title";
        public const string agegate_desc = "agegate_desc";
        public const string agegate_number = "agegate_number";
        public const string agegate_input_placeholder = "agegate_input_placeholder";
        public const string ftue_title = "ftue_title";
        public const string ftue_connect = "ftue_connect";
        public const string ftue_info = "ftue_info";
        public const string ble_title = "ble_title";
        public const string ble_auth_title = "ble_auth_title";
        public const string ble_power_title = "ble_power_title";
        /// <summary>
        /// The ble and bluetooth keys are separate sets. ble has desc1 and desc2, while bluetooth
        /// runs from desc1 to desc3.
        /// </summary>
        public const string ble_desc1 = "ble_desc1";
        public const string ble_desc2 = "ble_desc2";
        public const string ble_auth_desc = "ble_auth_desc";
        public const string ble_power_desc = "ble_power_desc";
        public const string bluetooth_title = "bluetooth_title";
        public const string bluetooth_desc1 = "bluetooth_desc1";
        public const string bluetooth_desc2 = "bluetooth_desc2";
        public const string bluetooth_desc3 = "bluetooth_desc3";
        public const string connecting_title = "connecting_title";
        public const string connected_title = "connected_title";
        public const string connection_failed_title = "connection_failed_title";
        public const string connection_tips_title = "connection_tips_title";
        public const string connect_desc = "connect_desc";
        public const string connect_fail_desc = "connect_fail_desc";
        public const string connect_tips1 = "connect_tips1";
        public const string connect_tips2 = "connect_tips2";
        public const string connect_try_again_btn = "connect_try_again_btn";
        public const string connect_more_help_btn = "connect_more_help_btn";
        /// <summary>
        /// The update keys split into titles, description, progress, result and button entries;
        /// transfer and updating progress are separate keys.
        /// </summary>
        public const string update_checking_title = "update_checking_title";
        public const string update_success_title = "update_success_title";
        public const string update_failure_title = "update_failure_title";
        public const string update_desc = "update_desc";
        public const string update_new_version = "update_new_version";
        public const string update_transfer_prog = "update_transfer_prog";
        public const string update_updating_prog = "update_updating_prog";
        public const string update_soft_fail = "update_soft_fail";
        public const string update_success = "update_success";
        public const string update_success_connect = "update_success_connect";
        public const string update_fail = "update_fail";
        public const string update_button = "update_button";
        public const string update_not_now_button = "update_not_now_button";
        public const string update_skip_update_button = "update_skip_update_button";
        public const string update_quit = "update_quit";
        public const string privacy_policy = "privacy_policy";
        public const string pp_message = "pp_message";
        public const string yes = "yes";
        public const string no = "no";
        public const string stickers_title = "stickers_title";
        public const string menu = "menu";
        public const string help = "help";
        public const string play_again_title = "play_again_title";
        public const string quit = "quit";
        public const string quit_confirm_header = "quit_confirm_header";
        public const string game_over = "game_over";
        public const string replay = "replay";
        public const string settings = "settings";
        public const string sound_on = "sound_on";
        public const string sound_off = "sound_off";
        public const string language = "language";
        public const string eula = "eula";
        public const string restore_purchases = "restore_purchases";
        public const string credits = "credits";
        public const string controls = "controls";
        /// <summary>
        /// language_english is the only key with a language_ prefix; language itself has none.
        /// </summary>
        public const string language_english = "language_english";
        public const string tools = "tools";
        /// <summary>
        /// The five needed_ keys cover crescent, socket, drill, flat and phillips. None exists for
        /// the hammer, measuring tape, pliers or level that TOY_ITEM also lists.
        /// </summary>
        public const string needed_crescent = "needed_crescent";
        public const string needed_socket = "needed_socket";
        public const string needed_drill = "needed_drill";
        public const string needed_flat = "needed_flat";
        public const string needed_phillips = "needed_phillips";
    }

    /// <summary>
    /// NONE is -1, below init's 0, so it never equals init or any index counted from zero.
    /// </summary>
    public static class Scene
    {
        public const int NONE = -1;
        public const int init = 0;
    }
}
