using UnityEngine;

/// <summary>
/// Base of every screen: its own tweener, an element manager under the UI root on the UI layer, and
/// a stage-sized click wall behind the screen's buttons, so taps don't reach the screens below.
/// WMScreenManager opens it (_openScreen plays the intro and ends in _onOpenComplete, then
/// _onScreenOpen) and closes it (_closeScreen plays the outro and ends in _onCloseComplete), then
/// disposes it. State: IN while opening, OPEN, CLOSE while closing, NONE before opening and once
/// closed.
/// </summary>
public abstract class ScreenBase
{
	private const float _CLICK_WALL_Z = 1f;

	protected WMTweener _tween;
	protected ElementManager _elementManager;
	protected Camera _camera;
	protected BoxCollider _clickWall;
	protected SCREEN_STATE _state;
	private bool _isOnTop;

	public ScreenBase(SCREEN pId, Transform pParent, Camera pCamera)
	{
		_state = SCREEN_STATE.NONE;
		_isOnTop = false;
		_tween = new WMTweener();
		_elementManager = new ElementManager(pId.ToString(), Manifest.Layer.LayerMask.UI);
		_elementManager.rootTransform.SetParent(pParent);
		_camera = pCamera;

		GameObject vWall = new GameObject("ClickWall");
		vWall.layer = Manifest.Layer.LayerMask.UI;
		vWall.transform.SetParent(_elementManager.rootTransform);
		_clickWall = vWall.AddComponent<BoxCollider>();
		_clickWall.isTrigger = true;
		_clickWall.size = new Vector3(ConstantsApp.STAGE_WIDTH, ConstantsApp.STAGE_HEIGHT, 1);
		_clickWall.center = new Vector3(0, 0, _CLICK_WALL_Z);

		_buildScreen();
		_addEventListeners();
	}

	public virtual void dispose()
	{
		_removeEventListeners();
		if (_clickWall != null)
		{
			Object.Destroy(_clickWall.gameObject);
			_clickWall = null;
		}
		// Elements go before the tweener, since disposing a button stops its tweens.
		_elementManager.dispose();
		_elementManager = null;
		_tween.dispose();
		_tween = null;
		_camera = null;
	}

	public SCREEN_STATE state
	{
		get { return _state; }
	}

	/// <summary>
	/// True for the topmost screen; overlays are never on top.
	/// </summary>
	public bool isOnTop
	{
		get { return _isOnTop; }
	}

	public virtual void update(float dt)
	{
		_tween.update(dt);
		_elementManager.update(dt);
	}

	// Called by WMScreenManager. pAnimate false skips the intro or outro.

	public void open(bool pAnimate)
	{
		_state = SCREEN_STATE.IN;
		if (pAnimate) { _openScreen(); } else { _onOpenComplete(); }
	}

	public void close(bool pAnimate)
	{
		_state = SCREEN_STATE.CLOSE;
		if (pAnimate) { _closeScreen(); } else { _onCloseComplete(); }
	}

	public void placeInStack(float pZ, bool pOnTop)
	{
		_elementManager.rootTransform.localPosition = new Vector3(0, 0, pZ);
		_isOnTop = pOnTop;
	}

	protected abstract void _buildScreen();

	protected virtual void _addEventListeners()
	{
		SoltaRa.instance.input.inputEvent += _onInput;
	}

	protected virtual void _removeEventListeners()
	{
		SoltaRa.instance.input.inputEvent -= _onInput;
	}

	protected virtual void _openScreen()
	{
		_onOpenComplete();
	}

	/// <summary>
	/// A screen closed while its intro still ran stays closing.
	/// </summary>
	protected virtual void _onOpenComplete()
	{
		if (_state != SCREEN_STATE.IN)
		{
			return;
		}
		_state = SCREEN_STATE.OPEN;
		_onScreenOpen();
	}

	protected virtual void _onScreenOpen()
	{
	}

	protected virtual void _closeScreen()
	{
		_onCloseComplete();
	}

	protected virtual void _onCloseComplete()
	{
		_state = SCREEN_STATE.NONE;
	}

	protected virtual bool _clearInput()
	{
		return _state == SCREEN_STATE.OPEN;
	}

	protected virtual bool _clearButtonInput()
	{
		return _state == SCREEN_STATE.OPEN;
	}

	protected virtual void _onEventInput(INPUT_TYPE pInput, INPUT_PHASE pPhase, WMPointer pPointer)
	{
	}

	private void _onInput(INPUT_TYPE pInput, INPUT_PHASE pPhase, WMPointer pPointer)
	{
		if (_clearInput())
		{
			_onEventInput(pInput, pPhase, pPointer);
		}
	}
}
