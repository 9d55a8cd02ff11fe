/*
 * Fix It Fast question whose only accepted tool is the hammer, built as a fresh list.
 */
using System.Collections.Generic;

public class ScriptFixItFastHammer : ScriptFixItFastTool
{
	public ScriptFixItFastHammer(WorldFixItFast pWorld) : base (pWorld) { }

	protected override List<TOY_ITEM> _tools { get { 
		List<TOY_ITEM> wTools = new List<TOY_ITEM > ();
		wTools.Add (TOY_ITEM.HAMMER);
		return wTools; 
	}}
}
