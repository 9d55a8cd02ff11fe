/*
 * Prompts the player to clear the tool tray and completes once ToyManager reports no tool state.
 * If the tray is already clear at construction, the script completes at once. Otherwise it plays a
 * voice prompt, and each time the prompt finishes it highlights the tray and waits seven seconds
 * before playing it again. A separate one-second timer rechecks the tray, and when it finds the
 * tray clear it stops all clips, cancels the pending replay and completes.
 */
using UnityEngine;

public class ScriptClearToolTray : Script
{
	private float _checkTimer;
	private float _voTimer;
	
	private const float _CHECK_TIME = 1.0f;
	private const float _VO_TIME = 7.0f;
	
	/*****************************************************************************************************/
	
	public ScriptClearToolTray(WorldMode pWorld) : base(pWorld)
	{
		if (ToyManager.instance.hasAnyToolState()) {
			_playClearVO();
		} else {
			setScriptComplete();
			return;
		}
		
		_checkTools();
		
		_checkTimer = _CHECK_TIME;
		_voTimer = 0.0f;
	}
	
	public override void update(float dt)
	{
		base.update(dt);
		
		// Each timer counts down only while it is positive, so zero means idle; both stay at zero
		// when the constructor returns early.
		if (_checkTimer > 0.0f) {
			_checkTimer -= dt;
			if (_checkTimer <= 0.0f) {
				_checkTools();
			}
		}
		
		if (_voTimer > 0.0f) {
			_voTimer -= dt;
			if (_voTimer <= 0.0f) {
				_playClearVO();
			}
		}
	}
	
	/*****************************************************************************************************/
	
	private void _playClearVO()
	{
		SoltaRa.instance.sound.playClip("Sound/vo/VO_150", 1.0f, true, false, false, 1.0f).onComplete(_playClearVOComplete);
	}

	private void _playClearVOComplete()
	{
		_getToolTray().toggleHighlight(true);
		_voTimer = _VO_TIME;
	}
	
	private WorkbenchTray _getToolTray()
	{
		if (_world is WorldToolTrivia) {		return (((WorldToolTrivia)_world).workbenchTray);		}
		else if (_world is WorldFixItFast) {	return (((WorldFixItFast)_world).workbenchTray);		}
		else if (_world is WorldFreePlay) {		return (((WorldFreePlay)_world).workbenchTray);			}
		else {													return (null);														}
	}

	private void _checkTools()
	{
		if (!ToyManager.instance.hasAnyToolState()) {
			// Stops the prompt mid-playback, and its repeat due this frame, once the tray is clear.
			SoltaRa.instance.sound.stopAllClips();
			_voTimer = 0.0f;
			setScriptComplete();
		} else {
			_checkTimer = _CHECK_TIME;
		}
	}
}
