/*
 * Trivia question whose answer is the pliers. Following the base tool-tray handling, an attach
 * during ACCEPT_GUESSES is graded CORRECT for pliers and INCORRECT for any other tool. Other
 * states and detach events leave the script as it is, and chassis recess events are ignored.
 */
using UnityEngine;

public class ScriptTriviaPliers : ScriptTrivia
{
	public ScriptTriviaPliers(WorldToolTrivia pWorld) : base(pWorld)
	{
	}
	
	override protected void _handleScriptStepToolTray(TOY_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		base._handleScriptStepToolTray(pItem, pEvent, pValue);
		switch (pEvent)
		{
            case TOY_EVENT.ATTACHED:
                switch (_state)
                {
                    case _SCRIPT_STATE.ACCEPT_GUESSES:
                        if (pItem == TOY_ITEM.PLIERS)
                            _setScriptState(_SCRIPT_STATE.CORRECT);
                        else
                            _setScriptState(_SCRIPT_STATE.INCORRECT);
                        break;
                }
                break;
            case TOY_EVENT.DETACHED:
                
                break;
		}
	}
    
    override protected void _handleScriptStepChassisRecess(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pValue)
    {}
}
