/// <summary>
/// Holds three HardwareStateInformation snapshots, previous, current and primed, each created empty
/// in the constructor and returned by reference from read-only properties. Callers change state
/// through the returned objects rather than replacing them. dispose clears all three and drops the
/// references, so the properties return null afterwards.
/// </summary>
public class Hardware: ISubStateElement
{
	private HardwareStateInformation _previousState;
	private HardwareStateInformation _currentState;
	private HardwareStateInformation _primedState;
	
	//---------------------------------------------------------------------------------------------------------
	//	HARDWARE METHODS
	//---------------------------------------------------------------------------------------------------------
	
	public Hardware()
	{
		_previousState = new HardwareStateInformation();
		_currentState = new HardwareStateInformation();
		_primedState = new HardwareStateInformation();
	}
	
	public HardwareStateInformation previousState
	{
		get
		{
			return _previousState;
		}
	}
	
	public HardwareStateInformation currentState
	{
		get
		{
			return _currentState;
		}
	}
	
	public HardwareStateInformation primedState
	{
		get
		{
			return _primedState;
		}
	}
	
	public void dispose()
	{
		_previousState.dispose();
		_currentState.dispose();
		_primedState.dispose();
		_previousState = null;
		_currentState = null;
		_primedState = null;
	}
}
