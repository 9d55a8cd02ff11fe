/// <summary>
/// A named group of clip paths that WMSound caches together.
/// </summary>
public class SoundFolder
{
	private string[] _paths;

	public SoundFolder(params string[] pPaths)
	{
		_paths = pPaths;
	}

	public string[] paths
	{
		get { return _paths; }
	}
}
