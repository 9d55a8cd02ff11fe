/*
 * Runs one scripted sequence over a WorldMode. On each update it either takes one queued hardware
 * step from the world's shared step queue or leaves the queue waiting, and subclasses react
 * through virtual hooks. A step that is taken first updates the matching hardware's current state,
 * then goes to the subclass handler, and then updates the previous state. Subclasses supply
 * listeners, per-frame work and initial checks. The state setter makes COMPLETE final, and after
 * that update does nothing.
 */
using System;

using UnityEngine;

public class Script
{
	protected enum _RUNNING_STATE
	{
		HANDLE,
		QUEUE,
		COMPLETE
	}
	
	protected WorldMode _world;
	/// <summary>
	/// Starts at its default value, HANDLE, which the constructor also sets; once it is COMPLETE it
	/// cannot change.
	/// </summary>
	protected _RUNNING_STATE _runningState;
	
	/*****************************************************************************************************/
	
	public Script(WorldMode pWorld)
	{
		_world = pWorld;
		
		// These virtual hooks run from the base constructor, before a subclass constructor body
		// has run, so overrides must not rely on fields that the subclass sets in its own
		// constructor.
		_addEventListeners();
		_setRunningState(_RUNNING_STATE.HANDLE);
		
		// Runs last, after the listeners are in place and the state is HANDLE.
		_checkInitialStates();
	}
	
	/// <summary>
	/// The world reference is cleared before the listeners are removed, so a _removeEventListeners
	/// override must not use _world.
	/// </summary>
	public virtual void dispose()
	{
		_world = null;
		
		_removeEventListeners();
	}
	
	/*****************************************************************************************************/
	
	protected virtual void _addEventListeners()
	{}
	
	protected virtual void _removeEventListeners()
	{}

	/*****************************************************************************************************/
	
	public void setScriptComplete() {
		_setScriptComplete();
	}
	
	public bool isComplete {
		get{ return _runningState == _RUNNING_STATE.COMPLETE; }
	}

	public virtual void update(float dt)
	{
		// Example: with three steps queued and the state at HANDLE, it takes three update calls to
		// drain them, one step per call; in QUEUE they stay queued until HANDLE returns.
		switch (_runningState) {
		case _RUNNING_STATE.HANDLE:
			_update(dt);
			// _update runs before the step is taken, so per-frame work sees the states from before
			// this frame's event.
			_checkStepQueue();
			break;
		case _RUNNING_STATE.QUEUE:
			_update(dt);
			break;
		case _RUNNING_STATE.COMPLETE:
			break;
		}
	}
	
	protected virtual void _update(float dt)
	{}

	/*****************************************************************************************************/
	
	private void _setRunningState(_RUNNING_STATE pState) {
		// Keeps COMPLETE terminal: any later request for HANDLE or QUEUE is ignored.
		if (_runningState == _RUNNING_STATE.COMPLETE) {
			return;
		}
		
		_runningState = pState;
	}
	
	protected void _setScriptQueueEvents() {
		_setRunningState(_RUNNING_STATE.QUEUE);
	}
	
	protected void _setScriptHandleEvents() {
		_setRunningState(_RUNNING_STATE.HANDLE);
	}
	
	protected virtual void _setScriptComplete() {
		_setRunningState(_RUNNING_STATE.COMPLETE);
	}
	
	/*****************************************************************************************************/
	
	private void _checkStepQueue()
	{
		// An empty queue leaves everything untouched.
		if (_world.scriptStepQueue.Count < 1) {
			return;
		}
		
		// The oldest step is removed before it is handled, so the next call does not see it again.
		ScriptStepData event_data = _world.scriptStepQueue[0];
		_world.scriptStepQueue.RemoveAt(0);
		
		// A step whose type matches neither case is still removed, and it is dropped without
		// effect.
		switch (event_data.type) {
			case SCRIPT_STEP_TYPE.TOOL_TRAY:	
				
					// The current state is set before the handler runs, so the handler sees the
					// hardware as it is after this event while the previous state still holds the
					// prior event; the previous state catches up only after the handler returns.
					_setCurrentStatesFromToolTrayEvent(event_data.tool_item, event_data.toyEvent, event_data.value);
					_handleScriptStepToolTray(event_data.tool_item, event_data.toyEvent, event_data.value);
					_setPreviousStatesFromToolTrayEvent(event_data.tool_item, event_data.toyEvent, event_data.value);
					
				break;
			case SCRIPT_STEP_TYPE.CHASSIS_RECESS:
				
					// Uses the same current, handle, previous order as the tool tray branch.
					_setCurrentStatesFromChassisRecessEvent(event_data.chassis_sender, event_data.chassis_item, event_data.toyEvent, event_data.value);
					_handleScriptStepChassisRecess(event_data.chassis_sender, event_data.chassis_item, event_data.toyEvent, event_data.value);
					_setPreviousStatesFromChassisRecessEvent(event_data.chassis_sender, event_data.chassis_item, event_data.toyEvent, event_data.value);
					
				break;
		}
	}
	
	/*****************************************************************************************************/
	
	protected virtual void _handleScriptStepToolTray(TOY_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		// The base handlers take no action for either event; subclasses override them to react.
		switch (pEvent) {
			case TOY_EVENT.DETACHED:
				break;
			case TOY_EVENT.ATTACHED:
				break;
		}
	}
	
	protected virtual void _handleScriptStepChassisRecess(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		switch (pEvent) {
			case TOY_EVENT.DETACHED:
				break;
			case TOY_EVENT.ATTACHED:
				break;
		}
	}
	
	/*****************************************************************************************************/
	
	public virtual void setPrimedStatesFromToolTrayEvent(TOY_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		// The step queue writes only the current and previous states; the primed state changes
		// through these public methods.
		_setStatesFromToolTrayEvent(_world.toolTray.primedState, pItem, pEvent, pValue);
	}
	
	public virtual void setPrimedStatesFromChassisRecessEvent(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		_setStatesFromChassisRecessEvent(_world.chassisRecess.primedState, pSender, pItem, pEvent, pValue);
	}
	
	protected virtual void _setCurrentStatesFromToolTrayEvent(TOY_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		_setStatesFromToolTrayEvent(_world.toolTray.currentState, pItem, pEvent, pValue);
	}
	
	protected virtual void _setCurrentStatesFromChassisRecessEvent(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		_setStatesFromChassisRecessEvent(_world.chassisRecess.currentState, pSender, pItem, pEvent, pValue);
	}
	
	protected virtual void _setPreviousStatesFromToolTrayEvent(TOY_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		_setStatesFromToolTrayEvent(_world.toolTray.previousState, pItem, pEvent, pValue);
	}
	
	protected virtual void _setPreviousStatesFromChassisRecessEvent(CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		_setStatesFromChassisRecessEvent(_world.chassisRecess.previousState, pSender, pItem, pEvent, pValue);
	}
	
	/// <summary>
	/// Maps each tool item to the STATE_TOOL of the same name: ATTACHED sets it and DETACHED leaves
	/// it. An item outside the nine listed, or any other event, changes nothing.
	/// </summary>
	protected virtual void _setStatesFromToolTrayEvent(HardwareStateInformation pStateInformation, TOY_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{
		switch (pEvent) {
			case TOY_EVENT.ATTACHED:
				
				switch (pItem) {
					case TOY_ITEM.DRILL:
						pStateInformation.setStateTool(STATE_TOOL.DRILL);
						break;
					case TOY_ITEM.HAMMER:
						pStateInformation.setStateTool(STATE_TOOL.HAMMER);
						break;
					case TOY_ITEM.LEVEL:
						pStateInformation.setStateTool(STATE_TOOL.LEVEL);
						break;
					case TOY_ITEM.MEASURING_TAPE:
						pStateInformation.setStateTool(STATE_TOOL.MEASURING_TAPE);
						break;
					case TOY_ITEM.PLIERS:
						pStateInformation.setStateTool(STATE_TOOL.PLIERS);
						break;
					case TOY_ITEM.SCREWDRIVER_FLAT:
						pStateInformation.setStateTool(STATE_TOOL.SCREWDRIVER_FLAT);
						break;
					case TOY_ITEM.SCREWDRIVER_PHILLIPS:
						pStateInformation.setStateTool(STATE_TOOL.SCREWDRIVER_PHILLIPS);
						break;
					case TOY_ITEM.WRENCH_CRESCENT:
						pStateInformation.setStateTool(STATE_TOOL.WRENCH_CRESCENT);
						break;
					case TOY_ITEM.WRENCH_SOCKET:
						pStateInformation.setStateTool(STATE_TOOL.WRENCH_SOCKET);
						break;
				}
				break;
			case TOY_EVENT.DETACHED:
				
				switch (pItem) {
					case TOY_ITEM.DRILL:
						pStateInformation.leaveStateTool(STATE_TOOL.DRILL);
						break;
					case TOY_ITEM.HAMMER:
						pStateInformation.leaveStateTool(STATE_TOOL.HAMMER);
						break;
					case TOY_ITEM.LEVEL:
						pStateInformation.leaveStateTool(STATE_TOOL.LEVEL);
						break;
					case TOY_ITEM.MEASURING_TAPE:
						pStateInformation.leaveStateTool(STATE_TOOL.MEASURING_TAPE);
						break;
					case TOY_ITEM.PLIERS:
						pStateInformation.leaveStateTool(STATE_TOOL.PLIERS);
						break;
					case TOY_ITEM.SCREWDRIVER_FLAT:
						pStateInformation.leaveStateTool(STATE_TOOL.SCREWDRIVER_FLAT);
						break;
					case TOY_ITEM.SCREWDRIVER_PHILLIPS:
						pStateInformation.leaveStateTool(STATE_TOOL.SCREWDRIVER_PHILLIPS);
						break;
					case TOY_ITEM.WRENCH_CRESCENT:
						pStateInformation.leaveStateTool(STATE_TOOL.WRENCH_CRESCENT);
						break;
					case TOY_ITEM.WRENCH_SOCKET:
						pStateInformation.leaveStateTool(STATE_TOOL.WRENCH_SOCKET);
						break;
				}
				break;
		}
	}
	
	/// <summary>
	/// Only port senders change state, and CHASSIS and NONE are skipped. ATTACHED records the
	/// converted item on the converted port, and DETACHED leaves that port. Example: TRUCK attached
	/// at PORT_3 sets STATE_CHASSIS.PORT_3 to STATE_PORT.TRUCK.
	/// </summary>
	protected virtual void _setStatesFromChassisRecessEvent(HardwareStateInformation pStateInformation, CHASSIS_SENDER pSender, CHASSIS_ITEM pItem, TOY_EVENT pEvent, float pValue)
	{		
		switch (pEvent) {
			case TOY_EVENT.ATTACHED:
				
				switch (pSender) {
					case CHASSIS_SENDER.CHASSIS:
						break;
					case CHASSIS_SENDER.NONE:
						break;
					default:
						pStateInformation.setStateChassisPort(chassisSenderToState(pSender), chassisItemToState(pItem));
						break;
				}
				break;
			case TOY_EVENT.DETACHED:
				
				switch (pSender) {
					case CHASSIS_SENDER.CHASSIS:
						break;
					case CHASSIS_SENDER.NONE:
						break;
					default:
						pStateInformation.leaveStateChassisPort(chassisSenderToState(pSender));
						break;
				}
				break;
		}
	}

	/*****************************************************************************************************/
	
	protected virtual void _checkInitialStates()
	{}
	
	/*****************************************************************************************************/
	
	public static STATE_CHASSIS chassisSenderToState(CHASSIS_SENDER pSender)
	{
		// Maps PORT_1 through PORT_9 by name; any other sender, CHASSIS included, gives
		// STATE_CHASSIS.NONE.
		switch (pSender) {
			case CHASSIS_SENDER.PORT_1:
				return(STATE_CHASSIS.PORT_1);
			case CHASSIS_SENDER.PORT_2:
				return(STATE_CHASSIS.PORT_2);
			case CHASSIS_SENDER.PORT_3:
				return(STATE_CHASSIS.PORT_3);
			case CHASSIS_SENDER.PORT_4:
				return(STATE_CHASSIS.PORT_4);
			case CHASSIS_SENDER.PORT_5:
				return(STATE_CHASSIS.PORT_5);
			case CHASSIS_SENDER.PORT_6:
				return(STATE_CHASSIS.PORT_6);
			case CHASSIS_SENDER.PORT_7:
				return(STATE_CHASSIS.PORT_7);
			case CHASSIS_SENDER.PORT_8:
				return(STATE_CHASSIS.PORT_8);
			case CHASSIS_SENDER.PORT_9:
				return(STATE_CHASSIS.PORT_9);
			default:
				return(STATE_CHASSIS.NONE);
		}
	}
	
	public static STATE_PORT chassisItemToState(CHASSIS_ITEM pItem)
	{
		// Any item other than CAR, BULLDOZER or TRUCK gives STATE_PORT.NONE.
		switch (pItem) {
			case CHASSIS_ITEM.CAR:
				return(STATE_PORT.CAR);
			case CHASSIS_ITEM.BULLDOZER:
				return(STATE_PORT.BULLDOZER);
			case CHASSIS_ITEM.TRUCK:
				return(STATE_PORT.TRUCK);
			default:
				return(STATE_PORT.NONE);
		}
	}
	
	/// <summary>
	/// Logs the tool tray's primed, current and previous tool states; the chassis recess case logs
	/// nothing.
	/// </summary>
	private void _debugPrintHardwareStatus(SCRIPT_STEP_TYPE pType)
	{
		switch (pType) {
			case SCRIPT_STEP_TYPE.TOOL_TRAY:
				
				Debug.Log("TOOL TRAY STATE\nCurrent State: " + _world.toolTray.currentState.stateTool);
				
				Debug.Log("Primed State: " + _world.toolTray.primedState.stateTool);
				Debug.Log("Current State: " + _world.toolTray.currentState.stateTool);
				Debug.Log("Previous State: " + _world.toolTray.previousState.stateTool);
				
				break;
			case SCRIPT_STEP_TYPE.CHASSIS_RECESS:
				
				break;
		}
	}
}
