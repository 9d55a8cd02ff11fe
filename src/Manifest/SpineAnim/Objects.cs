/*
 * Groups fixed name strings into static classes, one class per set of names. Each class holds only
 * public const string fields, with no methods or state. Every field except NONE holds a value
 * spelled exactly like its own identifier, and NONE holds the empty string in every class. Because
 * the fields are const, the compiler copies each value into the code that reads it. That lets
 * callers use them as switch case labels, but changing a value means rebuilding every assembly
 * that reads it. Classes, and the fields inside each class, run in ordinal (byte) order, with
 * uppercase NONE ahead of the lowercase names.
 */
namespace Manifest.SpineAnim
{
	/// <summary>
	/// Names here are built as object_tool, the reverse of the tool_object order used in Tools, so
	/// Objects.birdhouse_drill corresponds to Tools.drill_birdhouse. Most pairings come as three
	/// fields: the bare pairing plus _enter and _exit. A few names, such as rabbit_still or
	/// unicycle_wheel_spin, carry no tool word. Not every pairing in Tools has a counterpart here:
	/// Tools.wrench_sewing exists, but there is no sewing_wrench.
	/// </summary>
	public static class Objects
	{
		/// <summary>
		/// Every class in this namespace repeats NONE with the same empty value, so Objects.NONE ==
		/// Tools.NONE is true. A plain string compare therefore cannot tell which class a NONE came
		/// from.
		/// </summary>
		public const string NONE = "";
		/// <summary>
		/// This is the three-field pattern: the bare pairing, then _enter and _exit. Tools mirrors
		/// it as level_axle, level_axle_enter and level_axle_exit, each with an extra _fif twin
		/// there.
		/// </summary>
		public const string axle_level = "axle_level";
		public const string axle_level_enter = "axle_level_enter";
		public const string axle_level_exit = "axle_level_exit";
		/// <summary>
		/// This sorts ahead of birdhouse_drill because '2' (0x32) comes before '_' (0x5F). Unlike
		/// most pairings it has no _enter or _exit field here, although Tools does have
		/// hammer_birdhouse2_enter and hammer_birdhouse2_exit.
		/// </summary>
		public const string birdhouse2_hammer = "birdhouse2_hammer";
		public const string birdhouse_drill = "birdhouse_drill";
		/// <summary>
		/// Only the birdhouse, boat and robot drill pairings carry the arrow_enter, arrow_exit and
		/// arrow_idle trio. car_drill, dozer_drill and truck_drill have no arrow names.
		/// </summary>
		public const string birdhouse_drill_arrow_enter = "birdhouse_drill_arrow_enter";
		public const string birdhouse_drill_arrow_exit = "birdhouse_drill_arrow_exit";
		public const string birdhouse_drill_arrow_idle = "birdhouse_drill_arrow_idle";
		public const string birdhouse_drill_enter = "birdhouse_drill_enter";
		public const string birdhouse_drill_exit = "birdhouse_drill_exit";
		public const string birdhouse_hammer = "birdhouse_hammer";
		public const string birdhouse_hammer_enter = "birdhouse_hammer_enter";
		public const string birdhouse_hammer_exit = "birdhouse_hammer_exit";
		public const string birdhouse_pliers = "birdhouse_pliers";
		public const string birdhouse_pliers_enter = "birdhouse_pliers_enter";
		public const string birdhouse_pliers_exit = "birdhouse_pliers_exit";
		public const string birdhouse_tape = "birdhouse_tape";
		public const string birdhouse_tape_enter = "birdhouse_tape_enter";
		public const string birdhouse_tape_exit = "birdhouse_tape_exit";
		public const string boat_drill = "boat_drill";
		public const string boat_drill_arrow_enter = "boat_drill_arrow_enter";
		public const string boat_drill_arrow_exit = "boat_drill_arrow_exit";
		public const string boat_drill_arrow_idle = "boat_drill_arrow_idle";
		public const string boat_drill_enter = "boat_drill_enter";
		public const string boat_drill_exit = "boat_drill_exit";
		/// <summary>
		/// This is a bare name only: there is no car_drill_enter or car_drill_exit. car_phillips
		/// just below has both, and Tools does have drill_car_enter and drill_car_exit.
		/// </summary>
		public const string car_drill = "car_drill";
		public const string car_phillips = "car_phillips";
		public const string car_phillips_enter = "car_phillips_enter";
		public const string car_phillips_exit = "car_phillips_exit";
		public const string dozer_drill = "dozer_drill";
		public const string dozer_drill_enter = "dozer_drill_enter";
		public const string dozer_drill_exit = "dozer_drill_exit";
		public const string dozer_phillips = "dozer_phillips";
		public const string dozer_phillips_enter = "dozer_phillips_enter";
		public const string dozer_phillips_exit = "dozer_phillips_exit";
		/// <summary>
		/// frame_level and axle_level are the two pairings that use the level tool; Tools lists
		/// them as level_frame and level_axle.
		/// </summary>
		public const string frame_level = "frame_level";
		public const string frame_level_enter = "frame_level_enter";
		public const string frame_level_exit = "frame_level_exit";
		/// <summary>
		/// horse_flat, toolbox_flat and train_flat are the flat pairings here, matching
		/// Tools.flat_horse, flat_toolbox and flat_train with the words swapped.
		/// </summary>
		public const string horse_flat = "horse_flat";
		public const string horse_flat_enter = "horse_flat_enter";
		public const string horse_flat_exit = "horse_flat_exit";
		public const string plane_hammer = "plane_hammer";
		public const string plane_hammer_enter = "plane_hammer_enter";
		public const string plane_hammer_exit = "plane_hammer_exit";
		/// <summary>
		/// The rabbit entries mix one tool pairing (rabbit_wrench with _enter and _exit) with names
		/// that carry no tool word: two bolt names, two still names and a wheel spin.
		/// </summary>
		public const string rabbit_bolt_large_gone = "rabbit_bolt_large_gone";
		public const string rabbit_bolt_small_gone = "rabbit_bolt_small_gone";
		public const string rabbit_still = "rabbit_still";
		public const string rabbit_still2 = "rabbit_still2";
		public const string rabbit_wheel_spin = "rabbit_wheel_spin";
		public const string rabbit_wrench = "rabbit_wrench";
		public const string rabbit_wrench_enter = "rabbit_wrench_enter";
		public const string rabbit_wrench_exit = "rabbit_wrench_exit";
		public const string robot_drill = "robot_drill";
		public const string robot_drill_arrow_enter = "robot_drill_arrow_enter";
		public const string robot_drill_arrow_exit = "robot_drill_arrow_exit";
		public const string robot_drill_arrow_idle = "robot_drill_arrow_idle";
		public const string robot_drill_enter = "robot_drill_enter";
		public const string robot_drill_exit = "robot_drill_exit";
		public const string robot_tape = "robot_tape";
		public const string robot_tape_enter = "robot_tape_enter";
		public const string robot_tape_exit = "robot_tape_exit";
		public const string rocket_hammer = "rocket_hammer";
		public const string rocket_hammer_enter = "rocket_hammer_enter";
		public const string rocket_hammer_exit = "rocket_hammer_exit";
		public const string rocket_pliers = "rocket_pliers";
		public const string rocket_pliers_enter = "rocket_pliers_enter";
		public const string rocket_pliers_exit = "rocket_pliers_exit";
		/// <summary>
		/// The four socket pairings here (sewing, skateboard, unicycle, wheelbarrow) each have
		/// _enter and _exit. The wrench pairings with the same objects in Tools have no entry in
		/// this class.
		/// </summary>
		public const string sewing_socket = "sewing_socket";
		public const string sewing_socket_enter = "sewing_socket_enter";
		public const string sewing_socket_exit = "sewing_socket_exit";
		public const string skateboard_socket = "skateboard_socket";
		public const string skateboard_socket_enter = "skateboard_socket_enter";
		public const string skateboard_socket_exit = "skateboard_socket_exit";
		public const string stool_hammer = "stool_hammer";
		public const string stool_hammer_enter = "stool_hammer_enter";
		public const string stool_hammer_exit = "stool_hammer_exit";
		public const string stool_tape = "stool_tape";
		public const string stool_tape_enter = "stool_tape_enter";
		public const string stool_tape_exit = "stool_tape_exit";
		public const string toolbox_flat = "toolbox_flat";
		public const string toolbox_flat_enter = "toolbox_flat_enter";
		public const string toolbox_flat_exit = "toolbox_flat_exit";
		/// <summary>
		/// tractor_wrench and rabbit_wrench are the only wrench pairings in this class.
		/// </summary>
		public const string tractor_wrench = "tractor_wrench";
		public const string tractor_wrench_enter = "tractor_wrench_enter";
		public const string tractor_wrench_exit = "tractor_wrench_exit";
		public const string train_flat = "train_flat";
		public const string train_flat_enter = "train_flat_enter";
		public const string train_flat_exit = "train_flat_exit";
		public const string train_hammer = "train_hammer";
		public const string train_hammer_enter = "train_hammer_enter";
		public const string train_hammer_exit = "train_hammer_exit";
		public const string train_tape = "train_tape";
		public const string train_tape_enter = "train_tape_enter";
		public const string train_tape_exit = "train_tape_exit";
		public const string truck_drill = "truck_drill";
		public const string truck_drill_enter = "truck_drill_enter";
		public const string truck_drill_exit = "truck_drill_exit";
		public const string truck_phillips = "truck_phillips";
		public const string truck_phillips_enter = "truck_phillips_enter";
		public const string truck_phillips_exit = "truck_phillips_exit";
		public const string unicycle_socket = "unicycle_socket";
		public const string unicycle_socket_enter = "unicycle_socket_enter";
		public const string unicycle_socket_exit = "unicycle_socket_exit";
		/// <summary>
		/// The unicycle and wheelbarrow sets each add a still name pair ending bolt_off and
		/// bolt_on. Only unicycle adds wheel spin names, numbered wheel_spin and wheel_spin2 in the
		/// same way as rabbit_still and rabbit_still2.
		/// </summary>
		public const string unicycle_still_bolt_off = "unicycle_still_bolt_off";
		public const string unicycle_still_bolt_on = "unicycle_still_bolt_on";
		public const string unicycle_wheel_spin = "unicycle_wheel_spin";
		public const string unicycle_wheel_spin2 = "unicycle_wheel_spin2";
		public const string wheel_hammer = "wheel_hammer";
		public const string wheel_hammer_enter = "wheel_hammer_enter";
		public const string wheel_hammer_exit = "wheel_hammer_exit";
		public const string wheel_pliers = "wheel_pliers";
		public const string wheel_pliers_enter = "wheel_pliers_enter";
		public const string wheel_pliers_exit = "wheel_pliers_exit";
		public const string wheelbarrow_socket = "wheelbarrow_socket";
		public const string wheelbarrow_socket_enter = "wheelbarrow_socket_enter";
		public const string wheelbarrow_socket_exit = "wheelbarrow_socket_exit";
		public const string wheelbarrow_still_bolt_off = "wheelbarrow_still_bolt_off";
		public const string wheelbarrow_still_bolt_on = "wheelbarrow_still_bolt_on";
	}

	/// <summary>
	/// This class has the same eight values as PliersCharacter and SocketWrenchCharacter, field for
	/// field. Since the strings are equal, code that holds only the string cannot tell which of the
	/// three classes it came from; the character has to be known some other way.
	/// </summary>
	public static class PhillipsheadCharacter
	{
		public const string NONE = "";
		/// <summary>
		/// Only cheer_1 has a number suffix. The jump names are listed down, in, out, up, which is
		/// plain ordinal order.
		/// </summary>
		public const string cheer_1 = "cheer_1";
		public const string idle = "idle";
		public const string jump_down = "jump_down";
		public const string jump_in = "jump_in";
		public const string jump_out = "jump_out";
		public const string jump_up = "jump_up";
		public const string wave = "wave";
	}

	/// <summary>
	/// This is a field-for-field copy of PhillipsheadCharacter. A change to one of the three
	/// character classes is not carried into the others.
	/// </summary>
	public static class PliersCharacter
	{
		public const string NONE = "";
		public const string cheer_1 = "cheer_1";
		public const string idle = "idle";
		public const string jump_down = "jump_down";
		public const string jump_in = "jump_in";
		public const string jump_out = "jump_out";
		public const string jump_up = "jump_up";
		public const string wave = "wave";
	}

	/// <summary>
	/// There are three names after NONE. crowd sorts before crowd_disappear because the shorter
	/// string is a prefix of the longer one.
	/// </summary>
	public static class RaceCarEndReward1
	{
		public const string NONE = "";
		public const string confetti = "confetti";
		public const string crowd = "crowd";
		public const string crowd_disappear = "crowd_disappear";
	}

	/// <summary>
	/// RaceCarEndReward2 and RaceCarEndReward3 hold the same single name, so their values compare
	/// equal even though they are separate classes.
	/// </summary>
	public static class RaceCarEndReward2
	{
		public const string NONE = "";
		public const string bg_animation = "bg_animation";
	}

	/// <summary>
	/// Its bg_animation is a separate symbol from RaceCarEndReward2.bg_animation, even though the
	/// two strings match.
	/// </summary>
	public static class RaceCarEndReward3
	{
		public const string NONE = "";
		public const string bg_animation = "bg_animation";
	}

	/// <summary>
	/// There are only two names besides NONE: loosey and tighty.
	/// </summary>
	public static class RoundArrow
	{
		public const string NONE = "";
		public const string loosey = "loosey";
		public const string tighty = "tighty";
	}

	/// <summary>
	/// This is the third copy of the character set, with the same values as PhillipsheadCharacter
	/// and PliersCharacter.
	/// </summary>
	public static class SocketWrenchCharacter
	{
		public const string NONE = "";
		public const string cheer_1 = "cheer_1";
		public const string idle = "idle";
		public const string jump_down = "jump_down";
		public const string jump_in = "jump_in";
		public const string jump_out = "jump_out";
		public const string jump_up = "jump_up";
		public const string wave = "wave";
	}

	/// <summary>
	/// idle_1 through idle_4 are four numbered names. place_down is listed before placed because
	/// '_' sorts before 'd'.
	/// </summary>
	public static class Sticker
	{
		public const string NONE = "";
		public const string docked = "docked";
		public const string idle_1 = "idle_1";
		public const string idle_2 = "idle_2";
		public const string idle_3 = "idle_3";
		public const string idle_4 = "idle_4";
		public const string move = "move";
		public const string pickup = "pickup";
		public const string place_down = "place_down";
		public const string placed = "placed";
	}

	/// <summary>
	/// Names here are built as tool_action (drill_insert, flat_spin, phillips_insert) and cover
	/// only drill, flat and phillips. None of them appears in Tools: Tools has flat_enter but not
	/// flat_enter_idle, and it has no insert or spin names.
	/// </summary>
	public static class ToolExample
	{
		public const string NONE = "";
		/// <summary>
		/// drill has only insert and spin. flat and phillips also have enter_idle and enter_leave,
		/// and only flat adds insert_screw.
		/// </summary>
		public const string drill_insert = "drill_insert";
		public const string drill_spin = "drill_spin";
		public const string flat_enter_idle = "flat_enter_idle";
		public const string flat_enter_leave = "flat_enter_leave";
		public const string flat_insert = "flat_insert";
		public const string flat_insert_screw = "flat_insert_screw";
		public const string flat_spin = "flat_spin";
		public const string phillips_enter_idle = "phillips_enter_idle";
		public const string phillips_enter_leave = "phillips_enter_leave";
		public const string phillips_insert = "phillips_insert";
		public const string phillips_spin = "phillips_spin";
	}

	/// <summary>
	/// Names here are built as tool, tool_object or tool_action, using the tool words drill, flat,
	/// hammer, level, phillips, pliers, socket, tape and wrench. Every _enter, _exit, _pop_in and
	/// _pop_out field has a twin with _fif appended, listed right after it.
	/// </summary>
	public static class Tools
	{
		public const string NONE = "";
		/// <summary>
		/// clear_tray is the one field in this class that starts with no tool word.
		/// </summary>
		public const string clear_tray = "clear_tray";
		/// <summary>
		/// Each of the nine bare tool names starts the same set: _enter, _exit, _pop_in and
		/// _pop_out with their _fif twins, plus _still_black. That gives ten fields per tool,
		/// counting the bare name, before any object pairing or extra action.
		/// </summary>
		public const string drill = "drill";
		/// <summary>
		/// Each object pairing gives five fields: the bare pairing, _enter, _enter_fif, _exit and
		/// _exit_fif. Here drill_birdhouse matches Objects.birdhouse_drill with the two words
		/// swapped.
		/// </summary>
		public const string drill_birdhouse = "drill_birdhouse";
		public const string drill_birdhouse_enter = "drill_birdhouse_enter";
		public const string drill_birdhouse_enter_fif = "drill_birdhouse_enter_fif";
		public const string drill_birdhouse_exit = "drill_birdhouse_exit";
		public const string drill_birdhouse_exit_fif = "drill_birdhouse_exit_fif";
		public const string drill_boat = "drill_boat";
		public const string drill_boat_enter = "drill_boat_enter";
		public const string drill_boat_enter_fif = "drill_boat_enter_fif";
		public const string drill_boat_exit = "drill_boat_exit";
		public const string drill_boat_exit_fif = "drill_boat_exit_fif";
		public const string drill_car = "drill_car";
		public const string drill_car_enter = "drill_car_enter";
		public const string drill_car_enter_fif = "drill_car_enter_fif";
		public const string drill_car_exit = "drill_car_exit";
		public const string drill_car_exit_fif = "drill_car_exit_fif";
		public const string drill_dozer = "drill_dozer";
		public const string drill_dozer_enter = "drill_dozer_enter";
		public const string drill_dozer_enter_fif = "drill_dozer_enter_fif";
		public const string drill_dozer_exit = "drill_dozer_exit";
		public const string drill_dozer_exit_fif = "drill_dozer_exit_fif";
		public const string drill_enter = "drill_enter";
		public const string drill_enter_fif = "drill_enter_fif";
		public const string drill_exit = "drill_exit";
		public const string drill_exit_fif = "drill_exit_fif";
		/// <summary>
		/// drill_on sits among the drill names as an extra, with no _fif twin and no enter or exit
		/// pair.
		/// </summary>
		public const string drill_on = "drill_on";
		public const string drill_pop_in = "drill_pop_in";
		public const string drill_pop_in_fif = "drill_pop_in_fif";
		public const string drill_pop_out = "drill_pop_out";
		public const string drill_pop_out_fif = "drill_pop_out_fif";
		public const string drill_robot = "drill_robot";
		public const string drill_robot_enter = "drill_robot_enter";
		public const string drill_robot_enter_fif = "drill_robot_enter_fif";
		public const string drill_robot_exit = "drill_robot_exit";
		public const string drill_robot_exit_fif = "drill_robot_exit_fif";
		public const string drill_still_black = "drill_still_black";
		public const string drill_truck = "drill_truck";
		public const string drill_truck_enter = "drill_truck_enter";
		public const string drill_truck_enter_fif = "drill_truck_enter_fif";
		public const string drill_truck_exit = "drill_truck_exit";
		public const string drill_truck_exit_fif = "drill_truck_exit_fif";
		public const string flat = "flat";
		public const string flat_enter = "flat_enter";
		public const string flat_enter_fif = "flat_enter_fif";
		public const string flat_exit = "flat_exit";
		public const string flat_exit_fif = "flat_exit_fif";
		public const string flat_horse = "flat_horse";
		public const string flat_horse_enter = "flat_horse_enter";
		public const string flat_horse_enter_fif = "flat_horse_enter_fif";
		public const string flat_horse_exit = "flat_horse_exit";
		public const string flat_horse_exit_fif = "flat_horse_exit_fif";
		public const string flat_pop_in = "flat_pop_in";
		public const string flat_pop_in_fif = "flat_pop_in_fif";
		public const string flat_pop_out = "flat_pop_out";
		public const string flat_pop_out_fif = "flat_pop_out_fif";
		/// <summary>
		/// flat_rotate_1 and phillips_rotate_1 end in _1, while socket_rotate has no number, so
		/// callers must use each exact spelling.
		/// </summary>
		public const string flat_rotate_1 = "flat_rotate_1";
		public const string flat_still_black = "flat_still_black";
		public const string flat_toolbox = "flat_toolbox";
		public const string flat_toolbox_enter = "flat_toolbox_enter";
		public const string flat_toolbox_enter_fif = "flat_toolbox_enter_fif";
		public const string flat_toolbox_exit = "flat_toolbox_exit";
		public const string flat_toolbox_exit_fif = "flat_toolbox_exit_fif";
		public const string flat_train = "flat_train";
		public const string flat_train_enter = "flat_train_enter";
		public const string flat_train_enter_fif = "flat_train_enter_fif";
		public const string flat_train_exit = "flat_train_exit";
		public const string flat_train_exit_fif = "flat_train_exit_fif";
		public const string hammer = "hammer";
		public const string hammer_birdhouse = "hammer_birdhouse";
		/// <summary>
		/// hammer_birdhouse2 and its four variants come before hammer_birdhouse_enter because '2'
		/// sorts before '_'.
		/// </summary>
		public const string hammer_birdhouse2 = "hammer_birdhouse2";
		public const string hammer_birdhouse2_enter = "hammer_birdhouse2_enter";
		public const string hammer_birdhouse2_enter_fif = "hammer_birdhouse2_enter_fif";
		public const string hammer_birdhouse2_exit = "hammer_birdhouse2_exit";
		public const string hammer_birdhouse2_exit_fif = "hammer_birdhouse2_exit_fif";
		public const string hammer_birdhouse_enter = "hammer_birdhouse_enter";
		public const string hammer_birdhouse_enter_fif = "hammer_birdhouse_enter_fif";
		public const string hammer_birdhouse_exit = "hammer_birdhouse_exit";
		public const string hammer_birdhouse_exit_fif = "hammer_birdhouse_exit_fif";
		public const string hammer_enter = "hammer_enter";
		public const string hammer_enter_fif = "hammer_enter_fif";
		public const string hammer_exit = "hammer_exit";
		public const string hammer_exit_fif = "hammer_exit_fif";
		public const string hammer_plane = "hammer_plane";
		public const string hammer_plane_enter = "hammer_plane_enter";
		public const string hammer_plane_enter_fif = "hammer_plane_enter_fif";
		public const string hammer_plane_exit = "hammer_plane_exit";
		public const string hammer_plane_exit_fif = "hammer_plane_exit_fif";
		public const string hammer_pop_in = "hammer_pop_in";
		public const string hammer_pop_in_fif = "hammer_pop_in_fif";
		public const string hammer_pop_out = "hammer_pop_out";
		public const string hammer_pop_out_fif = "hammer_pop_out_fif";
		public const string hammer_rocket = "hammer_rocket";
		public const string hammer_rocket_enter = "hammer_rocket_enter";
		public const string hammer_rocket_enter_fif = "hammer_rocket_enter_fif";
		public const string hammer_rocket_exit = "hammer_rocket_exit";
		public const string hammer_rocket_exit_fif = "hammer_rocket_exit_fif";
		public const string hammer_still_black = "hammer_still_black";
		public const string hammer_stool = "hammer_stool";
		public const string hammer_stool_enter = "hammer_stool_enter";
		public const string hammer_stool_enter_fif = "hammer_stool_enter_fif";
		public const string hammer_stool_exit = "hammer_stool_exit";
		public const string hammer_stool_exit_fif = "hammer_stool_exit_fif";
		public const string hammer_train = "hammer_train";
		public const string hammer_train_enter = "hammer_train_enter";
		public const string hammer_train_enter_fif = "hammer_train_enter_fif";
		public const string hammer_train_exit = "hammer_train_exit";
		public const string hammer_train_exit_fif = "hammer_train_exit_fif";
		public const string hammer_wheel = "hammer_wheel";
		public const string hammer_wheel_enter = "hammer_wheel_enter";
		public const string hammer_wheel_enter_fif = "hammer_wheel_enter_fif";
		public const string hammer_wheel_exit = "hammer_wheel_exit";
		public const string hammer_wheel_exit_fif = "hammer_wheel_exit_fif";
		public const string level = "level";
		public const string level_axle = "level_axle";
		public const string level_axle_enter = "level_axle_enter";
		public const string level_axle_enter_fif = "level_axle_enter_fif";
		public const string level_axle_exit = "level_axle_exit";
		public const string level_axle_exit_fif = "level_axle_exit_fif";
		/// <summary>
		/// level_down is the only level name outside the shared per-tool set and the pairings.
		/// </summary>
		public const string level_down = "level_down";
		public const string level_enter = "level_enter";
		public const string level_enter_fif = "level_enter_fif";
		public const string level_exit = "level_exit";
		public const string level_exit_fif = "level_exit_fif";
		public const string level_frame = "level_frame";
		public const string level_frame_enter = "level_frame_enter";
		public const string level_frame_enter_fif = "level_frame_enter_fif";
		public const string level_frame_exit = "level_frame_exit";
		public const string level_frame_exit_fif = "level_frame_exit_fif";
		public const string level_pop_in = "level_pop_in";
		public const string level_pop_in_fif = "level_pop_in_fif";
		public const string level_pop_out = "level_pop_out";
		public const string level_pop_out_fif = "level_pop_out_fif";
		public const string level_still_black = "level_still_black";
		public const string phillips = "phillips";
		public const string phillips_car = "phillips_car";
		public const string phillips_car_enter = "phillips_car_enter";
		public const string phillips_car_enter_fif = "phillips_car_enter_fif";
		public const string phillips_car_exit = "phillips_car_exit";
		public const string phillips_car_exit_fif = "phillips_car_exit_fif";
		public const string phillips_dozer = "phillips_dozer";
		public const string phillips_dozer_enter = "phillips_dozer_enter";
		public const string phillips_dozer_enter_fif = "phillips_dozer_enter_fif";
		public const string phillips_dozer_exit = "phillips_dozer_exit";
		public const string phillips_dozer_exit_fif = "phillips_dozer_exit_fif";
		public const string phillips_enter = "phillips_enter";
		public const string phillips_enter_fif = "phillips_enter_fif";
		public const string phillips_exit = "phillips_exit";
		public const string phillips_exit_fif = "phillips_exit_fif";
		public const string phillips_pop_in = "phillips_pop_in";
		public const string phillips_pop_in_fif = "phillips_pop_in_fif";
		public const string phillips_pop_out = "phillips_pop_out";
		public const string phillips_pop_out_fif = "phillips_pop_out_fif";
		public const string phillips_rotate_1 = "phillips_rotate_1";
		public const string phillips_still_black = "phillips_still_black";
		public const string phillips_truck = "phillips_truck";
		public const string phillips_truck_enter = "phillips_truck_enter";
		public const string phillips_truck_enter_fif = "phillips_truck_enter_fif";
		public const string phillips_truck_exit = "phillips_truck_exit";
		public const string phillips_truck_exit_fif = "phillips_truck_exit_fif";
		public const string pliers = "pliers";
		public const string pliers_birdhouse = "pliers_birdhouse";
		public const string pliers_birdhouse_enter = "pliers_birdhouse_enter";
		public const string pliers_birdhouse_enter_fif = "pliers_birdhouse_enter_fif";
		public const string pliers_birdhouse_exit = "pliers_birdhouse_exit";
		public const string pliers_birdhouse_exit_fif = "pliers_birdhouse_exit_fif";
		/// <summary>
		/// pliers_clamp_test and wrench_jaw_test are the two names here that end in _test.
		/// </summary>
		public const string pliers_clamp_test = "pliers_clamp_test";
		public const string pliers_enter = "pliers_enter";
		public const string pliers_enter_fif = "pliers_enter_fif";
		public const string pliers_exit = "pliers_exit";
		public const string pliers_exit_fif = "pliers_exit_fif";
		public const string pliers_pop_in = "pliers_pop_in";
		public const string pliers_pop_in_fif = "pliers_pop_in_fif";
		public const string pliers_pop_out = "pliers_pop_out";
		public const string pliers_pop_out_fif = "pliers_pop_out_fif";
		public const string pliers_rocket = "pliers_rocket";
		public const string pliers_rocket_enter = "pliers_rocket_enter";
		public const string pliers_rocket_enter_fif = "pliers_rocket_enter_fif";
		public const string pliers_rocket_exit = "pliers_rocket_exit";
		public const string pliers_rocket_exit_fif = "pliers_rocket_exit_fif";
		public const string pliers_still_black = "pliers_still_black";
		public const string pliers_wheel = "pliers_wheel";
		public const string pliers_wheel_enter = "pliers_wheel_enter";
		public const string pliers_wheel_enter_fif = "pliers_wheel_enter_fif";
		public const string pliers_wheel_exit = "pliers_wheel_exit";
		public const string pliers_wheel_exit_fif = "pliers_wheel_exit_fif";
		public const string socket = "socket";
		public const string socket_enter = "socket_enter";
		public const string socket_enter_fif = "socket_enter_fif";
		public const string socket_exit = "socket_exit";
		public const string socket_exit_fif = "socket_exit_fif";
		public const string socket_pop_in = "socket_pop_in";
		public const string socket_pop_in_fif = "socket_pop_in_fif";
		public const string socket_pop_out = "socket_pop_out";
		public const string socket_pop_out_fif = "socket_pop_out_fif";
		public const string socket_rotate = "socket_rotate";
		public const string socket_sewing = "socket_sewing";
		public const string socket_sewing_enter = "socket_sewing_enter";
		public const string socket_sewing_enter_fif = "socket_sewing_enter_fif";
		public const string socket_sewing_exit = "socket_sewing_exit";
		public const string socket_sewing_exit_fif = "socket_sewing_exit_fif";
		public const string socket_skateboard = "socket_skateboard";
		public const string socket_skateboard_enter = "socket_skateboard_enter";
		public const string socket_skateboard_enter_fif = "socket_skateboard_enter_fif";
		public const string socket_skateboard_exit = "socket_skateboard_exit";
		public const string socket_skateboard_exit_fif = "socket_skateboard_exit_fif";
		public const string socket_still_black = "socket_still_black";
		public const string socket_unicycle = "socket_unicycle";
		public const string socket_unicycle_enter = "socket_unicycle_enter";
		public const string socket_unicycle_enter_fif = "socket_unicycle_enter_fif";
		public const string socket_unicycle_exit = "socket_unicycle_exit";
		public const string socket_unicycle_exit_fif = "socket_unicycle_exit_fif";
		public const string socket_wheelbarrow = "socket_wheelbarrow";
		public const string socket_wheelbarrow_enter = "socket_wheelbarrow_enter";
		public const string socket_wheelbarrow_enter_fif = "socket_wheelbarrow_enter_fif";
		public const string socket_wheelbarrow_exit = "socket_wheelbarrow_exit";
		public const string socket_wheelbarrow_exit_fif = "socket_wheelbarrow_exit_fif";
		public const string tape = "tape";
		public const string tape_birdhouse = "tape_birdhouse";
		public const string tape_birdhouse_enter = "tape_birdhouse_enter";
		public const string tape_birdhouse_enter_fif = "tape_birdhouse_enter_fif";
		public const string tape_birdhouse_exit = "tape_birdhouse_exit";
		public const string tape_birdhouse_exit_fif = "tape_birdhouse_exit_fif";
		public const string tape_enter = "tape_enter";
		public const string tape_enter_fif = "tape_enter_fif";
		public const string tape_exit = "tape_exit";
		public const string tape_exit_fif = "tape_exit_fif";
		/// <summary>
		/// tape_extend_1 lands after tape_exit_fif because, at the first differing character, 'i'
		/// sorts before 't'.
		/// </summary>
		public const string tape_extend_1 = "tape_extend_1";
		public const string tape_pop_in = "tape_pop_in";
		public const string tape_pop_in_fif = "tape_pop_in_fif";
		public const string tape_pop_out = "tape_pop_out";
		public const string tape_pop_out_fif = "tape_pop_out_fif";
		public const string tape_robot = "tape_robot";
		public const string tape_robot_enter = "tape_robot_enter";
		public const string tape_robot_enter_fif = "tape_robot_enter_fif";
		public const string tape_robot_exit = "tape_robot_exit";
		public const string tape_robot_exit_fif = "tape_robot_exit_fif";
		public const string tape_still_black = "tape_still_black";
		public const string tape_stool = "tape_stool";
		public const string tape_stool_enter = "tape_stool_enter";
		public const string tape_stool_enter_fif = "tape_stool_enter_fif";
		public const string tape_stool_exit = "tape_stool_exit";
		public const string tape_stool_exit_fif = "tape_stool_exit_fif";
		public const string tape_train = "tape_train";
		public const string tape_train_enter = "tape_train_enter";
		public const string tape_train_enter_fif = "tape_train_enter_fif";
		public const string tape_train_exit = "tape_train_exit";
		public const string tape_train_exit_fif = "tape_train_exit_fif";
		public const string wrench = "wrench";
		/// <summary>
		/// wrench_bolt_large and wrench_bolt_small are the only fields here named by size. Objects
		/// uses the same size words in rabbit_bolt_large_gone and rabbit_bolt_small_gone.
		/// </summary>
		public const string wrench_bolt_large = "wrench_bolt_large";
		public const string wrench_bolt_small = "wrench_bolt_small";
		public const string wrench_enter = "wrench_enter";
		public const string wrench_enter_fif = "wrench_enter_fif";
		public const string wrench_exit = "wrench_exit";
		public const string wrench_exit_fif = "wrench_exit_fif";
		public const string wrench_jaw_test = "wrench_jaw_test";
		public const string wrench_pop_in = "wrench_pop_in";
		public const string wrench_pop_in_fif = "wrench_pop_in_fif";
		public const string wrench_pop_out = "wrench_pop_out";
		public const string wrench_pop_out_fif = "wrench_pop_out_fif";
		public const string wrench_rabbit = "wrench_rabbit";
		public const string wrench_rabbit_enter = "wrench_rabbit_enter";
		public const string wrench_rabbit_enter_fif = "wrench_rabbit_enter_fif";
		public const string wrench_rabbit_exit = "wrench_rabbit_exit";
		public const string wrench_rabbit_exit_fif = "wrench_rabbit_exit_fif";
		/// <summary>
		/// wrench_sewing, wrench_skateboard, wrench_unicycle and wrench_wheelbarrow share their
		/// objects with socket pairings above.
		/// </summary>
		public const string wrench_sewing = "wrench_sewing";
		public const string wrench_sewing_enter = "wrench_sewing_enter";
		public const string wrench_sewing_enter_fif = "wrench_sewing_enter_fif";
		public const string wrench_sewing_exit = "wrench_sewing_exit";
		public const string wrench_sewing_exit_fif = "wrench_sewing_exit_fif";
		public const string wrench_skateboard = "wrench_skateboard";
		public const string wrench_skateboard_enter = "wrench_skateboard_enter";
		public const string wrench_skateboard_enter_fif = "wrench_skateboard_enter_fif";
		public const string wrench_skateboard_exit = "wrench_skateboard_exit";
		public const string wrench_skateboard_exit_fif = "wrench_skateboard_exit_fif";
		public const string wrench_still_black = "wrench_still_black";
		public const string wrench_tractor = "wrench_tractor";
		public const string wrench_tractor_enter = "wrench_tractor_enter";
		public const string wrench_tractor_enter_fif = "wrench_tractor_enter_fif";
		public const string wrench_tractor_exit = "wrench_tractor_exit";
		public const string wrench_tractor_exit_fif = "wrench_tractor_exit_fif";
		public const string wrench_unicycle = "wrench_unicycle";
		public const string wrench_unicycle_enter = "wrench_unicycle_enter";
		public const string wrench_unicycle_enter_fif = "wrench_unicycle_enter_fif";
		public const string wrench_unicycle_exit = "wrench_unicycle_exit";
		public const string wrench_unicycle_exit_fif = "wrench_unicycle_exit_fif";
		public const string wrench_wheelbarrow = "wrench_wheelbarrow";
		public const string wrench_wheelbarrow_enter = "wrench_wheelbarrow_enter";
		public const string wrench_wheelbarrow_enter_fif = "wrench_wheelbarrow_enter_fif";
		public const string wrench_wheelbarrow_exit = "wrench_wheelbarrow_exit";
		public const string wrench_wheelbarrow_exit_fif = "wrench_wheelbarrow_exit_fif";
	}

	/// <summary>
	/// Every name here starts with bench_ except wiggle. bench_activate, bench_activated and
	/// bench_deactivate differ only by a letter or a prefix. A slip typed as a literal would still
	/// compile as another plausible name, while a misspelt field name would not.
	/// </summary>
	public static class ToolsDown
	{
		public const string NONE = "";
		public const string bench_activate = "bench_activate";
		public const string bench_activated = "bench_activated";
		public const string bench_deactivate = "bench_deactivate";
		/// <summary>
		/// Unlike in Tools, _fif here is not a trailing twin of each name. bench_fif and
		/// bench_fif_glow stand beside bench_still and bench_still_glow, and bench_still_slideback
		/// has no fif form.
		/// </summary>
		public const string bench_fif = "bench_fif";
		public const string bench_fif_glow = "bench_fif_glow";
		public const string bench_still = "bench_still";
		public const string bench_still_glow = "bench_still_glow";
		public const string bench_still_slideback = "bench_still_slideback";
		public const string wiggle = "wiggle";
	}

	/// <summary>
	/// There are two names besides NONE: enter and hand.
	/// </summary>
	public static class TouchScreenPrompt
	{
		public const string NONE = "";
		public const string enter = "enter";
		public const string hand = "hand";
	}

	/// <summary>
	/// There is one name besides NONE: intro.
	/// </summary>
	public static class TrophyBG
	{
		public const string NONE = "";
		public const string intro = "intro";
	}

	/// <summary>
	/// All five names start with blueprints_, and the three tilt names sort as arrow, down, up.
	/// </summary>
	public static class WorkbenchSpine
	{
		public const string NONE = "";
		public const string blueprints_fadeout = "blueprints_fadeout";
		public const string blueprints_intro = "blueprints_intro";
		public const string blueprints_tilt_arrow = "blueprints_tilt_arrow";
		public const string blueprints_tilt_down = "blueprints_tilt_down";
		public const string blueprints_tilt_up = "blueprints_tilt_up";
	}
}
