/*
 * Trophy base, top and color enums. Each starts with NONE = 0, so an unset field reads NONE.
 */
using UnityEngine;

public enum TrophyBase
{
    NONE = 0,

    BASE_1,
    BASE_2,
    BASE_3,
    BASE_4,
    BASE_5,
    BASE_6,
    BASE_7,
    BASE_8,
    BASE_9,
    BASE_10
}
public enum TrophyTop
{
    NONE = 0,

    CUP,
    HAMMER,
    NAIL,
    PLAQUE,
    ROUND,
    SAW,
    SCREW,
    TOOLBOX,
    WHEEL
}
public enum TrophyColor
{
    NONE = 0,

    YELLOW,
    RED,
    BROWN
}
