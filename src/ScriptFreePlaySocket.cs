/// <summary>
/// Gives the socket wrench its free-play reactions: _successAction picks sparkle, unicycle or
/// wheelbarrow and returns a callback that plays a voice clip. The callback then either sparkles
/// the tool or slides the tray off and runs paired enter animations, with the main ones queued
/// behind. _onToolAnimComplete turns the end of a main tool animation into both exit animations,
/// with the tray sliding back. The end of an exit becomes a sound, the tool returning to the tray
/// and the script ending.
/// </summary>
public class ScriptFreePlaySocket : ScriptFreePlayItemBase
{
	private enum RANDOM_ACTION
	{
		SOCKET_LOOK_SPARKLE,
		SOCKET_UNICYCLE,
		SOCKET_WHEELBARROW,
	}

	private static RANDOM_ACTION _lastAction;
	private RANDOM_ACTION _action;

	public ScriptFreePlaySocket(WorldFreePlay pWorld) : base(pWorld) {}

	/// <summary>
	/// These override the base's x and y with 145 and 140, where the Phillips, pliers and tape
	/// scripts use 100 and 90.
	/// </summary>
	protected override float x { get { return 145; } }
	protected override float y { get { return 140; } }
	protected override TOY_ITEM _toyItem() { return TOY_ITEM.WRENCH_SOCKET; }

	protected override System.Action _successAction()
	{
		_action = _getRandomObject(WMUtils.getEnumList<RANDOM_ACTION>(), ref _lastAction);

		switch(_action)
		{
			case RANDOM_ACTION.SOCKET_LOOK_SPARKLE:
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_181", 1, true, false, false, 1).onComplete(_sparkleAtTool);};
			case RANDOM_ACTION.SOCKET_UNICYCLE:
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_015", 1, true, false, false, 1).onComplete(()=>{
						_setupObjectAndToolForEnter();
						_worldFreePlay.objectSpine.setAnimation(0, "unicycle_socket_enter", 1f, false, true);
						_worldFreePlay.tool.setAnimation(0, "socket_unicycle_enter", 1f, false, true);
						_worldFreePlay.workbenchTray.slideTrayOff();
						_worldFreePlay.objectSpine.addAnimation(0, "unicycle_socket", false, 0);
						_worldFreePlay.tool.addAnimation(0, "socket_unicycle", false, 0);
					});};
			case RANDOM_ACTION.SOCKET_WHEELBARROW:
				return () => {SoltaRa.instance.sound.playClip("Sound/vo/VO_015", 1, true, false, false, 1).onComplete(()=>{
						_setupObjectAndToolForEnter();
						_worldFreePlay.objectSpine.setAnimation(0, "wheelbarrow_socket_enter", 1f, false, true);
						_worldFreePlay.tool.setAnimation(0, "socket_wheelbarrow_enter", 1f, false, true);
						_worldFreePlay.workbenchTray.slideTrayOff();
						_worldFreePlay.objectSpine.addAnimation(0, "wheelbarrow_socket", false, 0);
						_worldFreePlay.tool.addAnimation(0, "socket_wheelbarrow", false, 0);
					});};
		}
		return null;
	}

	protected override void _onToolAnimComplete(Spine.TrackEntry e)
	{
		// Object animation names such as wheelbarrow_socket_exit match no case, so only the tool
		// spine's names drive the exit.
		switch(e.animation.name)
		{
			case "socket_wheelbarrow":
				_worldFreePlay.workbenchTray.slideTrayOn();
				_worldFreePlay.tool.setAnimation(0, "socket_wheelbarrow_exit", 1f, false, true);
				_worldFreePlay.objectSpine.setAnimation(0, "wheelbarrow_socket_exit", 1f, false, true);
				break;
			case "socket_unicycle":
				_worldFreePlay.workbenchTray.slideTrayOn();
				_worldFreePlay.tool.setAnimation(0, "socket_unicycle_exit", 1f, false, true);
				_worldFreePlay.objectSpine.setAnimation(0, "unicycle_socket_exit", 1f, false, true);
				break;

			case "socket_wheelbarrow_exit":
			case "socket_unicycle_exit":
				// A sound effect plays as the exit ends, before the tool returns to the tray.
				SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_05", 1, true, false, false, 1);
				_putToolIntoTray();
				_removeObjectEndScript();
				break;
		}
	}
}
