/// <summary>
/// TOY_ACTION starts at ENTER = 0 and has no NONE member, unlike TOY_EVENT.
/// </summary>
public enum TOY_ACTION
{
    ENTER = 0,
    LEAVE,
    CUSTOM
}

public enum TOY_EVENT
{
    NONE = 0,

    ATTACHED,
    DETACHED
}
