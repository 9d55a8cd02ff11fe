/*
 * Base for a trivia answer that plays a reward chain once the right tool is picked. Each clip's
 * onComplete starts the next: the success sound, then the tool's name clip, then a shared reward
 * clip, then a random reward effect. The tool pops in during the chain and pops out at the effect.
 * When the effect ends, the answer stops playing and tells the world the question is complete.
 * Subclasses only supply the tool type and name clip.
 */
using Spine;

public abstract class Answer : Element
{
	protected WorldToolTrivia _world;

	/// <summary>
	/// True from construction until the reward chain's last clip ends.
	/// </summary>
	protected bool _playing;


	public Answer(WorldToolTrivia pWorld, string id="Answer", float x=0f, float y=0f, float z=0f, float rotX=0f, float rotY=0f, float rotZ=0f, float scale=0f, float scaleX=0f, float scaleY=0f, float scaleZ=0f) : base(new ElementProp(){id=id, x=x, y=y, z=z, rotX=rotX, rotY=rotY, rotZ=rotZ, scale=scale, scaleX=scaleX, scaleY=scaleY, scaleZ=scaleZ})
	{
		_world = pWorld;

		_playing = true;
	}

	public bool playing { get { return _playing; } }
	public virtual TOY_ITEM toolType { get { return TOY_ITEM.NONE; } }
	public virtual string toolNameVO { get { return null; } }

	public override void dispose()
	{
		base.dispose();

		_world = null;
	}

	protected override void _addEventListeners()
	{
		base._addEventListeners();
	}

	protected override void _removeEventListeners()
	{
		base._removeEventListeners();
	}

	public virtual void hide()
	{
		stopVO();
	}

	public virtual void stopVO()
	{
		SoltaRa.instance.sound.stopAllClips();
	}

	protected void _completeQuestion()
	{
		_playing = false;

		_world.completeQuestion();
	}

	/// <summary>
	/// wasCorrect is not read. The tool pops in at once while the name clip plays, and the reward
	/// clip waits for that clip to finish.
	/// </summary>
	public virtual void handleCorrectAnswer(bool wasCorrect)
	{
		stopVO();

		SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_21");

		SoltaRa.instance.sound.playClip(toolNameVO).onComplete(_playRewardVO);

		_world.tool.popIn(toolType, true);
	}

	private void _playRewardVO()
	{
		SoltaRa.instance.sound.playClip("Sound/vo/VO_025").onComplete(_rewardSFX);
	}

	protected virtual void _rewardSFX()
	{
		string[] sfxs = new string[]{"Sound/sfx/SFX_APP_04", "Sound/sfx/SFX_APP_05", "Sound/sfx/SFX_APP_14"};
		// One of the three effects is picked at random. The question completes only after it ends,
		// while the tool pops out right away below.
		SoltaRa.instance.sound.playClip(sfxs[SoltaRa.instance.random.getRandomInt(0, sfxs.Length - 1)]).onComplete(()=>
		{
			_completeQuestion();
		});

		_world.tool.popOut(toolType, true);
	}
}
