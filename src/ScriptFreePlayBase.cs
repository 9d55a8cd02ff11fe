/*
 * Base for free-play scripts: keeps the typed world and lets subclasses queue a follow-on script,
 * then complete themselves.
 */
using UnityEngine;

public class ScriptFreePlayBase : Script
{
	protected WorldFreePlay _worldFreePlay;

	public ScriptFreePlayBase( WorldFreePlay pWorld ) : base( pWorld )
	{
		_worldFreePlay = pWorld;
	}

	public override void dispose()
	{
		base.dispose();
		
		_worldFreePlay = null;
	}

	protected void _fireBranchScript<T>() where T : Script
	{
		_world.queueScript<T>();
		_setScriptComplete();
	}
}
