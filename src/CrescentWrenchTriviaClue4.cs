/*
 * A crescent-wrench silhouette clue: it registers the "wrench_still_black" silhouette at
 * construction and, without calling the base handler, shows it when the clue voiceover completes.
 */
using UnityEngine;

public class CrescentWrenchTriviaClue4:VOClue
{
	public CrescentWrenchTriviaClue4(WorldToolTrivia pWorld):base(pWorld, false)
	{
		_addSilhouette("wrench_still_black");
	}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.WRENCH_CRESCENT;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_187";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_182";}
	}
	protected override void _onClueVOComplete()
	{
		_showSilhouette();
	}
}
