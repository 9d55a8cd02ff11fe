/*
 * A Phillips-screwdriver trivia clue: a VOClue for TOY_ITEM.SCREWDRIVER_PHILLIPS that supplies its
 * clue and fun-fact voiceover resource paths.
 */
using UnityEngine;

public class PhillipsScrewdriverClue2:VOClue
{
	public PhillipsScrewdriverClue2(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.SCREWDRIVER_PHILLIPS;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_088";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_011";}
	}
}
