/*
 * Trivia question that accepts either wrench. After the base tool-tray handling, an attach during
 * ACCEPT_GUESSES is graded: the crescent or socket wrench gives CORRECT, and any other tool gives
 * INCORRECT. Attaches in other states and detach events do nothing, and chassis recess events are
 * ignored.
 */
using UnityEngine;

public class ScriptTriviaWrenchEither : ScriptTrivia
{
	public ScriptTriviaWrenchEither(WorldToolTrivia pWorld) : base(pWorld)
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
                        // Both wrench cases share the CORRECT branch, and all other items fall to
                        // default and become INCORRECT.
                        switch (pItem)
                        {
                            case TOY_ITEM.WRENCH_CRESCENT:
                            case TOY_ITEM.WRENCH_SOCKET:
                                _setScriptState(_SCRIPT_STATE.CORRECT);
                                break;
                            default:
                                _setScriptState(_SCRIPT_STATE.INCORRECT);
                                break;
                        }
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
