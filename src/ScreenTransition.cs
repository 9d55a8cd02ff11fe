/*
 * Plays one of four transition animations between screens: GATE whenever the cloud location string
 * is "blueprint_selection", otherwise a random pick over all four types. Opening calls the
 * element's enter, and its callback onTransitionEnterComplete dispatches TRANSITION_OPEN and marks
 * the screen open. A close request only sets _doClose. update starts leave once the screen is open
 * and the hold timer has dropped below zero, and onTransitionLeaveComplete dispatches
 * TRANSITION_CLOSED.
 */
using UnityEngine;

public class ScreenTransition: ScreenBase
{
	private const float _HOLD_OPEN_TIME = 0.5f;
	
	private enum _TRANSITION_TYPE
	{
		NUTS_N_BOLTS,
		GATE,
		HORIZONTAL_GATE,
		DIRT
	}
	private _TRANSITION_TYPE _type;
	
	private SpineTransition _transitionElem;
	
	private bool _doClose = false;
	private bool _screenOpen = false;
	
	private float _openTimer;

	public ScreenTransition(SCREEN pId, Transform pParent, Camera pCamera) : base(pId, pParent, pCamera)
	{
	}

	public override void dispose()
	{
		base.dispose();
		_transitionElem = null;
	}
	
	protected override void _buildScreen()
	{
		switch (SoltaRa.instance.getString(CLOUD.STRING_LOCATION)) {
		case "blueprint_selection":
			_type = _TRANSITION_TYPE.GATE;
			break;
		default:
			// The range 0 to enum length minus 1 gives 0 to 3, mapped to the four types below.
			switch (SoltaRa.instance.random.getRandomInt(0, WMUtils.getEnumList<_TRANSITION_TYPE>().Length-1)) {
			case 3: _type = _TRANSITION_TYPE.DIRT; break;
			case 2: _type = _TRANSITION_TYPE.HORIZONTAL_GATE; break;
			case 1: _type = _TRANSITION_TYPE.GATE; break;
			case 0:
			default:
				_type = _TRANSITION_TYPE.NUTS_N_BOLTS;
				break;
			}
			break;
		}
		
		switch (_type) {
		case _TRANSITION_TYPE.HORIZONTAL_GATE:
			_transitionElem = _elementManager.addElement<HorizontalGateTransition>(new HorizontalGateTransition(this));
			// The horizontal gate holds for half of _HOLD_OPEN_TIME, 0.25 s; the others hold 0.5
			// s.
			_openTimer = _HOLD_OPEN_TIME/2;
			break;
		case _TRANSITION_TYPE.GATE:
			_transitionElem = _elementManager.addElement<MetalGateTransition>(new MetalGateTransition(this));
			_openTimer = _HOLD_OPEN_TIME;
			break;
		case _TRANSITION_TYPE.NUTS_N_BOLTS:
			_transitionElem = _elementManager.addElement<NutsAndBoltsTransition>(new NutsAndBoltsTransition(this));
			_openTimer = _HOLD_OPEN_TIME;
			break;
		case _TRANSITION_TYPE.DIRT:
			_transitionElem = _elementManager.addElement<DirtTransition>(new DirtTransition(this));
			_openTimer = _HOLD_OPEN_TIME;
			break;
		default:
			_openTimer = 0;
			break;
		}
		
		// Ticks the manager with zero time so the new element is updated once before the screen
		// opens.
		_elementManager.update(0);
	}

	protected override void _openScreen()
	{
		_transitionElem.enter();
	}

	public void onTransitionEnterComplete()
	{
		SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(
				EVENT.TRANSITION_OPEN
			));
		_screenOpen = true;
		_onOpenComplete();
	}

	protected override void _closeScreen()
	{
		// The close is deferred to update so the covered state lasts at least the hold time.
		_doClose = true;
	}

	private void _runCloseScreen()
	{
		_transitionElem.leave();
	}

	public void onTransitionLeaveComplete()
	{
		SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(
				EVENT.TRANSITION_CLOSED
			));
		_onCloseComplete();
	}

	public override void update(float dt)
	{
		base.update(dt);
		// The hold timer counts down only after enter finishes. A close requested earlier waits
		// for the timer; if the timer has already run out, leave starts on the first update after
		// _closeScreen.
		if (_screenOpen) {
			_openTimer -= dt;
			if (_openTimer < 0 && _doClose) {
				_doClose = false;
				_runCloseScreen();
			}
		}
	}
}
