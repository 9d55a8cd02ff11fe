/*
 * A flathead-screwdriver trivia clue: a VOClue for TOY_ITEM.SCREWDRIVER_FLAT that supplies its
 * clue and fun-fact voiceover paths.
 */
using UnityEngine;

public class FlatheadScrewdriverClue1:VOClue
{
	public FlatheadScrewdriverClue1(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.SCREWDRIVER_FLAT;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_190";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_175";}
	}
}
