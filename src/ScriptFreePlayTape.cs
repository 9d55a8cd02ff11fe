/// <summary>
/// Gives the measuring tape its free-play reactions: _successAction picks sparkle, birdhouse or
/// robot and returns a callback that plays a voice clip. The callback then either sparkles the tool
/// or slides the tray off, starts paired enter animations with a sound effect and queues the main
/// animations behind them. _onToolAnimComplete follows the tool spine's names. A finished main
/// animation brings the tray back and starts both exits, and a finished exit returns the tool to
/// the tray and ends the script.
/// </summary>
public class ScriptFreePlayTape : ScriptFreePlayItemBase
{
	private enum RANDOM_ACTION
	{
		TAPE_LOOK_SPARKLE,
		TAPE_BIRDHOUSE,
		TAPE_ROBOT,
	}

	private static RANDOM_ACTION _lastAction;
	private RANDOM_ACTION _action;

	public ScriptFreePlayTape(WorldFreePlay pWorld) : base(pWorld) {}

	protected override float x { get { return 100; } }
	protected override float y { get { return 90; } }
	protected override TOY_ITEM _toyItem() { return TOY_ITEM.MEASURING_TAPE; }

	protected override System.Action _successAction()
	{
		_action = _getRandomObject(WMUtils.getEnumList<RANDOM_ACTION>(), ref _lastAction);

		switch(_action)
		{
			case RANDOM_ACTION.TAPE_LOOK_SPARKLE:
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_176", 1, true, false, false, 1).onComplete(_sparkleAtTool);};
			case RANDOM_ACTION.TAPE_BIRDHOUSE:
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_013", 1, true, false, false, 1).onComplete(()=>{
						_setupObjectAndToolForEnter();
						_worldFreePlay.objectSpine.setAnimation(0, "birdhouse_tape_enter", 1f, false, true);
						_worldFreePlay.tool.setAnimation(0, "tape_birdhouse_enter", 1f, false, true);
						_worldFreePlay.workbenchTray.slideTrayOff();
						// The sound effect starts together with the enter animations, without
						// waiting for them.
						SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_22", 1, true, false, false, 1);
						_worldFreePlay.objectSpine.addAnimation(0, "birdhouse_tape", false, 0);
						_worldFreePlay.tool.addAnimation(0, "tape_birdhouse", false, 0);
					});};
			case RANDOM_ACTION.TAPE_ROBOT:
				// Unlike the birdhouse action, the robot action plays its own voice clip before
				// the enter animations.
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_177", 1, true, false, false, 1).onComplete(()=>{
						_setupObjectAndToolForEnter();
						_worldFreePlay.objectSpine.setAnimation(0, "robot_tape_enter", 1f, false, true);
						_worldFreePlay.tool.setAnimation(0, "tape_robot_enter", 1f, false, true);
						_worldFreePlay.workbenchTray.slideTrayOff();
						SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_22", 1, true, false, false, 1);
						_worldFreePlay.objectSpine.addAnimation(0, "robot_tape", false, 0);
						_worldFreePlay.tool.addAnimation(0, "tape_robot", false, 0);
					});};
		}
		return null;
	}

	protected override void _onToolAnimComplete(Spine.TrackEntry e)
	{
		switch(e.animation.name)
		{
			case "tape_birdhouse":
				_worldFreePlay.workbenchTray.slideTrayOn();
				_worldFreePlay.tool.setAnimation(0, "tape_birdhouse_exit", 1f, false, true);
				_worldFreePlay.objectSpine.setAnimation(0, "birdhouse_tape_exit", 1f, false, true);
				break;
			case "tape_robot":
				_worldFreePlay.workbenchTray.slideTrayOn();
				_worldFreePlay.tool.setAnimation(0, "tape_robot_exit", 1f, false, true);
				_worldFreePlay.objectSpine.setAnimation(0, "robot_tape_exit", 1f, false, true);
				break;

			case "tape_birdhouse_exit":
			case "tape_robot_exit":
				// No sound plays on exit here, unlike the pliers and socket scripts; the tool
				// returns to the tray and the script ends.
				_putToolIntoTray();
				_removeObjectEndScript();
				break;
		}
	}
}
