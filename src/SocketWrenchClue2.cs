/*
 * A socket-wrench trivia clue for TOY_ITEM.WRENCH_SOCKET that returns null as its clue voiceover
 * and a fun-fact path.
 */
using UnityEngine;

public class SocketWrenchClue2:VOClue
{
	public SocketWrenchClue2(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.WRENCH_SOCKET;}
	}
	protected override string _clueVO
	{
		get{ return null;}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_015";}
	}
}
