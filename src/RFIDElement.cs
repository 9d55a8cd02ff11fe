/*
 * A hidden Element bound to one toy item and a Hardware reference. It tracks a three-state stage
 * flag that the isOn, isLeaving and isOff properties read.
 */
using UnityEngine;
using System.Collections.Generic;

public class RFIDElement:Element
{
	protected enum RFID_STAGE_STATE
	{
		OFF,
		ON,
		LEAVING
	}
	protected List<RFID_ACTION>				_actionQueue;
	protected RFIDElement.RFID_STAGE_STATE	_rfidStageState;
	protected Hardware						_hardware;
	protected TOY_ITEM						_toyItem;

	/// <summary>
	/// Starts OFF and invisible; the state changes only through the enter and leave completion
	/// handlers or through subclasses.
	/// </summary>
	public RFIDElement(Hardware hardware, TOY_ITEM toyItem, ElementProp pProp):base(pProp)
	{
		_hardware = hardware;
		_toyItem = toyItem;
		_rfidStageState = RFIDElement.RFID_STAGE_STATE.OFF;
		visible = false;
	}
	public bool isOn
	{
		get{ return _rfidStageState == RFIDElement.RFID_STAGE_STATE.ON;}
	}
	public bool isLeaving
	{
		get{ return _rfidStageState == RFIDElement.RFID_STAGE_STATE.LEAVING;}
	}
	public bool isOff
	{
		get{ return _rfidStageState == RFIDElement.RFID_STAGE_STATE.OFF;}
	}
	public TOY_ITEM toyItem
	{
		get{ return _toyItem;}
	}
	/// <summary>
	/// Takes params object[] so it fits any callback signature; the arguments are ignored and only
	/// the state moves to ON.
	/// </summary>
	protected virtual void _handleEnterComplete(params object[] parameters)
	{
		_rfidStageState = RFIDElement.RFID_STAGE_STATE.ON;
	}
	protected virtual void _handleLeaveComplete(params object[] parameters)
	{
		_rfidStageState = RFIDElement.RFID_STAGE_STATE.OFF;
	}
	/// <summary>
	/// The base is disposed first, then the Hardware reference is dropped.
	/// </summary>
	public override void dispose()
	{
		base.dispose();
		_hardware = null;
	}
}
