/*
 * A drill trivia clue: a VOClue for TOY_ITEM.DRILL that supplies its clue and fun-fact voiceover
 * resource paths.
 */
using UnityEngine;

public class DrillTriviaClue5:VOClue
{
	public DrillTriviaClue5(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.DRILL;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_189";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_173";}
	}
}
