/*
 * A measuring-tape trivia clue: a VOClue for TOY_ITEM.MEASURING_TAPE that supplies its clue and
 * fun-fact voiceover paths.
 */
using UnityEngine;

public class MeasuringTapeTriviaClue3:VOClue
{
	public MeasuringTapeTriviaClue3(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.MEASURING_TAPE;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_076";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_177";}
	}
}
