/*
 * Plays the celebration at the end of a round. The constructor stops all clips, builds a
 * CallbackQueue and adds a Hammer character behind the scene. _start plays a sound, jumps Hammer
 * in and spawns two tool characters, picked at random and mirrored left and right. The queue then
 * plays a random cheer, a good-job line and jump-out animations, and finally tells the world to go
 * to the next round. Only Hammer's animations and the voice clips step the queue. dispose flags
 * Hammer and both tool characters for deletion.
 */
using UnityEngine;

public class ScriptFixItFastRoundEnd : Script
{
	protected CallbackQueue _queue;
	
	protected RoundEndCharacter[] _characters;
	protected HammerTriviaCharacter _hammerCharacter;
	
	public ScriptFixItFastRoundEnd(WorldFixItFast pWorld) : base(pWorld)
	{
		SoltaRa.instance.sound.stopAllClips ();

		_queue = new CallbackQueue ();
		
		_queue.add (0, _start);
		_queue.add (0.25f, _cheer);
		_queue.add (0.25f, _goodJobVO);
		_queue.add (0.25f, _removeCharacters);
		_queue.add (0.25f, _finishScript);
		
		_hammerCharacter = _world.addElement<HammerTriviaCharacter> (new HammerTriviaCharacter (0f, 205f, -3f, 0.575f), World.WORLD_POSITION.BACK);
	}
	private WorldFixItFast _worldMode { get { return _world as WorldFixItFast; } }

	//////////////////////////////////////////////////////////////////
	// OVERRIDES
	//////////////////////////////////////////////////////////////////
	public override void dispose()
	{
		base.dispose();
		
		_queue.dispose ();
		_queue = null;

		int i;
		// Each spawned character is flagged with doDelete and its reference cleared before the
		// array itself is dropped.
		for (i = 0; i < _characters.Length; i++) 
		{
			_characters[i].doDelete = true;
			_characters[i] = null;
		}
		_characters = null;

		_hammerCharacter.doDelete = true;
		_hammerCharacter = null;
	}
	
	protected override void _update(float dt)
	{
		base._update (dt);
		
		_queue.update (dt);
	}
	
	//////////////////////////////////////////////////////////////////
	// ROUND END QUEUE
	/////////////////////////////////////////////////////////////////
	private void _start()
	{
		SoltaRa.instance.sound.playClip ("Sound/sfx/SFX_APP_27");
		_hammerCharacter.jumpIn (_queue.step);

		// The eight tools are all different, so taking the first two entries of the shuffled array
		// gives two different random tool characters.
		TOY_ITEM[] tools = WMUtils.shuffleArray (new TOY_ITEM[]{ 
			TOY_ITEM.DRILL, 
			TOY_ITEM.LEVEL, 
			TOY_ITEM.MEASURING_TAPE, 
			TOY_ITEM.PLIERS, 
			TOY_ITEM.SCREWDRIVER_FLAT, 
			TOY_ITEM.SCREWDRIVER_PHILLIPS, 
			TOY_ITEM.WRENCH_CRESCENT, 
			TOY_ITEM.WRENCH_SOCKET 
		});

		_characters = new RoundEndCharacter[2];
		// The characters sit symmetrically at plus and minus STAGE_CENTER_X / 1.7. Facing 1 on the
		// left and -1 on the right mirrors them toward each other.
		_characters [0] = _createCharacter (tools[0], -ConstantsApp.STAGE_CENTER_X / 1.7f, 185, 1);
		_characters [1] = _createCharacter (tools[1], ConstantsApp.STAGE_CENTER_X / 1.7f, 185, -1);
		tools = null;

		int i;
		for (i = 0; i < _characters.Length; i++) 
		{
			// jump_in plays once and idle is queued after it with looping on, so each character
			// settles into its idle animation.
			_characters [i].setAnimation (0, "jump_in");
			_characters [i].addAnimation (0, "idle", true);
		}
	}

	private void _cheer()
	{
		string[] sounds = new string[]{ "Sound/vo/VO_064", "Sound/vo/VO_065", "Sound/vo/VO_066" };
		string[] lips = new string[]{ "VO_64", "VO_65", "VO_66" };
		// The upper bound passed is sounds.Length - 1, which is 2, the last index. One index picks
		// both the clip and its lip-sync key, so the two lists must stay the same length and
		// order.
		int choice = SoltaRa.instance.random.getRandomInt (0, sounds.Length - 1);
		
		_hammerCharacter.setAnimation (0, lips [choice]);
		SoltaRa.instance.sound.playClip (sounds [choice]).onComplete (_queue.step);

		sounds = null;
		lips = null;
	}
	
	private void _goodJobVO()
	{
		_hammerCharacter.setAnimation (0, "VO_308");
		SoltaRa.instance.sound.playClip ("Sound/vo/VO_308").onComplete (_queue.step);
	}

	private void _removeCharacters()
	{
		// Only Hammer's jump-out steps the queue; the tool characters play jump_out without a
		// callback.
		_hammerCharacter.jumpOut (_queue.step);

		int i;
		for (i = 0; i < _characters.Length; i++) 
		{
			_characters[i].setAnimation (0, "jump_out");
		}
	}

	private void _finishScript()
	{
		_worldMode.endRoundGoToNextRound ();
	}

	//////////////////////////////////////////////////////////////////
	// CHARACTER FACTORY
	//////////////////////////////////////////////////////////////////
	private RoundEndCharacter _createCharacter(TOY_ITEM pTool, float pX = 0, float pY = 0, float pFacing = 1)
	{
		// Every character gets scale 0.5 and z -1. Render and update(0) run right after the facing
		// is set, before the character is returned.
		string wAsset = RoundEndCharacter.getAssetFromToolType (pTool);
		float wScale = 0.5f;
		float wZ = -1;
		
		RoundEndCharacter wCharacter = _world.addElement<RoundEndCharacter> (new RoundEndCharacter (pTool, new ElementProp () {
			asset = wAsset,
			x = pX,
			y = pY,
			z = wZ,
			scale = wScale
		}), World.WORLD_POSITION.BACK);
		
		wCharacter.setFacing (pFacing);
		wCharacter.render ();
		wCharacter.update (0);
		
		return wCharacter;
	}	
}
