/*
 * A measuring-tape silhouette clue: it registers "tape_still_black" at construction and, without
 * calling the base handler, shows that silhouette when the clue voiceover completes.
 */
using UnityEngine;

public class MeasuringTapeTriviaClue5:VOClue
{
	public MeasuringTapeTriviaClue5(WorldToolTrivia pWorld):base(pWorld, false)
	{
		_addSilhouette("tape_still_black");
	}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.MEASURING_TAPE;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_187";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_176";}
	}
	protected override void _onClueVOComplete()
	{
		_showSilhouette();
	}
}
