using UnityEngine;

/// <summary>
/// A Three Dimensional Rectangle.
/// </summary> 
public class WMRect3D : WMRect
{
	protected float _z; // Z Coordinate
	protected float _depth; // Depth of the rectangle

	public WMRect3D(float pX = 0, float pY = 0, float pZ = 0, float pWidth = 0, float pHeight = 0, float pDepth = 0) : base(pX, pY, pWidth, pHeight) {
		_z = pZ;
		_depth = pDepth;
	}
	
/* Geometric Information */
	
	/// <summary>
	/// Z Coordinate and Depth of the cube on the Z axis
	/// </summary>

	public float z { get { return _z; } set { _z = value; } }
	public float depth { get { return _depth; } set { _depth = value; } }
	
	/// <summary>
	/// Front and back position, defined by Z coordinate and depth respectively
	/// </summary>

	public float front { get { return _z; } set { _z = value; } }
	/// <summary>
	/// Setting back keeps depth and moves z.
	/// </summary>
	public float back { get { return _z + _depth; } set { _z = value - _depth; } }
	
	public float centerZ { get { return _z + _depth / 2; } set { _z = value - _depth / 2; } }
	
	public override bool containsWMPoint (WMPoint pPoint) {
		// Inclusive on every face, matching WMRect.contains.
		return(pPoint.x >= _x && pPoint.y >= _y && pPoint.x <= _x + _width && pPoint.y <= _y + _height && pPoint.z >= _z && pPoint.z <= _z + _depth);
	}
	
	public override bool containsVector3 (Vector3 pPoint) {
		return(pPoint.x >= _x && pPoint.y >= _y && pPoint.x <= _x + _width && pPoint.y <= _y + _height && pPoint.z >= _z && pPoint.z <= _z + _depth);
	}
	
	/// <summary>
	/// Automatically set the X / Y / Z coordinates
	/// </summary>

	public void toXYZ (float pX, float pY, float pZ) {
		toXY(pX, pY);
		z = pZ;
	}
	
	/// <summary>
	/// Automatically set the Width / Height / Depth
	/// </summary>

	public void toWHD (float pW, float pH, float pD) {
		toWH(pW, pH);
		depth = pD;
	}
	
	/// <summary>
	/// Set position and size of this cube at once
	/// </summary>

	public void toXYZWHD (float pX, float pY, float pZ, float pW, float pH, float pD) {
		toXYZ(pX, pY, pZ);
		toWHD(pW, pH, pD);
	}
	
	public override string ToString () {
		return "[WMRect3D] { x: " + _x + " y: " + _y + " z: " + _z + " w: " + _width + " h: " + _height + " d: " + _depth + " }";  
	}
}
