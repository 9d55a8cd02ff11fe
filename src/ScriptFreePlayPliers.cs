/// <summary>
/// Gives the pliers their free-play reactions: _successAction picks sparkle, wheel or birdhouse and
/// returns a callback that plays a voice clip. The callback then either sparkles the tool or runs
/// the object and tool enter animations, with the main ones queued after them and the tray slid
/// off. When the tool's main animation ends, _onToolAnimComplete slides the tray on and plays both
/// exits. When an exit ends, it plays a sound, returns the tool to the tray and ends the script.
/// </summary>
public class ScriptFreePlayPliers : ScriptFreePlayItemBase
{
	private enum RANDOM_ACTION
	{
		PLIERS_LOOK_SPARKLE,
		PLIERS_WHEEL,
		PLIERS_BIRDHOUSE,
	}

	private static RANDOM_ACTION _lastAction;
	private RANDOM_ACTION _action;

	public ScriptFreePlayPliers(WorldFreePlay pWorld) : base(pWorld) {}

	protected override float x { get { return 100; } }
	protected override float y { get { return 90; } }
	protected override TOY_ITEM _toyItem() { return TOY_ITEM.PLIERS; }

	protected override System.Action _successAction()
	{
		_action = _getRandomObject(WMUtils.getEnumList<RANDOM_ACTION>(), ref _lastAction);

		switch(_action)
		{
			case RANDOM_ACTION.PLIERS_LOOK_SPARKLE:
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_183", 1, true, false, false, 1).onComplete(_sparkleAtTool);};
			// Birdhouse and wheel share the same voice clip and differ only in their animation
			// names.
			case RANDOM_ACTION.PLIERS_BIRDHOUSE:
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_017", 1, true, false, false, 1).onComplete(()=>{
						_setupObjectAndToolForEnter();
						_worldFreePlay.objectSpine.setAnimation(0, "birdhouse_pliers_enter", 1f, false, true);
						_worldFreePlay.tool.setAnimation(0, "pliers_birdhouse_enter", 1f, false, true);
						_worldFreePlay.workbenchTray.slideTrayOff();
						_worldFreePlay.objectSpine.addAnimation(0, "birdhouse_pliers", false, 0);
						_worldFreePlay.tool.addAnimation(0, "pliers_birdhouse", false, 0);
					});};
			case RANDOM_ACTION.PLIERS_WHEEL:
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_017", 1, true, false, false, 1).onComplete(()=>{
						_setupObjectAndToolForEnter();
						_worldFreePlay.objectSpine.setAnimation(0, "wheel_pliers_enter", 1f, false, true);
						_worldFreePlay.tool.setAnimation(0, "pliers_wheel_enter", 1f, false, true);
						_worldFreePlay.workbenchTray.slideTrayOff();
						_worldFreePlay.objectSpine.addAnimation(0, "wheel_pliers", false, 0);
						_worldFreePlay.tool.addAnimation(0, "pliers_wheel", false, 0);
					});};
		}
		// Reached only if the pick matches no case, and then the caller gets null instead of a
		// callback.
		return null;
	}

	protected override void _onToolAnimComplete(Spine.TrackEntry e)
	{
		switch(e.animation.name)
		{
			case "pliers_birdhouse":
				_worldFreePlay.workbenchTray.slideTrayOn();
				_worldFreePlay.tool.setAnimation(0, "pliers_birdhouse_exit", 1f, false, true);
				_worldFreePlay.objectSpine.setAnimation(0, "birdhouse_pliers_exit", 1f, false, true);
				break;
			case "pliers_wheel":
				_worldFreePlay.workbenchTray.slideTrayOn();
				_worldFreePlay.tool.setAnimation(0, "pliers_wheel_exit", 1f, false, true);
				_worldFreePlay.objectSpine.setAnimation(0, "wheel_pliers_exit", 1f, false, true);
				break;

			case "pliers_birdhouse_exit":
			case "pliers_wheel_exit":
				// Unlike the Phillips and tape scripts, the exit here also plays a sound effect
				// before the tool goes back to the tray.
				SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_14", 1, true, false, false, 1);
				_putToolIntoTray();
				_removeObjectEndScript();
				break;
		}
	}
}
