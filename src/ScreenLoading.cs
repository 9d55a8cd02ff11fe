/*
 * Shows a loader and runs a three-second countdown in update, publishing load progress as it goes.
 * When the countdown ends, or one second after a BLE_CLOSE flow event, it checks the BLE state.
 * States 1 and 5 play the completion animation; any other state opens the BLE flow. Closing
 * unloads unused assets, forces a collection, and bounces the loader out before the base close
 * completes.
 */
using UnityEngine;
using System;

/// <summary>
/// Screen used for all Loading sequences for any module
/// </summary>
public class ScreenLoading : ScreenBase
{
	// [ RWD ]
	private ToolboxLoader _loader;

	private float _timer;

	public ScreenLoading(SCREEN pId, Transform pParent, Camera pCamera)
		: base(pId, pParent, pCamera)
	{
	}

	protected override void _buildScreen()
	{
		// The countdown restarts each time the screen is built.
		_timer = 3.0f;

		_loader = _elementManager.addElement(new ToolboxLoader(_tween, 0, -50));
	}

	public override void dispose()
	{
		base.dispose();

		_loader = null;
	}

	// [ EVENT HANDLERS / DISPATCHERS ] -------------------------------------- \\

	protected override void _addEventListeners()
	{
		SoltaRa.instance.dispatcher.addEventListener(EVENT.FLOW, _onFlowEvent);
	}

	protected override void _removeEventListeners()
	{
		SoltaRa.instance.dispatcher.removeEventListener(EVENT.FLOW, _onFlowEvent);
	}

	private void _onFlowEvent(WMEvent pEvent)
	{
		// The "id" value must name a FLOW member, or Enum.Parse throws. Only BLE_CLOSE is acted
		// on.
		FLOW _event = (FLOW)Enum.Parse(typeof(FLOW), pEvent.data["id"].ToString());

		switch (_event)
		{
			case FLOW.BLE_CLOSE:
				// A one-second delay runs before the BLE state is checked again.
				_tween.timer(1.0f,0).onComplete(_doLoadingFinished);
				break;
		}
	}

	// [ UPDATE ] ------------------------------------------------------------ \\

	public override void update(float dt)
	{
		base.update(dt);

		if(_timer > 0.0f)
		{
			_timer -= dt;
			// The timer is clamped to 0 before the progress write, so the final value published is
			// exactly 300.
			if (_timer <= 0.0f)
			{
				_timer = 0;
				_doLoadingFinished();
			}
			// Progress runs from about 0 up to 300, not to 100. For example, 1.5 s remaining gives
			// (3 - 1.5) * 100 = 150.
			SoltaRa.instance.setFloat(CLOUD.FLOAT_LOAD_PROGRESS, (3.0f - _timer) * 100);
		}
	}

	private void _doLoadingFinished()
	{
		int _bleState = WorkbenchApiInterface.instance.GetBleState();
		// Any state other than 1 or 5 reopens the BLE flow. A later BLE_CLOSE brings control back
		// here through the delayed timer.
		if (_bleState != 1 && _bleState != 5)
		{
			ConstantsEvent.dispatchFlowEvent(FLOW.BLE_OPEN);
		}
		else
		{
			_loader.playCompleteLoadAnim();
		}
	}

	// [ TRANSITIONS ] ------------------------------------------------------- \\

	protected override void _onScreenOpen()
	{
		base._onScreenOpen();

		SoltaRa.instance.sound.stopMusic();
		SoltaRa.instance.sound.queueMusic("Sound/music/Music_APP_01", true);
	}

	protected override void _closeScreen()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		// _onCloseComplete runs only when the loader's bounce-out tween finishes.
		WMTweenUtils.easeBounceOut(_loader, _tween).onComplete(_onCloseComplete);
	}

	// [ INPUT ] ------------------------------------------------------------- \\

	protected override void _onEventInput(INPUT_TYPE pInput, INPUT_PHASE pPhase, WMPointer pPointer)
	{
	}
}
