/*
 * Pairs a chassis item with the port it belongs on, and matches reports true only when both the
 * given sender and item equal the stored pair. matches takes the sender first, unlike the
 * constructor.
 */
using UnityEngine;

public class BlueprintStep
{
	private CHASSIS_ITEM _item;
	private CHASSIS_SENDER _port;
	
	/*****************************************************************************************************/
	
	public BlueprintStep(CHASSIS_ITEM pItem, CHASSIS_SENDER pSender)
	{
		_item = pItem;
		_port = pSender;
	}
	
	/*****************************************************************************************************/
	
	public CHASSIS_ITEM item	{ get{ return _item; } }
	public CHASSIS_SENDER port	{ get{ return _port; } }
	
	/*****************************************************************************************************/
	
	public bool matches(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem) {
		return (pItem == _item && pSender == _port);
	}
}
