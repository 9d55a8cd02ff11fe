/*
 * A hammer trivia clue: a VOClue for TOY_ITEM.HAMMER that supplies its clue and fun-fact voiceover
 * resource paths.
 */
using UnityEngine;

public class HammerTriviaClue3:VOClue
{
	public HammerTriviaClue3(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.HAMMER;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_080";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_014";}
	}
}
