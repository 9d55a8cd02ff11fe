/*
 * Fix It Fast question whose only accepted tool is the flat screwdriver, built as a fresh list.
 */
using System.Collections.Generic;

public class ScriptFixItFastScrewdriverFlat : ScriptFixItFastTool
{
	public ScriptFixItFastScrewdriverFlat(WorldFixItFast pWorld) : base (pWorld) { }

	protected override List<TOY_ITEM> _tools { get { 
		List<TOY_ITEM> wTools = new List<TOY_ITEM > ();
		wTools.Add (TOY_ITEM.SCREWDRIVER_FLAT);
		return wTools; 
	}}
}
