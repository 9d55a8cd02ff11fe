/// <summary>
/// Checks tray slots 0 to 2 in turn. A slot holding a tool whose tag is not connected pops that
/// tool out, and the check moves on only when a tool animation whose name contains "pop_out"
/// completes; other slots advance at once.
/// </summary>
public class ScriptFreePlayUpdateTooltray : ScriptFreePlayBase
{
	private int _curItem;

	public ScriptFreePlayUpdateTooltray(WorldFreePlay pWorld) : base(pWorld)
	{
		_curItem = 0;

		_checkIfToolDisconnected();
		_worldFreePlay.tool.animationComplete += _onToolAnimComplete;
	}

	protected override void _addEventListeners()
	{
		base._addEventListeners();
	}

	protected override void _removeEventListeners()
	{
		_worldFreePlay.tool.animationComplete -= _onToolAnimComplete;
		base._removeEventListeners();
	}

	private void _checkIfToolDisconnected()
	{
		TOY_ITEM item = _worldFreePlay.workbenchTray.tools[_curItem];
		
		if(item != TOY_ITEM.NONE && !ToyManager.instance.isToolTagConnected(item)) _worldFreePlay.popOutToolFromTray(item);
		else _toolFinished();
	}

	private void _toolFinished()
	{
		_curItem++;

		// Once _curItem passes 2, all three slots are done.
		if(_curItem <= 2) _checkIfToolDisconnected();
		else _setScriptComplete();
	}

	protected void _onToolAnimComplete(Spine.TrackEntry e)
	{
		if(e.animation.name.IndexOf("pop_out") > -1) _toolFinished();
	}
}
