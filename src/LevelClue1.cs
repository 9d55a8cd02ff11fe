/*
 * A level trivia clue: a VOClue for TOY_ITEM.LEVEL that supplies its clue and fun-fact voiceover
 * resource paths.
 */
using UnityEngine;

public class LevelClue1:VOClue
{
	public LevelClue1(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.LEVEL;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_098";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_184";}
	}
}
