/*
 * Stores a triangle as two lines sharing a first vertex and tests points against it; the third
 * edge joins the two line ends.
 */
using UnityEngine;

/// <summary>
/// Triangle based function for hit testing on a world object (geometric hit testing which is far more accurate than bounding boxes)
/// </summary>
public class WMTriangle
{
	private WMLine _side1;
	private WMLine _side2;
	public float angle;	
	
	public WMTriangle (float pX1, float pY1, float pX2, float pY2, float pX3, float pY3) {
		_side1 = new WMLine(pX1, pY1, pX2, pY2);
		_side2 = new WMLine(pX1, pY1, pX3, pY3);
		angle = 0;
	}
	
	/**
	* dispose
	 */
	
	public void dispose () {
		_side1.dispose();
		_side2.dispose();
		_side1 = null;
		_side2 = null;
	}
	
	private float _sign(WMPoint p1, WMPoint p2, WMPoint p3) {
		return (p1.x - p3.x) * (p2.y - p3.y) - (p2.x - p3.x) * (p1.y - p3.y);
	}
	
	/// <summary>
	/// Each sign is a 2D cross product giving the point's side of one edge. The point is inside
	/// when all three agree, and zero counts as non-negative.
	/// </summary>
	public bool containsWMPoint (WMPoint pPos) {
		bool b1, b2, b3;
		b1 = _sign(pPos, _side1.p0, _side1.p1) < 0.0f;
		b2 = _sign(pPos, _side1.p1, _side2.p1) < 0.0f;
		b3 = _sign(pPos, _side2.p1, _side1.p0) < 0.0f;
		
		return((b1 == b2) && (b2 == b3));
	}
	 
	/// <summary>
	/// Both sides turn around their shared first vertex, and angle keeps the running total within
	/// -180 to 180.
	/// </summary>
	public void rotate (float pAngle) {
		_side1.rotate(pAngle);
		_side2.rotate(pAngle);
		angle = WMMath.normalizeAngle(angle + pAngle);
	}
	
	public override string ToString ()
	{
		return "[WMTriangle] { p0 x: " + _side1.p0.x + " y: " + _side1.p0.y + " } { p1 x: " + _side1.p1.x + " y: " + _side1.p1.y + " } { p2 x: " + _side2.p1.x + " y: " + _side2.p1.y + " } ";
	}
}
