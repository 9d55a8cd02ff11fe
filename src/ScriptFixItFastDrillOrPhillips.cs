/*
 * Fix It Fast question accepting either the Phillips screwdriver or the drill; guesses are checked
 * against this list with Contains.
 */
using System.Collections.Generic;

public class ScriptFixItFastDrillOrPhillips : ScriptFixItFastTool
{
	public ScriptFixItFastDrillOrPhillips(WorldFixItFast pWorld) : base (pWorld) { }

	protected override List<TOY_ITEM> _tools { get { 
		List<TOY_ITEM> wTools = new List<TOY_ITEM > ();
		wTools.Add (TOY_ITEM.SCREWDRIVER_PHILLIPS);
		wTools.Add (TOY_ITEM.DRILL);
		return wTools; 
	}}
}
