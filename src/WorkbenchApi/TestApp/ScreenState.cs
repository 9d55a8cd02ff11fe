namespace WorkbenchApi.TestApp
{
    /// <summary>
    /// The test app's screens; None shows none of them.
    /// </summary>
    public enum ScreenState
    {
        None = 0,
        Init,
        Search,
        Controls
    }
}
