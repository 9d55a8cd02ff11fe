/// <summary>
/// Gives the Phillips screwdriver its free-play reactions. _successAction picks one of four actions
/// and returns a callback that plays a voice clip. The callback then either sparkles the tool or
/// slides the tray off and starts paired enter animations on the object and tool spines, with the
/// main animations queued behind them. _onToolAnimComplete then reads the name of the finished tool
/// animation. The end of a main animation slides the tray back and starts both exit animations, and
/// the end of an exit puts the tool into the tray and ends the script. The last pick is held in a
/// static field shared by every instance.
/// </summary>
public class ScriptFreePlayPhilips : ScriptFreePlayItemBase
{
	private enum RANDOM_ACTION
	{
		PHILLIPS_LOOK_SPARKLE,
		PHILLIPS_CAR,
		PHILLIPS_TRUCK,
		PHILLIPS_BULLDOZER,
	}

	/// <summary>
	/// Static, so it outlives each instance. It is passed by reference into the random pick, so the
	/// helper can read and update it from one run to the next.
	/// </summary>
	private static RANDOM_ACTION _lastAction;
	private RANDOM_ACTION _action;

	public ScriptFreePlayPhilips(WorldFreePlay pWorld) : base(pWorld) {}

	protected override float x { get { return 100; } }
	protected override float y { get { return 90; } }
	protected override TOY_ITEM _toyItem() { return TOY_ITEM.SCREWDRIVER_PHILLIPS; }

	protected override System.Action _successAction()
	{
		_action = _getRandomObject(WMUtils.getEnumList<RANDOM_ACTION>(), ref _lastAction);

		switch(_action)
		{
			case RANDOM_ACTION.PHILLIPS_LOOK_SPARKLE:
				// The sparkle path schedules nothing more here, and none of its names appear in
				// _onToolAnimComplete.
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_174", 1, true, false, false, 1).onComplete(_sparkleAtTool);};
			case RANDOM_ACTION.PHILLIPS_CAR:
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_011", 1, true, false, false, 1).onComplete(()=>{
						_setupObjectAndToolForEnter();
						_worldFreePlay.objectSpine.setAnimation(0, "car_phillips_enter", 1f, false, true);
						_worldFreePlay.tool.setAnimation(0, "phillips_car_enter", 1f, false, true);
						_worldFreePlay.workbenchTray.slideTrayOff();
						// Queued on track 0 behind the enter animation. The tool's matching queued
						// animation is the name _onToolAnimComplete waits for before it starts the
						// exit.
						_worldFreePlay.objectSpine.addAnimation(0, "car_phillips", false, 0);
						_worldFreePlay.tool.addAnimation(0, "phillips_car", false, 0);
					});};
			case RANDOM_ACTION.PHILLIPS_TRUCK:
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_011", 1, true, false, false, 1).onComplete(()=>{
						_setupObjectAndToolForEnter();
						_worldFreePlay.objectSpine.setAnimation(0, "truck_phillips_enter", 1f, false, true);
						_worldFreePlay.tool.setAnimation(0, "phillips_truck_enter", 1f, false, true);
						_worldFreePlay.workbenchTray.slideTrayOff();
						_worldFreePlay.objectSpine.addAnimation(0, "truck_phillips", false, 0);
						_worldFreePlay.tool.addAnimation(0, "phillips_truck", false, 0);
					});};
			case RANDOM_ACTION.PHILLIPS_BULLDOZER:
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_011", 1, true, false, false, 1).onComplete(()=>{
						_setupObjectAndToolForEnter();
						_worldFreePlay.objectSpine.setAnimation(0, "dozer_phillips_enter", 1f, false, true);
						_worldFreePlay.tool.setAnimation(0, "phillips_dozer_enter", 1f, false, true);
						_worldFreePlay.workbenchTray.slideTrayOff();
						_worldFreePlay.objectSpine.addAnimation(0, "dozer_phillips", false, 0);
						_worldFreePlay.tool.addAnimation(0, "phillips_dozer", false, 0);
					});};
		}
		return null;
	}

	protected override void _onToolAnimComplete(Spine.TrackEntry e)
	{
		switch(e.animation.name)
		{
			case "phillips_car":
				_worldFreePlay.workbenchTray.slideTrayOn();
				_worldFreePlay.tool.setAnimation(0, "phillips_car_exit", 1f, false, true);
				_worldFreePlay.objectSpine.setAnimation(0, "car_phillips_exit", 1f, false, true);
				break;
			case "phillips_truck":
				_worldFreePlay.workbenchTray.slideTrayOn();
				_worldFreePlay.tool.setAnimation(0, "phillips_truck_exit", 1f, false, true);
				_worldFreePlay.objectSpine.setAnimation(0, "truck_phillips_exit", 1f, false, true);
				break;
			case "phillips_dozer":
				_worldFreePlay.workbenchTray.slideTrayOn();
				_worldFreePlay.tool.setAnimation(0, "phillips_dozer_exit", 1f, false, true);
				_worldFreePlay.objectSpine.setAnimation(0, "dozer_phillips_exit", 1f, false, true);
				break;

			case "phillips_car_exit":
			case "phillips_truck_exit":
			case "phillips_dozer_exit":
				_putToolIntoTray();
				_removeObjectEndScript();
				break;
		}
	}
}
