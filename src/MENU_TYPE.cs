/// <summary>
/// An internal menu enum; NONE is zero and BLUEPRINTS is four.
/// </summary>
internal enum MENU_TYPE
{
    NONE = 0,

    FREE_PLAY,
    FIX_IT_FAST,
    TOOL_TRIVIA,
    BLUEPRINTS
}
