/*
 * Opens the sticker board as soon as the script is built and listens for flow events until it is
 * disposed. When the board closes, the script returns to the main menu if the stored location
 * string is "blueprints"; otherwise it marks itself complete.
 */
using System;

using UnityEngine;

public class ScriptStickers : Script
{
	public ScriptStickers(WorldMode pWorld) : base(pWorld) {
		ConstantsEvent.dispatchFlowEvent(FLOW.STICKERBOARD_OPEN);
	}
	
	/*****************************************************************************************************/
	
	protected override void _addEventListeners()
	{
		SoltaRa.instance.dispatcher.addEventListener(EVENT.FLOW, _onFlowEvent);
	}
	
	protected override void _removeEventListeners()
	{
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.FLOW, _onFlowEvent);
	}
	
	/****************************************************************************************************/
	
	private void _onFlowEvent(WMEvent pEvent) {
		// The event's id must be the name of a FLOW member for Enum.Parse to succeed.
		switch ((FLOW)Enum.Parse(typeof(FLOW), pEvent.data["id"].ToString())) {
			case FLOW.STICKERBOARD_CLOSE:
				if (SoltaRa.instance.getString(CLOUD.STRING_LOCATION) == "blueprints") {
					ConstantsEvent.dispatchFlowEvent(FLOW.RETURN_TO_MAIN_MENU);
				} else {
					setScriptComplete();
				}
				
				break;
		}
	}
}
