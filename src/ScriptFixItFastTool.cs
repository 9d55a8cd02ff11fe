/*
 * Adds answer checking to the Fix It Fast state machine. Subclasses override _tools to return the
 * accepted tools, which the constructor reads once into _correctTools. When a tool is attached
 * during ACCEPT_GUESSES, the base handler first records it as the guess, then Contains chooses
 * between CORRECT and INCORRECT, and either state passes that tool to the world.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScriptFixItFastTool : ScriptFixItFast
{
	private List<TOY_ITEM> _correctTools;

	public ScriptFixItFastTool(WorldFixItFast pWorld) : base(pWorld)
	{
		// The getter is read once here, after the base constructor has already cascaded into
		// ACCEPT_GUESSES, and the list is then reused for every guess.
		_correctTools = _tools;
	}

	//////////////////////////////////////////////////////////////////
	// VIRTUALS
	//////////////////////////////////////////////////////////////////
	protected virtual List<TOY_ITEM> _tools { get { return null; } }

	//////////////////////////////////////////////////////////////////
	// OVERRIDES
	//////////////////////////////////////////////////////////////////
	public override void dispose()
	{
		base.dispose();
		_correctTools = null;
	}

	protected override void _handleScriptStepToolTray(TOY_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		// The base call must come first so _guessedTool holds this tool before the CORRECT or
		// INCORRECT handler passes it to the world.
		base._handleScriptStepToolTray (pItem, pEvent, pValue);

		switch (pEvent) 
		{
			case TOY_EVENT.ATTACHED:
				switch (_state) 
				{
					case _SCRIPT_STATE.ACCEPT_GUESSES:
						if(_correctTools.Contains(pItem))
						{
							_setScriptState(_SCRIPT_STATE.CORRECT);
						}
						else
						{
							_setScriptState(_SCRIPT_STATE.INCORRECT);
						}
						break;
				}
				break;
			
			case TOY_EVENT.DETACHED:
				break;
				
			default:
				break;
		}
	}
	
	protected override void _handleScriptStepChassisRecess(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pValue) { }
}
