/*
 * Hosts a world scene with back, front and perspective element managers, each paired with its own
 * camera. The constructor wires input and calls the virtual _initWorld, which subclasses override
 * to build content. Update advances tweens in every state but only updates managers and cameras
 * after start() switches to GAMEPLAY. While paused, both update and input return at once, and
 * dispose tears everything down and unhooks input last.
 */
using UnityEngine;


public class World
{
    public enum WORLD_POSITION
    {
        FRONT,
        BACK,
    }

    protected enum STATE
    {
        INITIALIZING,
        GAMEPLAY,
    }

    protected ElementManager _elementManagerBack;
    protected ElementManager _modelManager;
    protected ElementManager _elementManagerFront;

    private WMCamera _worldCamBack;
    private WMCamera _perspectiveCam;
    private WMCamera _worldCamFront;

	protected WMTweener _tween;
	protected STATE _state;

	protected bool _loadComplete;

    public World()
	{
        _setState(STATE.INITIALIZING);
        _tween = new WMTweener();
        _elementManagerBack = new ElementManager("World", 0);
        _elementManagerFront = new ElementManager("WorldFront", 8);
        _modelManager = new ElementManager("ModelPerspective", 9);

        _worldCamBack = new WMCamera("MainCamera");
        _perspectiveCam = new WMCamera("PerspectiveCamera");
        _worldCamFront = new WMCamera("MainCameraFront");

        _worldCamBack.pos.z = -400;
        _worldCamFront.pos.z = -600;
        _perspectiveCam.pos.z = -1200;
		
		_loadComplete = false;
		
		// Both calls are virtual and run from the base constructor, so a subclass's overrides
		// execute before the subclass's own constructor body.
		_addEventListeners();
        _initWorld();
	}

    public ElementManager modelManager { get { return _modelManager; } }

	public virtual void dispose()
	{
        SoltaRa.instance.sound.stopAllClips();

        _tween.stopAllTweens();
        _tween.dispose();
        _tween = null;

        _worldCamFront.dispose();
        _worldCamFront = null;

        _worldCamBack.dispose();
        _worldCamBack = null;

        _perspectiveCam.dispose();
        _perspectiveCam = null;

        _elementManagerFront.dispose();
        _elementManagerFront = null;

        _elementManagerBack.dispose();
        _elementManagerBack = null;

        _modelManager.dispose();
        _modelManager = null;

        // Input is unhooked last, after every manager, camera and the tweener have been disposed
        // and set to null.
        _removeEventListeners();
	}

	public bool loadComplete
	{
		get { return _loadComplete; }
	}
	
	public void start()
	{
        // From this point, update also advances the managers and cameras.
        _setState(STATE.GAMEPLAY);
	}
	
	private void _setState(STATE pState)
	{
        _state = pState;

		// Both cases are empty, so the method only records the state.
		switch(pState)
		{
			case STATE.INITIALIZING:
			
			break;
			
			case STATE.GAMEPLAY:
            break;
		}
	}
	
	public virtual void update(float dt)
	{
        if (ConstantsApp.isPaused)
        {
            return;
        }

        // Tweens advance in every state, including INITIALIZING, while elements and cameras wait
        // for GAMEPLAY.
        _tween.update(dt);

		switch(_state)
		{
			case STATE.INITIALIZING:

			break;

			case STATE.GAMEPLAY:
                _elementManagerBack.update(dt);
                _elementManagerFront.update(dt);
                _modelManager.update(dt);

                _worldCamBack.update(dt);
                _worldCamFront.update(dt);
                _perspectiveCam.update(dt);    
            break;
		}
	}
	
	protected virtual void _addEventListeners()
    {
        SoltaRa.instance.input.inputEvent += _onEventInput;
	}
	
    protected virtual void _removeEventListeners()
    {
        SoltaRa.instance.input.inputEvent -= _onEventInput;
    }
	
	protected virtual void _onEventInput(INPUT_TYPE input, INPUT_PHASE phase, WMPointer pointer)
	{
        if (ConstantsApp.isPaused)
        {
            return;
        }

        Vector3 location = Vector3.zero;

        // With a null pointer the location stays zero; otherwise it is converted through the back
        // camera with y negated.
        if (pointer != null)
        {
            location = _worldCamBack.camera.ScreenToWorldPoint(pointer.currentPos.vector3);
            location.y *= -1f;
        }

		// Only GAMEPLAY reacts here, and the only input acted on is the debug sticker-board
		// request.
		switch(_state)
		{
			case STATE.GAMEPLAY:
                switch (input)
                {
                    case INPUT_TYPE.MOUSE:
                        switch (phase)
                        {
                            case INPUT_PHASE.DOWN: break;
                        }
                        break;

                    case INPUT_TYPE.UI_OK: break;

                    case INPUT_TYPE.DEBUG_STICKERBOARD:
                        ConstantsEvent.dispatchFlowEvent(FLOW.STICKERBOARD_OPEN);
                        break;
                }
            break;
		}
	}

	protected virtual void _initWorld()
	{
		// The default init marks loading complete, stops music and announces START_WORLD. An
		// override that skips base has to do what it needs of these itself.
		_loadComplete = true;

        SoltaRa.instance.sound.stopMusic();
        ConstantsEvent.dispatchFlowEvent(FLOW.START_WORLD);
	}
}
