/*
 * Records which tool states are active and which port state each chassis slot holds. Tool states
 * are an ordered list with the newest first and no duplicates. Each chassis port maps to one port
 * state, and a port already present keeps its value until leaveStateChassisPort removes it.
 * dispose clears and nulls both collections, so no call may follow it.
 */
using System.Collections.Generic;

public class HardwareStateInformation
{
	protected List<STATE_TOOL> _stateTools;
	protected Dictionary<STATE_CHASSIS, STATE_PORT> _stateChassis;
	
	public HardwareStateInformation()
	{
		_stateTools = new List<STATE_TOOL>();
		_stateChassis = new Dictionary<STATE_CHASSIS, STATE_PORT >();
	}
	
	public List<STATE_TOOL> stateTools
	{
		get
		{
			return _stateTools;
		}
	}
	
	public Dictionary<STATE_CHASSIS, STATE_PORT> stateChassis
	{
		get
		{
			return _stateChassis;
		}
	}
	
	/// <summary>
	/// The most recently set tool still in the list, or NONE when the list is empty.
	/// </summary>
	public STATE_TOOL stateTool
	{
		get
		{
			if ( _stateTools.Count > 0 )
			{
				return _stateTools[0];
			}
			
			return STATE_TOOL.NONE;
		}
	}
	
	public void dispose()
	{
		_stateTools.Clear();
		_stateChassis.Clear();
		
		_stateTools = null;
		_stateChassis = null;
	}
	
	public bool hasActiveToolState( STATE_TOOL pState )
	{
		return _stateTools.Contains( pState );
	}
	
	public bool hasActivePortState( STATE_CHASSIS pPort, STATE_PORT pItem )
	{
		if ( _stateChassis.ContainsKey( pPort ) && _stateChassis[pPort] == pItem )
		{
			return true;
		}
		
		return false;
	}
	
	public bool hasNoToolState()
	{
		return _stateTools.Count == 0;
	}
	
	/// <summary>
	/// True only when the port is present with a state other than NONE; a missing port or a NONE
	/// value gives false.
	/// </summary>
	public bool hasNoPortState( STATE_CHASSIS pPort )
	{
		if ( _stateChassis.ContainsKey( pPort ) && _stateChassis[pPort] != STATE_PORT.NONE )
		{
			return true;
		}
		
		return false;
	}
	
	public bool hasAnyPortState()
	{
		// Any non-NONE value gives true; an empty map, or one holding only NONE values, gives
		// false.
		foreach (STATE_CHASSIS key in _stateChassis.Keys)
		{
			if ( _stateChassis[key] != STATE_PORT.NONE )
			{
				return true;
			}
		}
		
		return false;
	}
	
	public void setStateTool( STATE_TOOL pTool )
	{
		if ( !_stateTools.Contains( pTool ) )
		{
			// Inserting at index 0 keeps the newest tool first for stateTool; setting a tool that
			// is already present does not move it forward.
			_stateTools.Insert( 0, pTool );
		}
	}
	
	public void setStateChassisPort( STATE_CHASSIS pPort, STATE_PORT pItem )
	{
		// An existing port is never overwritten: setting port A to X and then to Y leaves X, so
		// leaveStateChassisPort must come first.
		if ( !_stateChassis.ContainsKey( pPort ) )
		{
			_stateChassis.Add( pPort, pItem );
		}
	}
	
	public void leaveStateTool( STATE_TOOL pTool )
	{
		if ( _stateTools.Contains( pTool ) )
		{
			_stateTools.Remove( pTool );
		}
	}
	
	public void leaveStateChassisPort( STATE_CHASSIS pPort )
	{
		if ( _stateChassis.ContainsKey( pPort ) )
		{
			_stateChassis.Remove( pPort );
		}
	}
}
