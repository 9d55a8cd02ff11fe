using UnityEngine;

/// <summary>
/// Crescent wrench clue narrated by voice only, with no silhouette shown.
/// </summary>
public class CrescentWrenchTriviaClue1:VOClue
{
	public CrescentWrenchTriviaClue1(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.WRENCH_CRESCENT;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_083";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_182";}
	}
}
