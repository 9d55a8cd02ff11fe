/// <summary>
/// One frame of a sprite sheet: the sheet's resource path and the frame's position in it.
/// </summary>
public class SpriteIndex
{
	private string _path;
	private int _index;

	public SpriteIndex(string pPath, int pIndex)
	{
		_path = pPath;
		_index = pIndex;
	}

	public string path
	{
		get { return _path; }
	}

	public int index
	{
		get { return _index; }
	}
}
