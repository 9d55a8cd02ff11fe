/*
 * A second crescent-wrench trivia clue: a VOClue for TOY_ITEM.WRENCH_CRESCENT that supplies its
 * own clue and fun-fact voiceover paths.
 */
using UnityEngine;

public class CrescentWrenchTriviaClue2:VOClue
{
	public CrescentWrenchTriviaClue2(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.WRENCH_CRESCENT;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_194";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_016";}
	}
}
