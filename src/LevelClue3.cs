/*
 * A level trivia clue: a VOClue for TOY_ITEM.LEVEL that supplies its clue and fun-fact voiceover
 * resource paths.
 */
using UnityEngine;

public class LevelClue3:VOClue
{
	public LevelClue3(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.LEVEL;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_100";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_185";}
	}
}
