/*
 * Celebration sequence run at the end of a trivia round. The constructor stops all sound, adds a
 * hidden hammer host, sizes arrays for two extra characters and loads a CallbackQueue that _update
 * advances each frame. _start slides the tray off and brings everyone in, _cheer and _goodJobVO
 * pair a hammer clip with a voice line, and _removeCharacters sends everyone out. _finishScript
 * then restores the tray and moves to the next round. Every step except the last hands _queue.step
 * to a completion callback, and that call is what lets the following step start.
 */
using UnityEngine;

public class ScriptTriviaRoundEnd : Script
{
    protected CallbackQueue _queue;
    
    protected RoundEndCharacter[] _characters;
    protected HammerTriviaCharacter _hammerCharacter;
    
    protected TOY_ITEM[] _charTypes;
    
    /// <summary>
    /// Both _characters and _charTypes are sized by this constant, but _start fills indices 0 and 1
    /// directly, so changing it also means changing _start.
    /// </summary>
    protected const int _NUM_CHARS = 2;
    
    public ScriptTriviaRoundEnd(WorldToolTrivia pWorld) : base(pWorld)
    {

        SoltaRa.instance.sound.stopAllClips();
        _queue = new CallbackQueue();
        _queue.add(0f, _start);
        _queue.add(0.35f, _cheer);
        _queue.add(0.35f, _goodJobVO);
        _queue.add(0.35f, _removeCharacters);
		_queue.add(0.35f, _finishScript);
        
        _hammerCharacter = _world.addElement(new HammerTriviaCharacter(0, 205, -3, 0.575f), World.WORLD_POSITION.BACK) as HammerTriviaCharacter;
        _charTypes = new TOY_ITEM[_NUM_CHARS];
        _characters = new RoundEndCharacter[_NUM_CHARS];
    }

    private WorldToolTrivia _worldMode
    {
        get { return _world as WorldToolTrivia; }
    }
    
    /// <summary>
    /// Marks the characters and the hammer with doDelete rather than removing them here. It expects
    /// _start to have filled both _characters slots.
    /// </summary>
    override public void dispose()
    {
        base.dispose();
        _queue.dispose();
        _queue = null;
        
        for (int i = 0; i < _characters.Length; i++)
        {
            _characters[i].doDelete = true;
            _characters[i] = null;
        }
        _characters = null;
        
        _hammerCharacter.doDelete = true;
        _hammerCharacter = null;
        _charTypes = null;
    }

    override protected void _update(float dt)
    {
        base._update(dt);
        _queue.update(dt);
    }

    private void _start()
    {
        _worldMode.workbenchTray.slideTrayOff();
        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_27", 1, true, false, false, 1f);
        
        _hammerCharacter.jumpIn(_queue.step);
        
        // Takes the first two tools of a shuffled list of eight. The left one sits at
        // -STAGE_CENTER_X/1.7 and the right one at +STAGE_CENTER_X/1.7, so a centre of 510 places
        // them at x -300 and 300, both at y 185, with the right one facing -1.
        TOY_ITEM[] items = WMUtils.shuffleArray(new TOY_ITEM[]{TOY_ITEM.DRILL, TOY_ITEM.LEVEL,  TOY_ITEM.MEASURING_TAPE, TOY_ITEM.PLIERS, TOY_ITEM.SCREWDRIVER_FLAT, TOY_ITEM.SCREWDRIVER_PHILLIPS, TOY_ITEM.WRENCH_CRESCENT, TOY_ITEM.WRENCH_SOCKET});
		_characters[0] = _createCharacter(items[0], -ConstantsApp.STAGE_CENTER_X / 1.7f, 185);
        _characters[1] = _createCharacter(items[1], ConstantsApp.STAGE_CENTER_X / 1.7f, 185, -1);
        _charTypes[0] = items[0];
        _charTypes[1] = items[1];
        items = null;

        for (int i = 0; i < _characters.Length; i++)
        {
            _characters[i].setAnimation(0, "jump_in", 1, false, true);
            _characters[i].addAnimation(0, "cheer_1", true, 0);
        }
    }
    
    private void _cheer()
    {
        string[] vos = new string[] {"Sound/vo/VO_064", "Sound/vo/VO_065", "Sound/vo/VO_066"};
        string[] anims = new string[] {"VO_64", "VO_65", "VO_66"};
        // One index picks both the voice clip and its matching hammer animation, so vos and anims
        // must keep the same length and order.
        int rand = SoltaRa.instance.random.getRandomInt(0, vos.Length - 1);
        _hammerCharacter.setAnimation(0, anims[rand], 1, false, true);
        SoltaRa.instance.sound.playClip(vos[rand], 1, true, false, false, 1f).onComplete(_queue.step);
        vos = null;
        anims = null;
    }
    
    private void _goodJobVO()
    {
        _hammerCharacter.setAnimation(0, "VO_308", 1, false, true);
        SoltaRa.instance.sound.playClip("Sound/vo/VO_308", 1, true, false, false, 1).onComplete(_queue.step);
    }
    
    private void _removeCharacters()
    {
        _hammerCharacter.jumpOut(_queue.step);
        for (int i = 0; i < _characters.Length; i++)
        {
            _characters[i].setAnimation(0, _characters[i].getAnimJumpOut(), 1, false, true);
        }
    }
	
	private void _finishScript ()
	{
		_worldMode.workbenchTray.slideTrayOn();
        _worldMode.endRoundGoToNextRound();
	}
    
    private RoundEndCharacter _createCharacter(TOY_ITEM pTool, float pX = 0, float pY = 0, float pFacing = 1)
    {
        string asset = RoundEndCharacter.getAssetFromToolType(pTool);
		float z = -1;
       RoundEndCharacter character = _world.addElement(new RoundEndCharacter(pTool, new ElementProp(){asset=asset, x=pX, y=pY, z=z, scale=0.5f}), World.WORLD_POSITION.BACK) as RoundEndCharacter;
        character.setFacing(pFacing);
        character.render();
        character.update(0);
        return character;
    }
}
