using System.Collections.Generic;

/// <summary>
/// Either the pliers or the hammer is accepted.
/// </summary>
public class ScriptFixItFastPliersHammer : ScriptFixItFastTool
{
	public ScriptFixItFastPliersHammer(WorldFixItFast pWorld) : base (pWorld) { }

	protected override List<TOY_ITEM> _tools { get { 
		List<TOY_ITEM> wTools = new List<TOY_ITEM > ();
		wTools.Add (TOY_ITEM.PLIERS);
		wTools.Add (TOY_ITEM.HAMMER);
		return wTools; 
	}}
}
