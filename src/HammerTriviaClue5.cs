/*
 * A hammer silhouette clue: it registers "hammer_still_black" at construction and, without calling
 * the base handler, shows that silhouette when the clue voiceover completes.
 */
using UnityEngine;

public class HammerTriviaClue5:VOClue
{
	public HammerTriviaClue5(WorldToolTrivia pWorld):base(pWorld, false)
	{
		_addSilhouette("hammer_still_black");
	}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.HAMMER;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_187";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_179";}
	}
	protected override void _onClueVOComplete()
	{
		_showSilhouette();
	}
}
