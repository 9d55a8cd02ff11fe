/*
 * A flathead-screwdriver trivia clue: a VOClue for TOY_ITEM.SCREWDRIVER_FLAT that supplies its
 * clue and fun-fact voiceover paths.
 */
using UnityEngine;

public class FlatheadScrewdriverClue2:VOClue
{
	public FlatheadScrewdriverClue2(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.SCREWDRIVER_FLAT;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_191";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_012";}
	}
}
