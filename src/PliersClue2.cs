/*
 * A pliers trivia clue: a VOClue for TOY_ITEM.PLIERS that supplies its clue and fun-fact voiceover
 * resource paths.
 */
using UnityEngine;

public class PliersClue2:VOClue
{
	public PliersClue2(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.PLIERS;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_092";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_017";}
	}
}
