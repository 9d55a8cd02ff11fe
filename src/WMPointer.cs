/*
 * Tracks one pointer gesture as a line from its press point to its latest point and classifies
 * that line as a swipe. begin resets the gesture. move and end extend the line's end and recompute
 * the swipe. update clears the fresh flag, so fresh is true only from begin until the next update.
 */
using UnityEngine;

public class WMPointer
{
	//================================================================================
	// Constants
	//--------------------------------------------------------------------------------
	private const float _DELTA_ALLOWANCE=30;



	//================================================================================
	// Variables
	//--------------------------------------------------------------------------------
	private string _id;
	private int _index;



	//================================================================================
	// Properties
	//--------------------------------------------------------------------------------
	public INPUT_PHASE phase { get; set; }
	/// <summary>
	/// line.p0 stays at the press point while line.p1 follows the pointer, so the origin and
	/// current positions are the two ends of one line.
	/// </summary>
	public WMPoint originPos { get { return line.p0; } }
	public WMPoint currentPos { get { return line.p1; } }
	public WMPoint lastPosition { get; set; }
	public WMLine line { get; set; }
	public POINTER_SWIPE swipe { get; set; }
	public bool consumed { get; set; }
	public bool down { get; set; }
	public bool fresh { get; set; }
	public string id { get { return _id; } }
	public int index { get { return _index; } set { _index=value; } }



	//================================================================================
	// Constructor
	//--------------------------------------------------------------------------------
	public WMPointer(string pId, int pIndex)
	{
		line=new WMLine(0, 0, 0, 0);
		lastPosition=new WMPoint(0, 0, 0);
		_id=pId;
		_index=pIndex;
		phase=INPUT_PHASE.UP;
		swipe=POINTER_SWIPE.NONE;
		consumed=false;
		down=false;
	}

	public void dispose()
	{
		line.dispose();
		line=null;
		lastPosition=null;
	}



	//================================================================================
	// Functions
	//--------------------------------------------------------------------------------
	public void begin(float pX, float pY)
	{
		line.toFloats(pX, pY, pX, pY);
		lastPosition.to(pX, pY, 0);
		consumed=false;
		down=true;
		fresh=true;
		phase=INPUT_PHASE.DOWN;
		swipe=POINTER_SWIPE.NONE;
	}

	public void move(float pX, float pY)
	{
		// lastPosition takes the old end before the line moves, so it holds the point from the
		// previous step.
		lastPosition.toPoint(line.p1);
		line.endTo(pX, pY, 0);
		_testSwipe();
		phase=INPUT_PHASE.MOVE;
	}

	public void end(float pX, float pY)
	{
		// down clears before the final position is recorded, and the swipe is still judged on the
		// released point.
		down=false;
		lastPosition.toPoint(line.p1);
		line.endTo(pX, pY, 0);
		_testSwipe();
		phase=INPUT_PHASE.UP;
	}

	/// <summary>
	/// A swipe needs one axis of the line's vector at 30 or more and the other under 30. Example:
	/// (45, 10) gives LEFT, (10, -40) gives DOWN and (45, 40) gives NONE.
	/// </summary>
	private void _testSwipe()
	{
		// Check X Axis
		if (Mathf.Abs(line.vector.x)>=_DELTA_ALLOWANCE && Mathf.Abs(line.vector.y)<_DELTA_ALLOWANCE)
		{
			if (line.vector.x>0) { swipe=POINTER_SWIPE.LEFT; } else { swipe=POINTER_SWIPE.RIGHT; }
		}

		// Check Y Axis
		else if (Mathf.Abs(line.vector.y)>=_DELTA_ALLOWANCE && Mathf.Abs(line.vector.x)<_DELTA_ALLOWANCE)
		{
			if (line.vector.y>0) { swipe=POINTER_SWIPE.UP; } else { swipe=POINTER_SWIPE.DOWN; }
		}

		// Just not swiping
		else { swipe=POINTER_SWIPE.NONE; }
	}

	public void update(float dt)
	{
		// Cleanup
		fresh=false;
	}
}
