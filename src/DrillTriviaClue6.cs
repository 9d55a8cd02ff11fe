/*
 * A drill silhouette clue: it registers "drill_still_black" at construction and shows that
 * silhouette, instead of running the base handler, once the clue voiceover completes.
 */
using UnityEngine;

public class DrillTriviaClue6:VOClue
{
	public DrillTriviaClue6(WorldToolTrivia pWorld):base(pWorld, false)
	{
		_addSilhouette("drill_still_black");
	}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.DRILL;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_187";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_170";}
	}
	protected override void _onClueVOComplete()
	{
		_showSilhouette();
	}
}
