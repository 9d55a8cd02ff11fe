using System.Collections.Generic;

/// <summary>
/// Only the level is accepted.
/// </summary>
public class ScriptFixItFastLevel : ScriptFixItFastTool
{
	public ScriptFixItFastLevel(WorldFixItFast pWorld) : base (pWorld) { }

	protected override List<TOY_ITEM> _tools { get { 
		List<TOY_ITEM> wTools = new List<TOY_ITEM > ();
		wTools.Add (TOY_ITEM.LEVEL);
		return wTools; 
	}}
}
