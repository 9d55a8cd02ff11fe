/*
 * Fix It Fast question accepting the socket or the crescent wrench; order in the list does not
 * affect the Contains check.
 */
using System.Collections.Generic;

public class ScriptFixItFastWrenches : ScriptFixItFastTool
{
	public ScriptFixItFastWrenches(WorldFixItFast pWorld) : base (pWorld) { }

	protected override List<TOY_ITEM> _tools { get { 
		List<TOY_ITEM> wTools = new List<TOY_ITEM > ();
		wTools.Add (TOY_ITEM.WRENCH_SOCKET);
		wTools.Add (TOY_ITEM.WRENCH_CRESCENT);
		return wTools; 
	}}
}
