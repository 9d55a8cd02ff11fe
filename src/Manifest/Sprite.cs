/*
 * Builds one SpriteIndex per sheet, each with the path "Sprites/" plus the field's own name and
 * frame 0. Code such as DisplayStarBar's constructor reads these fields through
 * ElementProp.sprite. As static readonly fields they are created once, before the class is first
 * used, and can't be reassigned afterwards.
 */
namespace Manifest
{
	/// <summary>
	/// One frame per sprite the game shows, each the first frame of its own sheet under Sprites/.
	/// Fields are single instances, so callers may compare them with ==.
	/// </summary>
	public static class Sprite
	{
		/// <summary>
		/// Fields are sorted by plain character order of their names, and each path repeats its
		/// field name exactly. A new sprite should keep both rules so its sheet can be found from
		/// the field name alone.
		/// </summary>
		public static readonly SpriteIndex android_bluetooth = new SpriteIndex("Sprites/android_bluetooth", 0);
		public static readonly SpriteIndex base_1 = new SpriteIndex("Sprites/base_1", 0);
		/// <summary>
		/// Character order puts base_10 right after base_1, since '0' is compared before the name
		/// ends. The number in a name is not its place in the list.
		/// </summary>
		public static readonly SpriteIndex base_10 = new SpriteIndex("Sprites/base_10", 0);
		public static readonly SpriteIndex base_2 = new SpriteIndex("Sprites/base_2", 0);
		public static readonly SpriteIndex base_3 = new SpriteIndex("Sprites/base_3", 0);
		public static readonly SpriteIndex base_4 = new SpriteIndex("Sprites/base_4", 0);
		public static readonly SpriteIndex base_5 = new SpriteIndex("Sprites/base_5", 0);
		public static readonly SpriteIndex base_6 = new SpriteIndex("Sprites/base_6", 0);
		public static readonly SpriteIndex base_7 = new SpriteIndex("Sprites/base_7", 0);
		public static readonly SpriteIndex base_8 = new SpriteIndex("Sprites/base_8", 0);
		public static readonly SpriteIndex base_9 = new SpriteIndex("Sprites/base_9", 0);
		public static readonly SpriteIndex black_tone = new SpriteIndex("Sprites/black_tone", 0);
		public static readonly SpriteIndex btn_no = new SpriteIndex("Sprites/btn_no", 0);
		/// <summary>
		/// btn_no and btn_yes are separate sheets, each read at frame 0, so swapping one for the
		/// other means swapping the SpriteIndex object rather than changing an index.
		/// </summary>
		public static readonly SpriteIndex btn_yes = new SpriteIndex("Sprites/btn_yes", 0);
		public static readonly SpriteIndex checkmark = new SpriteIndex("Sprites/checkmark", 0);
		public static readonly SpriteIndex clock = new SpriteIndex("Sprites/clock", 0);
		public static readonly SpriteIndex connecting_bg = new SpriteIndex("Sprites/connecting_bg", 0);
		public static readonly SpriteIndex connection_morehelp_btn = new SpriteIndex("Sprites/connection_morehelp_btn", 0);
		public static readonly SpriteIndex connection_tryagain_btn = new SpriteIndex("Sprites/connection_tryagain_btn", 0);
		public static readonly SpriteIndex connecttoworkbench_btn = new SpriteIndex("Sprites/connecttoworkbench_btn", 0);
		public static readonly SpriteIndex continue_btn = new SpriteIndex("Sprites/continue_btn", 0);
		public static readonly SpriteIndex entertext_bg = new SpriteIndex("Sprites/entertext_bg", 0);
		public static readonly SpriteIndex garage_bg = new SpriteIndex("Sprites/garage_bg", 0);
		/// <summary>
		/// Character order puts garage_lightbg before garage_lighting_top because 'b' sorts before
		/// 'i'.
		/// </summary>
		public static readonly SpriteIndex garage_light = new SpriteIndex("Sprites/garage_light", 0);
		public static readonly SpriteIndex garage_lightbg = new SpriteIndex("Sprites/garage_lightbg", 0);
		public static readonly SpriteIndex garage_lighting_top = new SpriteIndex("Sprites/garage_lighting_top", 0);
		public static readonly SpriteIndex home_btn = new SpriteIndex("Sprites/home_btn", 0);
		public static readonly SpriteIndex learnmore_btn = new SpriteIndex("Sprites/learnmore_btn", 0);
		public static readonly SpriteIndex loader_bg = new SpriteIndex("Sprites/loader_bg", 0);
		public static readonly SpriteIndex loader_fill = new SpriteIndex("Sprites/loader_fill", 0);
		public static readonly SpriteIndex loader_top = new SpriteIndex("Sprites/loader_top", 0);
		public static readonly SpriteIndex lt_bg_blue = new SpriteIndex("Sprites/lt_bg_blue", 0);
		public static readonly SpriteIndex lt_bg_green = new SpriteIndex("Sprites/lt_bg_green", 0);
		public static readonly SpriteIndex lt_bg_lightblue = new SpriteIndex("Sprites/lt_bg_lightblue", 0);
		public static readonly SpriteIndex lt_bg_orange = new SpriteIndex("Sprites/lt_bg_orange", 0);
		public static readonly SpriteIndex lt_bg_purple = new SpriteIndex("Sprites/lt_bg_purple", 0);
		public static readonly SpriteIndex lt_bg_yellow = new SpriteIndex("Sprites/lt_bg_yellow", 0);
		public static readonly SpriteIndex lt_blue_blueprint = new SpriteIndex("Sprites/lt_blue_blueprint", 0);
		public static readonly SpriteIndex lt_green_blueprint = new SpriteIndex("Sprites/lt_green_blueprint", 0);
		/// <summary>
		/// Ordinal order puts every lt_ name before the ltsb_ names, because '_' has a lower code
		/// than 's'.
		/// </summary>
		public static readonly SpriteIndex lt_logo = new SpriteIndex("Sprites/lt_logo", 0);
		public static readonly SpriteIndex lt_logo_small = new SpriteIndex("Sprites/lt_logo_small", 0);
		public static readonly SpriteIndex lt_red_blueprint = new SpriteIndex("Sprites/lt_red_blueprint", 0);
		public static readonly SpriteIndex ltsb_fastforward = new SpriteIndex("Sprites/ltsb_fastforward", 0);
		public static readonly SpriteIndex ltsb_objectglow = new SpriteIndex("Sprites/ltsb_objectglow", 0);
		public static readonly SpriteIndex morehelp_btn_2 = new SpriteIndex("Sprites/morehelp_btn_2", 0);
		/// <summary>
		/// mute_off_btn and mute_on_btn are two sheets, not two frames of one sheet. Code that
		/// switches between them has to change which field it reads, and index stays 0 either way.
		/// </summary>
		public static readonly SpriteIndex mute_off_btn = new SpriteIndex("Sprites/mute_off_btn", 0);
		public static readonly SpriteIndex mute_on_btn = new SpriteIndex("Sprites/mute_on_btn", 0);
		public static readonly SpriteIndex name_selected_bg = new SpriteIndex("Sprites/name_selected_bg", 0);
		public static readonly SpriteIndex notnow_btn = new SpriteIndex("Sprites/notnow_btn", 0);
		public static readonly SpriteIndex number_bg = new SpriteIndex("Sprites/number_bg", 0);
		/// <summary>
		/// play_btn comes before playagain_bg because '_' has a lower character code than 'a'. The
		/// same rule puts top_bar before trophy_btn.
		/// </summary>
		public static readonly SpriteIndex play_btn = new SpriteIndex("Sprites/play_btn", 0);
		public static readonly SpriteIndex playagain_bg = new SpriteIndex("Sprites/playagain_bg", 0);
		public static readonly SpriteIndex question_mark = new SpriteIndex("Sprites/question_mark", 0);
		public static readonly SpriteIndex sim_users_bg = new SpriteIndex("Sprites/sim_users_bg", 0);
		/// <summary>
		/// DisplayStarBar gives this one SpriteIndex object to every star it builds. All stars in a
		/// bar therefore share the same path and frame, and comparing them with == always holds.
		/// </summary>
		public static readonly SpriteIndex star = new SpriteIndex("Sprites/star", 0);
		public static readonly SpriteIndex stickers_bg = new SpriteIndex("Sprites/stickers_bg", 0);
		public static readonly SpriteIndex title_top = new SpriteIndex("Sprites/title_top", 0);
		public static readonly SpriteIndex top_bar = new SpriteIndex("Sprites/top_bar", 0);
		public static readonly SpriteIndex trophy_btn = new SpriteIndex("Sprites/trophy_btn", 0);
		/// <summary>
		/// Each trophy picture below has its own sheet at frame 0. A trophy chosen at run time has
		/// to be mapped to one of these fields; nothing here looks one up by name.
		/// </summary>
		public static readonly SpriteIndex trophy_cup = new SpriteIndex("Sprites/trophy_cup", 0);
		public static readonly SpriteIndex trophy_hammer = new SpriteIndex("Sprites/trophy_hammer", 0);
		public static readonly SpriteIndex trophy_nail = new SpriteIndex("Sprites/trophy_nail", 0);
		public static readonly SpriteIndex trophy_plaque = new SpriteIndex("Sprites/trophy_plaque", 0);
		public static readonly SpriteIndex trophy_round = new SpriteIndex("Sprites/trophy_round", 0);
		public static readonly SpriteIndex trophy_saw = new SpriteIndex("Sprites/trophy_saw", 0);
		public static readonly SpriteIndex trophy_screw = new SpriteIndex("Sprites/trophy_screw", 0);
		public static readonly SpriteIndex trophy_toolbox = new SpriteIndex("Sprites/trophy_toolbox", 0);
		public static readonly SpriteIndex trophy_wheel = new SpriteIndex("Sprites/trophy_wheel", 0);
		public static readonly SpriteIndex trophyreward_bg = new SpriteIndex("Sprites/trophyreward_bg", 0);
		public static readonly SpriteIndex update_nbt = new SpriteIndex("Sprites/update_nbt", 0);
		/// <summary>
		/// white_block sorts before whitebox_connecting because '_' has a lower character code than
		/// 'b'.
		/// </summary>
		public static readonly SpriteIndex white_block = new SpriteIndex("Sprites/white_block", 0);
		public static readonly SpriteIndex whitebox_connecting = new SpriteIndex("Sprites/whitebox_connecting", 0);
		public static readonly SpriteIndex workbench_angle1_title = new SpriteIndex("Sprites/workbench_angle1_title", 0);
		public static readonly SpriteIndex workbench_mockup = new SpriteIndex("Sprites/workbench_mockup", 0);
		/// <summary>
		/// Fields stay in this ordinal sequence to the end of the class. A sprite added past
		/// workbench_truck goes after it only if its name also sorts later.
		/// </summary>
		public static readonly SpriteIndex workbench_truck = new SpriteIndex("Sprites/workbench_truck", 0);
	}
}
