/*
 * A socket-wrench silhouette clue: it registers "socket_still_black" at construction and, without
 * calling the base handler, shows that silhouette when the clue voiceover completes.
 */
using UnityEngine;

public class SocketWrenchClue4:VOClue
{
	public SocketWrenchClue4(WorldToolTrivia pWorld):base(pWorld, false)
	{
		_addSilhouette("socket_still_black");
	}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.WRENCH_SOCKET;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_187";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_181";}
	}
	protected override void _onClueVOComplete()
	{
		_showSilhouette();
	}
}
