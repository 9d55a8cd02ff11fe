/*
 * A level silhouette clue: it registers "level_still_black" at construction and shows that
 * silhouette, instead of running the base handler, once the clue voiceover completes.
 */
using UnityEngine;

public class LevelClue4:VOClue
{
	public LevelClue4(WorldToolTrivia pWorld):base(pWorld, false)
	{
		_addSilhouette("level_still_black");
	}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.LEVEL;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_187";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_184";}
	}
	protected override void _onClueVOComplete()
	{
		_showSilhouette();
	}
}
