/*
 * A pliers silhouette clue: it registers "pliers_still_black" at construction and shows that
 * silhouette, instead of running the base handler, once the clue voiceover completes.
 */
using UnityEngine;

public class PliersClue3:VOClue
{
	public PliersClue3(WorldToolTrivia pWorld):base(pWorld, false)
	{
		_addSilhouette("pliers_still_black");
	}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.PLIERS;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_187";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_183";}
	}
	protected override void _onClueVOComplete()
	{
		_showSilhouette();
	}
}
