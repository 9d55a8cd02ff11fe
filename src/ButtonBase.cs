/*
 * Turns a display element into a clickable button. It builds a trigger BoxCollider on the
 * element's root, listens to the shared input event and runs a small state machine (UP, OVER,
 * DOWN) from mouse phases. Hits come from one raycast whose result is cached in static fields and
 * shared by all buttons. State changes call virtual render hooks and dispatch events to local
 * listeners through the button's own dispatcher. A click can also raise flow and custom events on
 * the global dispatcher. Subclasses set hit size, click event, flow id, sound and visuals through
 * the protected virtual methods.
 */
using UnityEngine;
using System;

public class ButtonBase : Element
{
    /// <summary>
    /// When true, the next _depthTest on any button casts a ray, stores the hit in depthResult and
    /// clears this flag. While it is false, every button only compares depthResult with its own
    /// collider, so one raycast serves all buttons until the flag is set back to true.
    /// </summary>
    public static bool doDepthTest = true;

    protected WMTweener _tween;
    private BUTTON_STATE _state;
    private WMEventDispatcher _dispatcher;
    private WMDictionary<string, object> _dispatchData;
    private BoxCollider _collider;
    private Camera _camera;
    /// <summary>
    /// Checked before every dispatch and before each global click event; when it returns false,
    /// nothing is sent.
    /// </summary>
    private Func<bool> _clearing;
    private bool _containsInput;
    private bool _flagDragged;
    private bool _flagEnabled;
    /// <summary>
    /// Layer bit mask passed to Physics.Raycast; only colliders on layers whose bits are set can be
    /// hit.
    /// </summary>
    private const int _LAYER_MASK = 32;
    /// <summary>
    /// Collider hit by the last raycast, or null when the ray hit nothing; shared by every
    /// instance.
    /// </summary>
    public static Collider depthResult;

    //----------------------------------------------------------
    //      INIT/DISPOSE
    //----------------------------------------------------------
    public ButtonBase(WMTweener tween, Camera camera, Func<bool> clearing, ElementProp pProp)
        : base(pProp)
    {
        _camera = camera;
        _clearing = clearing;
        _dispatcher = new WMEventDispatcher();
        _dispatchData = new WMDictionary<string, object>();
        _tween = tween;
        // Every event payload carries this button under "button", so listeners can tell which
        // button sent it.
        addDispatchData("button", this);
        _containsInput = false;
        _flagDragged = false;
        _flagEnabled = false;
        _state = BUTTON_STATE.UP;

        //  create a hit box...                
        if (_sprite != null)
        {
            // With a sprite, its bounds size sets the hit box; for example, a sprite 2 by 1 units
            // gives a 2 x 1 x 0.1 box.
            buildHitBox(_sprite.bounds.size.x, _sprite.bounds.size.y);
        }
        else
        {
            // These virtual calls, and _renderUp inside enable, run before any subclass
            // constructor body, so overrides must not rely on fields that body sets. The base
            // sizes are 0, which gives a box with no area.
            buildHitBox(_CUSTOM_HIT_WIDTH(), _CUSTOM_HIT_HEIGHT());
        }
        // enable writes to _collider, so the hit box has to exist first.
        enable();

        // Input reaches the button from construction on; dispose removes this same handler.
        SoltaRa.instance.input.inputEvent += _onEventInput;

        render();
    }

    public override void dispose()
    {
        _tween = null;
        // disable runs before base.dispose because it touches _collider and a render hook.
        disable();

        SoltaRa.instance.input.inputEvent -= _onEventInput;

        _dispatcher.dispose();
        _dispatcher = null;
        _dispatchData = null;
        _camera = null;
        _clearing = null;
        base.dispose();
    }

    //----------------------------------------------------------
    //      VIRTUALS
    //----------------------------------------------------------
    public WMEventDispatcher dispatcher
    {
        get { return _dispatcher; }        
    }

    public bool containsInput
    {
        get { return _containsInput; }
    }

    public bool isEnabled
    {
        get { return _flagEnabled; }
    }

    //----------------------------------------------------------
    //      METHODS
    //----------------------------------------------------------
    public virtual void enable()
    {
        // Turns the collider back on and draws the up look; _state is not reset here.
        _flagEnabled = true;
        _collider.enabled = true;
        _renderUp();
    }

    public virtual void disable()
    {
        // While disabled, _depthTest returns false, so the button cannot enter OVER or DOWN.
        _flagEnabled = false;
        _collider.enabled = false;
        _renderDisabled();
    }

    public void addDispatchData(string pId, object pData)
    {
        // Entries added here are sent with every later event from this button.
        _dispatchData.Add(pId, pData);
    }

    public void buildHitBox(float pW, float pH)
    {
        // A kinematic rigidbody with gravity off is added only if none exists, so physics does not
        // move the root.
        if (_root.GetComponent<Rigidbody>() == null)
        {
            Rigidbody nRB = _root.AddComponent<Rigidbody>();
            nRB.useGravity = false;
            nRB.isKinematic = true;
        }

        // An existing BoxCollider is reused, so calling buildHitBox again only resizes it; the box
        // is 0.1 deep along z.
        _collider = _root.GetComponent<BoxCollider>() as BoxCollider;
        if (_collider == null)
        {
            _collider = _root.AddComponent<BoxCollider>() as BoxCollider;
        }
        _collider.size = new Vector3(pW, pH, 0.1f);       
        _collider.isTrigger = true;
    }

    //----------------------------------------------------------
    //      HANDLERS
    //----------------------------------------------------------
    private void _onEventInput(INPUT_TYPE pInput, INPUT_PHASE pPhase, WMPointer pPointer)
    {
        // Only mouse input is handled; other input types leave _state and _containsInput
        // unchanged.
        switch (pInput)
        {
            case INPUT_TYPE.MOUSE:
                // Refreshed on every mouse event before the phase is examined, so it reflects the
                // latest pointer position.
                _containsInput = _depthTest(pPointer.currentPos);

                switch (pPhase)
                {                    
                    // A press counts only if it lands inside the hit box, and a press while
                    // already DOWN is ignored.
                    case INPUT_PHASE.DOWN:
                        switch (_state)
                        {
                            case BUTTON_STATE.UP:
                            case BUTTON_STATE.OVER:
                            case BUTTON_STATE.CLICK:

                                if (_containsInput)
                                {
                                    _state = BUTTON_STATE.DOWN;
                                    _onDown(pPointer.currentPos.x, pPointer.currentPos.y);
                                }
                                break;
                        }
                        break;

                    // Moves switch only between UP and OVER; while DOWN, the pointer can leave and
                    // return without a state change.
                    case INPUT_PHASE.MOVE:
                        switch (_state)
                        {
                            case BUTTON_STATE.UP:

                                if (_containsInput)
                                {
                                    _state = BUTTON_STATE.OVER;
                                    _onOver();
                                }
                                break;

                            case BUTTON_STATE.OVER:

                                if (!_containsInput)
                                {
                                    _state = BUTTON_STATE.UP;
                                    _onOut();
                                }
                                break;
                        }
                        break;

                    // A release always returns DOWN to UP, but only a release inside the box calls
                    // _onUp and clicks. Example: press inside, drag out, release outside: the
                    // scale tweens back and no click happens.
                    case INPUT_PHASE.UP:
                        switch (_state)
                        {
                            case BUTTON_STATE.DOWN:
                                if (_containsInput)
                                {
                                    _state = BUTTON_STATE.UP;
                                    _onUp(pPointer.currentPos.x, pPointer.currentPos.y);
                                }
                                else
                                {
                                    _state = BUTTON_STATE.UP;
                                    _renderReturnUp();
                                }
                                break;
                        }
                        break;
                }
                break;
        }
    }

    protected virtual bool _depthTest(WMPoint pPoint)
    {
        // Returns true only for an enabled button whose collider is the cached hit. When a fresh
        // test is due, it clears the flag, casts from the pointer's world point along world +z,
        // stores the hit and calls itself once; the cleared flag ends the recursion there.
        if (!_flagEnabled)
        {
            return false;
        }

        if (!doDepthTest)
        {
            if (depthResult == _collider)
            {
                return true;
            }
            return false;
        }
        else
        {
            //  test...
            doDepthTest = false;

            RaycastHit nHit;
            Vector3 nV3 = _camera.ScreenToWorldPoint(pPoint.vector3);
            Physics.Raycast(nV3, Vector3.forward, out nHit, Mathf.Infinity, _LAYER_MASK);
            depthResult = nHit.collider;

            return _depthTest(pPoint);
        }
    }

    protected virtual float _CUSTOM_HIT_WIDTH()
    {
        return 0f;
    }

    protected virtual float _CUSTOM_HIT_HEIGHT()
    {
        return 0f;        
    }

    protected virtual bool _DO_DISPATCH()
    {
        return true;
    }

    /// <summary>
    /// EVENT.CLICK means no extra global event; any other value is sent on the global dispatcher
    /// after the local click.
    /// </summary>
    protected virtual EVENT _CLICK_EVENT()
    {
        return EVENT.CLICK;
    }

    /// <summary>
    /// An empty string means no flow event is raised on click.
    /// </summary>
    protected virtual string _CLICK_FLOW()
    {
        return string.Empty;
    }

    public void externalClick()
    {
        // Runs the same click path as a real click, but skips the state machine, the hit test and
        // the enabled check.
        _doClick();
    }

    //----------------------------------------------------------
    //      PRIVATE
    //----------------------------------------------------------
    private void _dispatch(EVENT pId)
    {
        // Both the subclass switch and the shared _clearing callback must allow it; otherwise the
        // event is dropped without notice.
        if (!_DO_DISPATCH() || !_clearing())
        {
            return;
        }
        
        _dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(pId, _dispatchData));
    }

    protected virtual void _click()
    {
        // Called from _onUp. Overriding it changes what a pointer click does, while externalClick
        // still goes straight to _doClick.
        _doClick();
    }

    private void _clickEaseComplete(params object[] pParams)
    {
        if (_containsInput)
        {
            _state = BUTTON_STATE.OVER;
            _renderOver();
        }
        else
        {
            _state = BUTTON_STATE.UP;
        }
     }

    protected virtual void _doClick()
    {
        // The sound plays even when dispatching is blocked.
        _playSoundClick();

        _dispatch(EVENT.CLICK);

        // The global flow and custom events fire only while _clearing returns true, matching
        // the local dispatch condition.
        if (_CLICK_FLOW() != string.Empty && _clearing())
        {
            SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.FLOW, "id", _CLICK_FLOW()));
        }
        if (_CLICK_EVENT() != EVENT.CLICK && _clearing() )
        {
            SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(_CLICK_EVENT()));
        }
    }

    private void _onDown(float pX, float pY)
    {
        _renderDown();
        _dispatch(EVENT.DOWN);
    }

    private void _onUp(float pX, float pY)
    {
        // The order is: scale tween back, click, any pending drag cancel, then the UP event, so
        // listeners see CLICK before UP.
        _renderReturnUp();
        _click();
        if (_flagDragged)
        {
            _onCancelDrag();
        }
        _dispatch(EVENT.UP);
    }

    private void _onOver()
    {
        _renderOver();
        _dispatch(EVENT.OVER);
    }

    private void _onOut()
    {
        _renderOut();        
        _dispatch(EVENT.OUT);
    }

    private void _onDrag()
    {
        _flagDragged = true;
        _dispatch(EVENT.DRAG);
    }

    private void _onCancelDrag()
    {
        _flagDragged = false;
        _dispatch(EVENT.CANCEL_DRAG);
    }

    private void _onDrop()
    {
        _flagDragged = false;
        _dispatch(EVENT.DROP);
    }

    //----------------------------------------------------------
    //      DISPLAY
    //----------------------------------------------------------
    protected virtual void _playSoundClick()
    {
    }

    protected virtual void _playSoundOver()
    {        
    }   

    protected virtual void _renderUp()
    {
    }

    protected virtual void _renderOver()
    {
    }

    protected virtual void _renderOut()
    {
    }

    protected virtual void _renderDown()
    {
        // Shrinks to 90% over 0.15 seconds while pressed; _renderReturnUp tweens back to 1 with
        // the same timing and then calls _renderUp.
        _tween.tween(this, 0.15f, new System.Collections.Generic.Dictionary<string, float> { { "scale", 0.9f } }, true, EASE.QUAD_OUT);
    }    

    protected virtual void _renderReturnUp()
    {
        _tween.tween(this, 0.15f, new System.Collections.Generic.Dictionary<string, float> { { "scale", 1f } }, true, EASE.QUAD_OUT);
        _renderUp();
    }

    protected virtual void _renderDisabled()
    {
    }
}
