/// <summary>
/// Side of the stage an element slides in from or out to; diagonals move on both axes.
/// </summary>
public enum TWEEN_DIR
{
	LEFT,
	RIGHT,
	TOP,
	BOTTOM,
	TOP_LEFT,
	TOP_RIGHT,
	BOTTOM_LEFT,
	BOTTOM_RIGHT
}
