/*
 * A third crescent-wrench trivia clue: a VOClue for TOY_ITEM.WRENCH_CRESCENT that supplies its
 * clue and fun-fact voiceover resource paths.
 */
using UnityEngine;

public class CrescentWrenchTriviaClue3:VOClue
{
	public CrescentWrenchTriviaClue3(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.WRENCH_CRESCENT;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_085";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_182";}
	}
}
