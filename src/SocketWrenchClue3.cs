/*
 * A socket-wrench trivia clue: a VOClue for TOY_ITEM.WRENCH_SOCKET that supplies its clue and
 * fun-fact voiceover paths.
 */
using UnityEngine;

public class SocketWrenchClue3:VOClue
{
	public SocketWrenchClue3(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.WRENCH_SOCKET;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_085";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_181";}
	}
}
