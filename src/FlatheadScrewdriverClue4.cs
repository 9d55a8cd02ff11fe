/*
 * A flathead-screwdriver silhouette clue: it registers "flat_still_black" at construction and,
 * without calling the base handler, shows that silhouette when the clue voiceover completes.
 */
using UnityEngine;

public class FlatheadScrewdriverClue4:VOClue
{
	public FlatheadScrewdriverClue4(WorldToolTrivia pWorld):base(pWorld, false)
	{
		_addSilhouette("flat_still_black");
	}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.SCREWDRIVER_FLAT;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_187";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_175";}
	}
	protected override void _onClueVOComplete()
	{
		_showSilhouette();
	}
}
