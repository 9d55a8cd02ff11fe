using System;
using UnityEngine;

/// <summary>
/// Little utility class for math-related things
/// </summary>
public class WMMath 
{ 
	/// <summary>
	/// Shared scratch points reused by every static call. This avoids allocation but means these
	/// methods are not reentrant or thread safe.
	/// </summary>
	private static WMPoint _angleP1 = new WMPoint(); 
	private static WMPoint _prevToPos = new WMPoint(); 
	private static WMPoint _distCheck = new WMPoint(); 
	private static WMPoint _prevToNextUnit = new WMPoint(); 
	private static WMPoint _vectorMath = new WMPoint(); 
		
	/// <summary>
	/// Get the distance between two WMPoints for stage collissions, etc.
	/// </summary>
	
	public static float distBetweenPoints (WMPoint p0, WMPoint p1)  {
  		return Mathf.Abs( Mathf.Sqrt((p0.x-p1.x)*(p0.x-p1.x)+(p0.y-p1.y)*(p0.y-p1.y)) );
  	}
	
	/// <summary>
	/// Convert an angle to a specific face. Used for sprite facing
	/// </summary>
	
	public static int angleToFaceMapping (float pAngle, int pFaces) {
		// The +90 shifts zero degrees to a different axis before the faces are bucketed. The
		// result is then moved into [0, 360] to match the buckets below.
		pAngle = normalizeAngle(pAngle + 90);
		if(pAngle < 0) pAngle += 360;
		// Integer division: 360 / 7 is 51, so a face count that does not divide 360 leaves the
		// buckets uneven.
		var degPerSide = 360 / pFaces;
		var halfSide = degPerSide / 2.0f;
		
		if(pAngle < halfSide || pAngle > 360 - halfSide) return 1;
		
		for(int i = 1; i < pFaces; i++) { if(pAngle < halfSide + degPerSide * i) return i + 1; }
		
		return 1;
	}
	
	/// <summary>
	/// Force an angle to be between -180 and 180
	/// </summary>
	
	public static float normalizeAngle (float pAngle) {
		while(pAngle < -180) pAngle += 360;
		while(pAngle > 180) pAngle -= 360;
		return pAngle;
	}
	
	/// <summary>
	/// Rotate a Vector3 point around a pivot on any axis.
	/// </summary>
	
	public static Vector3 rotateAroundPoint (Vector3 pPoint, Vector3 pPivot, Quaternion pAngle) {
		return pAngle * (pPoint - pPivot) + pPivot;
	}

	
	/// <summary>
	/// Changes the precision of decimals in a float point number, for a cleaner result
	/// </summary>
	
	public static float cleanFloat ( float pNumber, float pDecimals ) {
		// Floors rather than rounds, and pDecimals is a multiplier. For example, 1.239 with 100
		// gives 1.23.
		return( Mathf.Floor( pNumber * pDecimals) ) / pDecimals;
	}
	
	/// <summary>
	/// Helper function to rotate an entity around it's position in order to 
	/// maintain y axis positioning.
	/// </summary>
	
	public static void roatePointInGameSpace (WMPoint pPoint, float pX, float pY, float pZ, float pRot) {
		// Rotates in the z/x plane by storing z as x and x as y, then swaps back, so the y height
		// is never touched.
		pPoint.to(pZ, pX);
		pPoint.rotate(pRot);
		pPoint.to(pPoint.y, pY, pPoint.x);
	}
	
	/// <summary>
	/// Get the angle formed by the direction of two xy space coordinates.
	/// </summary>
	
	public static float angleBetweenPoints(WMPoint p0, WMPoint p1) {
		_angleP1.toPoint(p0);
		_angleP1.subtractPoint(p1);
		
		return _angleP1.angle;
	}
	
	/// <summary>
	/// Get the amount of progress on the length of a line
	/// </summary>
	
	public static float pointProgress(WMPoint pPoint, WMLine pLine) {
		_prevToPos.toPoint(pPoint);
		_prevToPos.subtractPoint( pLine.p0 );
		
		_prevToNextUnit.toPoint( pLine.p1 );
		_prevToNextUnit.subtractPoint( pLine.p0 );
		// Unit direction of the line, used to project the point onto it.
		_prevToNextUnit.normalize();
		
		return _prevToPos.dot( _prevToNextUnit ) / pLine.vector.length;
	}
	
	/// <summary>
	/// Get the distance between a point and a line.
	/// </summary>
	
	public static float pointToLineDistance(WMPoint pPoint, WMLine pLine) {
		_prevToPos.toPoint(pPoint); 
		_prevToPos.subtractPoint(pLine.p0);
		
		_prevToNextUnit.toPoint(pLine.p1); 
		_prevToNextUnit.subtractPoint(pLine.p0); 
		_prevToNextUnit.normalize();
		
		float dot = _prevToPos.dot(_prevToNextUnit);

		// Points behind p0 by this measure count as infinitely far away.
		if(dot < 0) return Mathf.Infinity;

		_distCheck.toPoint(_prevToNextUnit); 
		_distCheck.normalizeTo(dot);
		
		_vectorMath.toPoint(_prevToPos); 	
		_vectorMath.subtractPoint(_distCheck);
	
		return _vectorMath.length;
	}
}
