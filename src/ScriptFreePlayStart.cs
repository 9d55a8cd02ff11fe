/*
 * Free-play start script that adds nothing to ScriptFreePlayBase.
 */
using UnityEngine;

public class ScriptFreePlayStart : ScriptFreePlayBase
{
    public ScriptFreePlayStart(WorldFreePlay pWorld) : base(pWorld)
    {
        
    }
}
