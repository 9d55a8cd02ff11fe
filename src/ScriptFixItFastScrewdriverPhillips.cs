/*
 * Fix It Fast question whose only accepted tool is the Phillips screwdriver, built as a fresh
 * list.
 */
using System.Collections.Generic;

public class ScriptFixItFastScrewdriverPhillips : ScriptFixItFastTool
{
	public ScriptFixItFastScrewdriverPhillips(WorldFixItFast pWorld) : base (pWorld) { }

	protected override List<TOY_ITEM> _tools { get { 
		List<TOY_ITEM> wTools = new List<TOY_ITEM > ();
		wTools.Add (TOY_ITEM.SCREWDRIVER_PHILLIPS);
		return wTools; 
	}}
}
