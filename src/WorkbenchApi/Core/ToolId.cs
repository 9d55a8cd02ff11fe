namespace WorkbenchApi.Core
{
	/// <summary>
	/// The tools of the tool tray, in the order of their status bytes.
	/// </summary>
	public enum ToolId
	{
		Drill,
		TapeMeasurer,
		Hammer,
		Wrench,
		PhillipsScrewdriver,
		StraightScrewdriver,
		Pliers,
		SocketWrench,
		Level
	}
}
