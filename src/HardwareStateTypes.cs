/*
 * Declares an interface that exposes a previous, current and primed HardwareStateInformation. It
 * also declares enums for RFID actions, input sources, hardware slots, script steps, toy items,
 * tools, chassis ports and port vehicles.
 */
using UnityEngine;

public interface ISubStateElement
{
    HardwareStateInformation previousState { get; }
    HardwareStateInformation currentState { get; }
    HardwareStateInformation primedState { get; }
}

public enum RFID_ACTION
{
    NONE = 0,
    ENTER,
    LEAVE,
    SPECIAL
}

public enum INPUT_TYPE
{
    MOUSE = 0,
    MOUSER,
    PLAYER_LEFT,
    PLAYER_RIGHT,
    PLAYER_UP,
    PLAYER_DOWN,
    UI_DENY,
    UI_OK,
    DEBUG_SIMULATOR,
    DEBUG_STICKERBOARD
}

public enum STATE_HARDWARE
{
    NONE = 0,

    WORKBENCH,
    TOOL_TRAY,

    CHASSIS_RECESS
}

/// <summary>
/// The numbers differ from STATE_HARDWARE: TOOL_TRAY is 0 here but 2 there, so a cast between the
/// two does not keep the name.
/// </summary>
public enum SCRIPT_STEP_TYPE
{
    TOOL_TRAY = 0,
    CHASSIS_RECESS
}

public enum TOY_ITEM
{
    NONE = 0,

    DRILL,
    MEASURING_TAPE,
    HAMMER,
    WRENCH_CRESCENT,
    WRENCH_SOCKET,
    SCREWDRIVER_FLAT,
    SCREWDRIVER_PHILLIPS,
    PLIERS,
    LEVEL
}

/// <summary>
/// Lists the same members in the same order as TOY_ITEM, so a cast between the two keeps the name,
/// for example DRILL is 1 in both.
/// </summary>
public enum STATE_TOOL
{
    NONE = 0,

    DRILL,
    MEASURING_TAPE,
    HAMMER,
    WRENCH_CRESCENT,
    WRENCH_SOCKET,
    SCREWDRIVER_FLAT,
    SCREWDRIVER_PHILLIPS,
    PLIERS,
    LEVEL
}

public enum STATE_CHASSIS
{
    NONE = 0,

    PORT_1,
    PORT_2,
    PORT_3,
    PORT_4,
    PORT_5,
    PORT_6,
    PORT_7,
    PORT_8,
    PORT_9,
}

public enum STATE_PORT
{
    NONE = 0,

    CAR,
    TRUCK,
    BULLDOZER
}
