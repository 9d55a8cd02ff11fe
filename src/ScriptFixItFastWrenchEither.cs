/*
 * Fix It Fast question accepting either the crescent or the socket wrench; a guess counts if it
 * matches either entry.
 */
using System.Collections.Generic;

public class ScriptFixItFastWrenchEither : ScriptFixItFastTool
{
	public ScriptFixItFastWrenchEither(WorldFixItFast pWorld) : base (pWorld) { }

	protected override List<TOY_ITEM> _tools { get { 
		List<TOY_ITEM> wTools = new List<TOY_ITEM > ();
		wTools.Add (TOY_ITEM.WRENCH_CRESCENT);
		wTools.Add (TOY_ITEM.WRENCH_SOCKET);
		return wTools; 
	}}
}
