/*
 * Fix It Fast script whose state changes only store the state, so construction neither asks for a
 * clue nor accepts guesses.
 */
using UnityEngine;

public class ScriptFixItFastStart : ScriptFixItFast
{
	public ScriptFixItFastStart(WorldFixItFast pWorld) : base (pWorld) { }
	
	protected override void _setScriptState(_SCRIPT_STATE pState)
	{
		_state = pState;
	}
}
