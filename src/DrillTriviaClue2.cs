/*
 * A drill trivia clue that plays the SFX_APP_15 sound effect after its clue voiceover and again
 * after its fun-fact voiceover. The base completion callbacks run only when that effect finishes.
 */
using UnityEngine;

public class DrillTriviaClue2:VOClue
{
	public DrillTriviaClue2(WorldToolTrivia pWorld):base(pWorld, true){}
	protected override TOY_ITEM _toolType
	{
		get{ return TOY_ITEM.DRILL;}
	}
	protected override string _clueVO
	{
		get{ return "Sound/vo/VO_074";}
	}
	protected override string _funFactVO
	{
		get{ return "Sound/vo/VO_171";}
	}
	/// <summary>
	/// Replaces the base handler, so _onClueComplete fires from the effect's onComplete rather than
	/// straight after the voiceover.
	/// </summary>
	protected override void _onClueVOComplete()
	{
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_15", 1, true).onComplete(_onClueComplete);
	}
	protected override void _onFunfactVOComplete()
	{
		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_15", 1, true).onComplete(_onFunfactComplete);
	}
}
