using System.Collections.Generic;

/// <summary>
/// Only the measuring tape is accepted.
/// </summary>
public class ScriptFixItFastMeasuringTape : ScriptFixItFastTool
{
	public ScriptFixItFastMeasuringTape(WorldFixItFast pWorld) : base (pWorld) { }

	protected override List<TOY_ITEM> _tools { get { 
		List<TOY_ITEM> wTools = new List<TOY_ITEM > ();
		wTools.Add (TOY_ITEM.MEASURING_TAPE);
		return wTools; 
	}}
}
