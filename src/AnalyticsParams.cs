/// <summary>
/// Enums for mode names and parameter keys, each numbered from zero.
/// </summary>
public enum MODE_NAME
{
    Blueprints = 0,
    Freeplay,
    ToolTrivia,
    FixItFast
}

public enum PARAM_NAME
{
    EventType = 0,
    Difficulty,
    BlueprintType,
    ModeName,
    Duration
}
