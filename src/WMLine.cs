/*
 * Keeps a 2D segment between p0 and p1 together with cached values derived from them: length
 * rounded to three decimals, direction vector, slope, y-intercept, unit normal and
 * parametricDenom. Every method that moves an end point finishes with _calcProperties. p0 and p1
 * return the live point objects, so editing them directly needs recalculate() afterwards.
 */
using UnityEngine;

public class WMLine 
{ 
	private WMPoint _p0, _p1, _normal, _vector, _parametricDenom;
	private float _slope, _yIntercept, _length, _inverseDeterminate, _xSegmentResult, _ySegmentResult;
	
	public WMLine (float pX0 = 0, float pY0 = 0, float pX1 = 0, float pY1 = 0) 
	{ 
		// The points must exist before toFloats runs, since it writes into them rather than
		// replacing them.
		_p0 = new WMPoint(); 
		_p1 = new WMPoint(); 
		_normal = new WMPoint(); 
		_vector = new WMPoint(); 
		_parametricDenom = new WMPoint();  
		toFloats(pX0, pY0, pX1, pY1); 
		_calcProperties();
	}
	
	public void dispose () {
		_p0 = null;
		_p1 = null; 
		_normal = null;
		_vector = null; 
		_parametricDenom = null;
	}
	
	public WMPoint p0 { get { return _p0; }}
	public WMPoint p1 { get { return _p1; }}
	public float slope { get { return _slope; }}
	public float yIntercept { get { return _yIntercept; }}
	public WMPoint normal { get { return _normal; }} 
	public WMPoint vector { get { return _vector; }}
	public WMPoint center { get { return new WMPoint(_p0.x + _vector.x / 2, _p0.y + _vector.y / 2); }}
	public float centerX { get { return _p0.x + _vector.x / 2; }}
	public float centerY { get { return _p0.y + _vector.y / 2; }}
	public WMPoint parametricDenom { get { return _parametricDenom; }}
		
	public float length 
	{
		get { return _length; }
		set 
		{ 
			// Scales the vector from p0 by value / length, so p1 stays on the same direction; p0
			// (0,0), p1 (3,4) and value 10 give factor 2 and p1 (6,8). A zero-length line is left
			// unchanged.
			if(length == 0) return;
			_p1.to(_p0.x + _vector.x * (value / length), _p0.y + _vector.y * (value / length), 0); 
			_calcProperties(); 
		} 
	}
	
	public void recalculate () { _calcProperties(); }
	
	/**
	 * Get point at some T along the line.
	 */
	public WMPoint getPointAtT (float t) { return new WMPoint(p0.x + _vector.x * t, p0.y + _vector.y * t); }
	
	/**
	 * Check if another line has the same x and y values.
	 */
	public bool equals (WMLine pLine) { return pLine.p0.equals(p0) && pLine.p1.equals(p1); }
	
	/**
	 * Flip the direction of the line.
	 */
	public void flip () { WMPoint temp = _p0.copy(); _p0.toPoint(_p1); _p1.toPoint(temp); temp = null; _calcProperties(); }
	
	/**
	 * Cleans up low precision numbers, initially used for fixing 0.00000000000001 != 0.
	 */
	public void clean () { _p0.clean(); _p1.clean(); _calcProperties(); }
	
	/**
	 * Returns a copy of the line.
	 */
	public WMLine copy () { return new WMLine().to(_p0, _p1); }
	
	/**
	 * Set the line to a different line.
	 */
	public WMLine to (WMPoint tp0, WMPoint tp1) { _p0.toPoint(tp0); _p1.toPoint(tp1); _calcProperties(); return this; }
	
	/**
	 * Set the line to a different line object.
	 */
	public WMLine toLine (WMLine pLine) { _p0.toPoint(pLine.p0); _p1.toPoint(pLine.p1); _calcProperties(); return this;}
	
	public WMLine toFloats (float p0x, float p0y, float p1x, float p1y) {
		_p0.to(p0x, p0y); _p1.to(p1x, p1y); _calcProperties();
		return this;
	}
	
	public WMLine originTo (float pX, float pY, float pZ = 0) { _p0.to(pX, pY, pZ); _calcProperties(); return this; }
	public void originToPoint (WMPoint pPoint) { _p0.toPoint(pPoint); _calcProperties(); }
	public void endTo (float pX, float pY, float pZ = 0) { _p1.to(pX, pY, pZ); _calcProperties(); }
	public void endToPoint (WMPoint pPoint) { _p1.toPoint(pPoint); _calcProperties(); }
	/// <summary>
	/// Turns the vector by pAngle degrees and rebuilds p1 from p0, so the line pivots around p0.
	/// </summary>
	public void rotate (float pAngle) { 
		_vector.rotate(pAngle); 
		_p1.toPoint(_p0.addPointCopy(_vector));
		_calcProperties();
	}
	public void rotateTo (float pAngle) {
		_vector.rotateTo(pAngle);
		_p1.toPoint(_p0.addPointCopy(_vector));
		_calcProperties();
	}
	
	/// <summary>
	/// Moves p0 back along the line by pDist; p0 (0,0), p1 (10,0) and pDist 2 give p0 (-2,0).
	/// </summary>
	public void shiftOrigin (float pDist) 
	{
		WMPoint t = _vector.reverseCopy();
		t.length = pDist;
		_p0.addPoint(t);
		t = null;
		_calcProperties();
	}
	
	public void shiftEnd (float pDist) { length += pDist; }

	private void _calcProperties () 
	{
		_length = Mathf.Round( Mathf.Sqrt((_p0.x - _p1.x) * (_p0.x - _p1.x) + (_p0.y - _p1.y) * (_p0.y - _p1.y))   * 1000)/1000f;

		_vector.to(p1.x - p0.x, p1.y - p0.y);
		
		_slope = _vector.y / _vector.x;
		
		// A vertical line makes the division above infinite or NaN, so slope becomes 100000 and
		// yIntercept is computed from a finite number.
		if(vector.x == 0) _slope = 100000;
		
		_yIntercept = p0.y - slope * p0.x;
		
		_parametricDenom.to(p1.x - p0.x, p1.y - p0.y);
		
		// The normal is (y, -x) scaled to unit length: vector (3,4) gives (0.8,-0.6).
		_vector.pseudoCross(_normal);		
		_normal.normalize();
	}
	
	/* Line Based Math Functions */
	
	public float testLineDot (WMLine pLine) { return _vector.dot( pLine.normal ); }
    
    /// <summary>
    /// The end of pLine moves along this line's normal by its perpendicular size. For this
    /// (0,0)-(1,0) and pLine (0,0)-(3,4): dot1 3, offset sqrt(25-9) = 4, end (3,0).
    /// </summary>
    public WMLine projectOntoLine(WMLine pLine)
	{
		float dot1 = pLine.vector.dot(vector.normalizeCopy());
		return new WMLine().to(pLine.p0, pLine.p1.addPointCopy(_normal.copyAndResize(Mathf.Sqrt(pLine.length * pLine.length - dot1 * dot1))));
	}	
	
	/// <summary>
	/// Takes t for each axis separately and passes when both lie in [0,1]; an axis with no extent
	/// yields 0. For (0,0)-(10,0), point (5,3) gives 0.5 and 0, so true.
	/// </summary>
	public bool testPointSegmentIntercept(WMPoint pPoint, bool pDebug = false)
	{
		if(_parametricDenom.x == 0) _xSegmentResult = 0;
		else _xSegmentResult = (pPoint.x - p0.x) / _parametricDenom.x;
		
		if(_parametricDenom.y == 0) _ySegmentResult = 0;
		else _ySegmentResult = (pPoint.y - p0.y) / _parametricDenom.y;
		
		if(pDebug) Debug.Log("Seg : " + _xSegmentResult + " , " + _ySegmentResult);
		
		if(_xSegmentResult >= 0 && _xSegmentResult <= 1 && _ySegmentResult >= 0 && _ySegmentResult <= 1) return true;
		else return false;
	}
	
		
	public override string ToString ()
	{
		return "[SolterexLine] {  (" + _p0.x + ", " + _p0.y + ", " + _p0.z + ") ~> (" + _p1.x + ", " + _p1.y + ", " + _p1.z + ") / Len: " + _length +") }";
	}
} 
