using UnityEngine;

/// <summary>
/// A Two Dimensional Rectangle.
/// </summary> 
public class WMRect 
{
	/// <summary>
	/// Y grows downward: top is _y and bottom is _y + height.
	/// </summary>
	protected float _x; // X and Y coords (left, top)
	protected float _y;
	protected float _width; // Width and Height of the rectangle
	protected float _height;
	
	public WMRect(float pX = 0, float pY = 0, float pWidth = 0, float pHeight = 0) {
		_x = pX; _y = pY;
		_width = pWidth; _height = pHeight;
	}
	
/* Geometric Information */
	
	/// <summary>
	/// X / Y / Width / Height
	/// </summary>

	public float x { get { return _x; } set { _x = value; } }
	public float y { get { return _y; } set { _y = value; } }
	public float width { get { return _width; } set { _width = value; } }
	public float height { get { return _height; } set { _height = value; } }
	
	/// <summary>
	/// Left / Top define the same as x / y defined above
	/// </summary>
	
	public float left { get { return _x; } set { _x = value; } }
	public float top { get { return _y; } set { _y = value; } }
	
	/// <summary>
	/// Right side position (x + width)
	/// </summary>

	public float right { get { return _x + _width; } set { _x = value - _width; } }
	
	/// <summary>
	/// Bottom side position (y + height)
	/// </summary>

	public float bottom { get { return _y + _height; } set { _y = value - _height; } }
	
	public float centerX { get { return _x + _width / 2; } set { _x = value - _width / 2; } }
	public float centerY { get { return _y + _height / 2; } set { _y = value - _height / 2; } }
		
	/// <summary>
	/// Create a new rect, representing the overlap between two rectangles. This is called the intersection only if there is an intersection. If not, it contains no width / height.
	/// </summary>

	public WMRect intersection (WMRect pRect) {
		// With no overlap, the result is a zero-size rect at (0,0), not at either rect.
		WMRect intersection = new WMRect();

		if(intersects(pRect)) {
			intersection.x = (left > pRect.left) ? left : pRect.left;
			intersection.y = (top > pRect.top) ? top : pRect.top;
			
			float rightSide = (right < pRect.right) ? right : pRect.right;
			float bottomSide = (bottom < pRect.bottom) ? bottom : pRect.bottom;
			
			intersection.width = rightSide - intersection.x;
			intersection.height = bottomSide - intersection.y;
		}
		
		return intersection;
	}
	
	public bool intersects (WMRect pRect) {
		// Strict comparisons, so rects that only share an edge do not intersect, while contains
		// below includes its edges.
		return(left < pRect.right && right > pRect.left && top < pRect.bottom && bottom > pRect.top);
	}

	public virtual bool containsWMPoint (WMPoint pPoint) {
		return contains(pPoint.x, pPoint.y);
	}
	
	/// <summary> 
	/// Vector3 for use as a Unity member
	/// </summary>
	
	public virtual bool containsVector3 (Vector3 pPoint) {
		return contains(pPoint.x, pPoint.y);
	}
	
	/// <summary>
	/// Standard X / Y Contains function
	/// </summary>

	public virtual bool contains (float pX, float pY) {
		// Inclusive on all four edges. A negative width or height never contains anything.
		return(pX >= _x && pY >= _y && pX <= _x + _width && pY <= _y + _height);
	}
	
/* Utilities */

	/// <summary>
	/// Automatically sets the X / Y values
	/// </summary>

	public void toXY (float pX, float pY) {
		x = pX;
		y = pY;
	}
	
	/// <summary>
	/// Automatically sets the width / height
	/// </summary>

	public void toWH (float pW, float pH) {
		width = pW;
		height = pH;
	}
	
	/// <summary>
	/// Automatically sets the X / Y values and the width / height
	/// </summary>

	public void toXYWH (float pX, float pY, float pW, float pH) {
		toXY(pX, pY);
		toWH(pW, pH);
	}
	
	public override string ToString ()
	{
		return "[WMRect] { x: " + _x + " y: " + _y + " w: " + _width + " h: " + _height + " }";
	}
}
