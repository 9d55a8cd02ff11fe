/// <summary>
/// Menu-start script whose constructor passes the world to the base and calls
/// _setScriptQueueEvents.
/// </summary>
public class ScriptBlueprintsMenuStart : Script
{

    public ScriptBlueprintsMenuStart(WorldMode pWorld) : base(pWorld)
    {
        _setScriptQueueEvents();
    }
}
