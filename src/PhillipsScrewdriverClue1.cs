/*
 * A Phillips-screwdriver trivia clue: a VOClue for TOY_ITEM.SCREWDRIVER_PHILLIPS that supplies its
 * clue and fun-fact voiceover resource paths.
 */
using UnityEngine;

public class PhillipsScrewdriverClue1:VOClue
{
	public PhillipsScrewdriverClue1(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.SCREWDRIVER_PHILLIPS;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_087";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_174";}
	}
}
