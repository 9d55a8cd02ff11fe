/*
 * A Phillips-screwdriver silhouette clue: it registers "phillips_still_black" at construction and,
 * without calling the base handler, shows that silhouette when the clue voiceover completes.
 */
using UnityEngine;

public class PhillipsScrewdriverClue4:VOClue
{
	public PhillipsScrewdriverClue4(WorldToolTrivia pWorld):base(pWorld, false)
	{
		_addSilhouette("phillips_still_black");
	}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.SCREWDRIVER_PHILLIPS;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_187";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_174";}
	}
	protected override void _onClueVOComplete()
	{
		_showSilhouette();
	}
}
