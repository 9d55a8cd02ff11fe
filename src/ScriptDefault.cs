/*
 * Keeps all of Script's base behaviour and only logs a line each time a tool tray or chassis
 * recess step is handled, before passing the step to the base handlers, which take no action.
 */
using UnityEngine;

public class ScriptDefault : Script
{
	public ScriptDefault(WorldMode pWorld) : base(pWorld) {}

	protected override void _handleScriptStepToolTray(TOY_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		Debug.Log("[ScriptDefault](_handleScriptStepToolTray)");
		base._handleScriptStepToolTray(pItem, pEvent, pValue);
	}
	
	protected override void _handleScriptStepChassisRecess(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		Debug.Log("[ScriptDefault](_handleScriptStepChassisRecess)");
		base._handleScriptStepChassisRecess(pSender, pItem, pEvent, pValue);
	}
}
