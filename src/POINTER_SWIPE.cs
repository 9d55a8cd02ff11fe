/// <summary>
/// Swipe directions: NONE is the zero default and DOWN is four.
/// </summary>
public enum POINTER_SWIPE
{
    NONE = 0,

    LEFT,
    RIGHT,
    UP,
    DOWN,
}
