using UnityEngine;

/// <summary>
/// A Two Dimensional Point
/// </summary> 
public class WMPoint 
{
	private float _length;

	/// <summary>
	/// The constructor rounds the coordinates to three decimals. The to and add setters do not.
	/// </summary>
	public WMPoint (float pX = 0, float pY = 0, float pZ = 0) {
		x = pX;
		y = pY;
		z = pZ;
		clean();
		calculateLength();
	}
	
/* Positional Information */
	
	/// <summary>
	/// X / Y / Z
	/// </summary>

	public float x { get; set; }
	public float y { get; set; }
	public float z { get; set; }
	
	/// <summary>
	/// Angle from northern equator
	/// </summary>

	public float angle { get { return (Mathf.Atan2(y,x)*180/Mathf.PI); } }
	
	/// <summary>
	/// Round the x/y/z coordinates to three decimals
	/// </summary>
	
	public WMPoint clean () {
		x = Mathf.Round(x * 1000)/1000f;
		y = Mathf.Round(y * 1000)/1000f;
		z = Mathf.Round(z * 1000)/1000f;
		return this;
	}
	
	/// <summary>
	/// Set the x/y/z coordinates without additive math
	/// </summary>
	
	public WMPoint to (float pX, float pY, float pZ = 0) {
		x = pX;
		y = pY;
		z = pZ;
		calculateLength();
		return this;
	}
	
	/// <summary>
	/// Copy another point without additive math
	/// </summary>
	
	public WMPoint toPoint (WMPoint pPoint) {
		x = pPoint.x;
		y = pPoint.y;
		z = pPoint.z;
		calculateLength();
		return this;
	}
	
	/// <summary>
	/// Sets current value to X / Y of a vector3 (this is really useful because it removes the ambiguity between Unity's Vector2 and Vector3)
	/// </summary>

	public WMPoint toVector3 (Vector3 pPoint) {
		x = pPoint.x;
		y = pPoint.y;
		z = pPoint.z;
		calculateLength();
		return this;
	}
	
	public Vector3 vector3 {
		get { return new Vector3(x, y, z); }
	}

	/// <summary>
	/// Add x/y/z values to this point
	/// </summary>

	public WMPoint addTo (float pX, float pY, float pZ = 0) {
		x += pX;
		y += pY;
		z += pZ;
		calculateLength();
		return this;
	}

	/// <summary>
	/// Add x and y of a vector3 to this current point
	/// </summary>

	public WMPoint addVector3 (Vector3 pVec) {
		x += pVec.x;
		y += pVec.y;
		z += pVec.z;
		calculateLength();
		return this;
	}
	
	/// <summary>
	/// Add another WMPoint to this point
	/// </summary>

	public WMPoint addPoint (WMPoint pPoint) {
		addTo(pPoint.x, pPoint.y, pPoint.z);
		return this;
	}

	/// <summary>
	/// Create a new copy of this point with added points. Useful for not editing copies of an original object.
	/// </summary>

	public WMPoint addCopy (float pX, float pY, float pZ = 0) {
		return new WMPoint(x + pX, y + pY, z + pZ);
	}
	
	/// <summary>
	/// Same as addCopy but with a WMPoint
	/// </summary>
	
	public WMPoint addPointCopy (WMPoint pPoint) {
		return addCopy(pPoint.x, pPoint.y, pPoint.z);
	}
	

	public WMPoint subtract (float pX, float pY, float pZ = 0) {
		x -= pX;
		y -= pY;
		z -= pZ;
		calculateLength();
		return this;
	}
	
	public WMPoint subtractPoint (WMPoint pPoint) {
		subtract(pPoint.x, pPoint.y, pPoint.z);
		return this;
	}
	
	public WMPoint subtractCopy (float pX, float pY, float pZ = 0) {
		return new WMPoint(x - pX, y - pY, z - pZ);
	}
	
	public WMPoint subtractPointCopy (WMPoint pPoint) {
		return subtractCopy(pPoint.x, pPoint.y, pPoint.z);
	}
	
	public WMPoint multiply (float pScalar) {
		x *= pScalar;
		y *= pScalar;
		z *= pScalar;
		clean();
		calculateLength();
		return this;
	}
	
	public WMPoint multiplyCopy (float pScalar) {
		return new WMPoint(x * pScalar, y * pScalar, z * pScalar);
	}
	
	public WMPoint divide (float pScalar) {
		x /= pScalar;
		y /= pScalar;
		z /= pScalar;
		clean();
		calculateLength();
		return this;
	}
	
	public WMPoint divideCopy (float pScalar) {
		return new WMPoint(x / pScalar, y / pScalar, z / pScalar);
	}
	
	/// <summary>
	/// Flip to negative on x and y, with or without creating a copy.
	/// </summary>

	public WMPoint reverse () { x = -x; y = -y; z = -z; return this; }
	
	public WMPoint copy() {
		return new WMPoint(x, y, z);
	}
	
	/// <summary>
	/// Quickly resize the point based on if we know the current length
	/// </summary>

	public WMPoint copyAndResize (float pLen) {
		if(pLen == 0) return new WMPoint(0, 0, 0);
		// Relies on the cached _length. A zero-length source divides by zero and gives infinities
		// or NaN.
		return multiplyCopy( pLen / _length );
	}
	
	/// <summary>
	/// Simple check to see if two WMPoints have equal values
	/// </summary>

	public bool equals (WMPoint pPoint) {
		return x == pPoint.x && y == pPoint.y && z == pPoint.z;
	}

	/// <summary>
	/// Simple check to see if two WMPoints have equal values
	/// </summary>
	
	public bool equalsNumber (float pX, float pY) {
		return x == pX && y == pY;
	}

	public bool equalsNumber (float pX, float pY, float pZ) {
		return x == pX && y == pY && z == pZ;
	}
	
/* Vector Based Functions */ 

	/// <summary>
	/// Set current length / Get current length
	/// </summary>

	public float length {
		get { return _length; }
		set { 
			// A zero current length has no direction to scale along, so both cases collapse to the
			// origin.
			if(_length == 0 || value == 0) { to(0, 0, 0); return; }
			multiply( value / _length ); 
		}
	}

	/// <summary>
	/// Create a copy of the current WMPoint flipped by negative x / y / z
	/// </summary>

	public WMPoint reverseCopy () { return new WMPoint(x * -1, y * -1, z * -1); }
	
	/// <summary>
	/// Remove the magnitude imbalance on the point.
	/// </summary>

	public WMPoint normalize () { 
		if(_length == 0) return this;
		// Dividing by the stored length is only correct if _length is current. rotate and reverse
		// change x/y without updating it.
		x /= _length; y /= _length; z /= _length;
		calculateLength();
		return this;
	}
	
	/// <summary>
	/// Resize the x and y values by normalizing then multiplying by a constant.
	/// </summary>
	
	public WMPoint normalizeTo (float pLen) { 
		length = pLen;
		return this;
	}
	
	/// <summary>
	/// Just like normalize but it returns a new copied point instead of editing the original
	/// </summary>

	public WMPoint normalizeCopy () { 
		if(_length == 0) return new WMPoint(0, 0, 0);
		return new WMPoint(x / _length, y / _length, z / _length); 
	}
	
	/// <summary>
	/// Does the same thing as cross but only has to return x and y and doesn't need a z component.
	/// </summary>

	public void pseudoCross(WMPoint pPoint) {
		pPoint.to(y, -x, z);
	}
	
	/// <summary>
	/// Length of the point set as a magnitude.
	/// </summary>

	public WMPoint calculateLength () {
		_length = Mathf.Sqrt(x * x + y * y + z * z);
		return this;
	}
	
	/// <summary>
	/// Rotate a point a value from current x / y / z space
	/// </summary>
	
	public void rotate (float pAngle) {
		// Converts degrees to radians: pi / 180.
		pAngle *= 0.017453292f;
		
		float xnew = x * Mathf.Cos(pAngle) - y * Mathf.Sin(pAngle);
		float ynew = y * Mathf.Cos(pAngle) + x * Mathf.Sin(pAngle);

		// Length is not recalculated here. Rotation keeps the magnitude, so the cached value stays
		// correct, and z is left unchanged.
		x = xnew; y = ynew;
	}
	
	/// <summary>
	/// Set the angle of the point
	/// </summary>
	
	public void rotateTo (float pAngle) { rotate(pAngle - angle); }
	
	/// <summary>
	/// Normalize then project onto
	/// </summary>
	
	public void projectOnto (WMPoint pPoint) {
		// Normalizes the argument in place, so the caller's point is changed.
		pPoint.normalize();
		float dist = dot(pPoint);
		to(dist * pPoint.x, dist * pPoint.y);
	}
	
	/// <summary>
	/// Gets the angle between two points
	/// </summary>
	
	public float getAngleBetween (WMPoint pPoint) {
		if(pPoint.length == 0 || length == 0) return 0.0f;
		
		return (180 / Mathf.PI) * Mathf.Acos( (pPoint.x * x + pPoint.y * y) / (pPoint.length * length) ); 
	}
	
	/// <summary>
	/// Get the dot product of two points
	/// </summary>
	
	public float dot (WMPoint pVector) {
		// Only x and y count. z is ignored even though length includes it.
		return (this.x * pVector.x) + (this.y * pVector.y);
	}
	
/* Utils */
	
	public override string ToString () {
		return "[SolterexPoint] { x: " + x + " y: " + y + " z: " + z + " }";
	}
}
