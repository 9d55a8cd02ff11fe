/*
 * Trivia question whose answer is the socket wrench. Following the base tray handling, an attach
 * while guesses are accepted sets CORRECT for the socket wrench and INCORRECT for any other tool,
 * the crescent wrench included. Other states and detaches change nothing, and chassis recess
 * events are ignored.
 */
using UnityEngine;

public class ScriptTriviaWrenchSocket : ScriptTrivia
{
	public ScriptTriviaWrenchSocket(WorldToolTrivia pWorld) : base(pWorld)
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
                        if (pItem == TOY_ITEM.WRENCH_SOCKET)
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
