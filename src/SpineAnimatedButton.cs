/*
 * Turns an animated element into a mouse button. Each mouse event from the global input source
 * becomes a world point, and a raycast tests whether the first collider hit belongs to this
 * button. A state machine over UP, OVER and DOWN then calls the render hooks and sends DOWN, OVER,
 * OUT, UP and CLICK through the button's own dispatcher. A release inside after a press counts as
 * a click, which plays an optional sound and may raise global FLOW or custom events. The
 * constructed scale is kept as a base and scale is reset to 1, so press tweens act as a
 * multiplier; dispose must be called to unsubscribe from input.
 */
using UnityEngine;
using System.Collections.Generic;


using Spine;

public class SpineAnimatedButton : SpineAnimatedElement {
	
	protected WMTweener _tweener;
	protected Camera _camera;
	
	/// <summary>
	/// Changed only by _onEventInput and _clickEaseComplete; MOVE events are ignored while DOWN.
	/// </summary>
	private BUTTON_STATE _state;
	
	private WMEventDispatcher _dispatcher;
	private WMDictionary<string, object> _dispatchData;
	
	/// <summary>
	/// Scale given at construction; _postRender multiplies the tweened scale by it.
	/// </summary>
	protected WMPoint _buttonScaleBase;
	
	protected WMRect _workRectangle;
	private float _hitRectangleWidth;
	private float _hitRectangleHeight;
	
	private bool _flagContainsInput;
	private bool _flagDragged;
	private bool _flagEnabled;
	
	/// <summary>
	/// Layer index for the raycast, turned into the bit mask 1 &lt;&lt; 5 = 32, so colliders on
	/// other layers never count as hits.
	/// </summary>
	protected int _layerMask;
	
	public string clickSoundOverride = string.Empty;
	
	public SpineAnimatedButton (

	    WMTweener tweener,
	    Camera pCamera,

	    string asset = "",
		string id = "SpineAnimatedButton",
		float x = 0,
		float y = 0,
		float z = 0,
		float rotX = 0,
		float rotY = 0,
		float rotZ = 0,
		float scale = 1.0f,
        float scaleX = 0,
        float scaleY = 0,
        float scaleZ = 0
  ) : base(

		new ElementProp() {
			asset = asset,
			id = id,
			x = x,
			y = y,
			z = z,
			rotX = rotX,
			rotY = rotY,
			rotZ = rotZ,
			scale = scale,
            scaleX = scaleX,
            scaleY = scaleY,
            scaleZ = scaleZ
		}
	){
		
		_dispatcher = new WMEventDispatcher();
		_dispatchData = new WMDictionary<string, object>();
		
		_tweener = tweener;
		_camera = pCamera;
		
		// Every event this button dispatches carries the shared _dispatchData, which always holds
		// the button under "button".
		addDispatchData("button", this);
		
		_layerMask = 5;
		_flagContainsInput = false; _flagDragged = false;
		_flagEnabled = false;

        _state = BUTTON_STATE.UP;
		
		// Enabling turns on the colliders gathered by Element; _buildHitBox may then add one of
		// its own.
		enable();

		_buildHitBox();
		
		// Subscribes to global input; dispose removes this handler, and without that the button
		// keeps receiving events.
		SoltaRa.instance.input.inputEvent += _onEventInput;
		
		// Moves the requested scale into the base and resets scale to 1: scale 2 gives base
		// (2,2,2), scale 1, drawn as 2.
		_buttonScaleBase = new WMPoint(this.scaleX, this.scaleY, this.scaleZ);
		this.scale = 1;

		render();
	}
	
	public override void dispose() {
		// Tweens are stopped before base.dispose tears the element down.
		_tweener.stop(this, "def");
		
		disable();
		
		SoltaRa.instance.input.inputEvent -= _onEventInput;
		
		_dispatcher.dispose();
		
		base.dispose();
		
		_camera = null;
		_tweener = null;
		
		_workRectangle = null;
		
		_buttonScaleBase = null;
		
		_dispatcher = null;
		_dispatchData = null;
	}
	
	// public getters
	public WMEventDispatcher dispatcher {
		get{ return _dispatcher; }
	}
	
	public WMPoint buttonBaseScale {
		get { return _buttonScaleBase; }
	}
	
	public bool containsInput {
		get{ return _flagContainsInput; }
	}
	public bool isEnabled {
		get{ return _flagEnabled; }
	}
	
	//
	// METHODS
	//
	
	public void enable() {
		// Colliders are turned on together with the flag so the raycast can hit them again.
		_flagEnabled = true;
		foreach(Collider col in _colliders){
			col.enabled = true;
		}
	}
	public void enableAndRender() {
		enable();
		_renderUp();
	}
	public void disable() {
		_flagEnabled = false;
		foreach(Collider col in _colliders){
			col.enabled = false;
		}
	}
	public void disableAndRender() {
		disable();
		_renderDisabled();
	}
	
	/// <summary>
	/// Extra entries ride along with every later dispatched event.
	/// </summary>
	public void addDispatchData(string pId, object pData) {
		_dispatchData.Add(pId, pData);
	}
	
	//
	// HIT BOX
	//
	
	private void _buildHitBox () {
		// Does nothing unless a subclass overrides both custom hit width and height with non-zero
		// values; the base class returns 0.
		if(_customHitHeight != 0 && _customHitWidth != 0){
			_hitRectangleWidth = _customHitWidth;
			_hitRectangleHeight = _customHitHeight;

			// An existing collider takes priority: its bounds replace the custom size and no new
			// collider is added.
			if(_colliders.Length > 0 && _colliders[0] != null) {
				_hitRectangleWidth = _colliders[0].bounds.size.x;
				_hitRectangleHeight = _colliders[0].bounds.size.y;
			} else {


				_addCollider();
			}
			
		}
		// Created whichever branch ran above.
		_workRectangle = new WMRect(0,0,0,0);
	}

	private void _addCollider() {
		// A kinematic rigidbody without gravity is added together with the trigger box.
		Rigidbody rigidbody = _root.AddComponent<Rigidbody>();
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;

		BoxCollider collider = _root.AddComponent<BoxCollider>();
		// The y offset is negated to match the y-down convention used in render.
		collider.center = new Vector3(_customHitOffsetX, -_customHitOffsetY, 0);
		collider.size = new Vector3(_hitRectangleWidth, _hitRectangleHeight, 0.1f);
		collider.isTrigger = true;

		// Refreshes the list so _depthTest and enable/disable see the new box.
		_colliders = _root.GetComponentsInChildren<BoxCollider>();
	}
	
	//
	// INPUT
	//
	
	private void _onEventInput( INPUT_TYPE pInput, INPUT_PHASE pPhase, WMPointer pPointer ) {
		// Only mouse input is handled, so touch and other types never change state.
		if(pInput != INPUT_TYPE.MOUSE) { return; }
		Vector3 point = _camera.ScreenToWorldPoint(pPointer.currentPos.vector3);

		// Flipped into y-down here; _depthTest flips it back when building the ray origin.
		point.y *= -1;
		switch(pInput){
			case INPUT_TYPE.MOUSE:
				// raycast to get hit object
				_flagContainsInput = _depthTest(point);
				// The hit test result is refreshed on every mouse event before the phase is
				// handled.
				switch(pPhase){
					case INPUT_PHASE.DOWN:
						switch(_state){
							// A press only counts when it starts over the button.
							case BUTTON_STATE.UP:
							case BUTTON_STATE.OVER:
							case BUTTON_STATE.CLICK:
								if(_flagContainsInput){
									_state = BUTTON_STATE.DOWN;
									_onDown(pPointer.currentPos.x, pPointer.currentPos.y);
								}
								break;
							default:
								break;
						}
						break;
					case INPUT_PHASE.MOVE:
						// Hover only toggles between UP and OVER.
						switch(_state){
							case BUTTON_STATE.UP:
								if(_flagContainsInput){
									_state = BUTTON_STATE.OVER;
									_onOver();
								}
								break;
							case BUTTON_STATE.OVER:
								if(!_flagContainsInput){
									_state = BUTTON_STATE.UP;
									_onOut();
								}
								break;
							default:
								break;
						}
						break;
					case INPUT_PHASE.UP:
						switch(_state){
						// A release after a press always returns to UP: inside runs the click
						// path, outside only the cancel render.
						case BUTTON_STATE.DOWN:
								if(_flagContainsInput){
									_state = BUTTON_STATE.UP;
									_onUp(pPointer.currentPos.x, pPointer.currentPos.y);
								}else{
									_state = BUTTON_STATE.UP;
									_renderCancelUp();
					           	}
							break;
						}
						break;
				}
				break;
		}
	}

	private bool _depthTest(Vector3 pPoint) {
		// A disabled button never reports a hit, so it can't leave UP.
		if(!_flagEnabled) {
			return false;
		}
		int layerMask = 1 << _layerMask;
		RaycastHit hit;

		// Casts from z -100 towards +z; only the first collider hit counts, so another collider in
		// front blocks the button.
		Vector3 fromPoint = new Vector3(pPoint.x, -pPoint.y, -100f);

		if (Physics.Raycast(fromPoint, Vector3.forward, out hit, Mathf.Infinity, layerMask)) {
			foreach(Collider col in _colliders) {
				if(col == hit.collider){
					return true;
				}
			}
		} else {
			// On a miss a green debug ray is drawn for 10 seconds.
			Debug.DrawRay(fromPoint, Vector3.forward, Color.green, 10);

		}
		return false;
	}
	
	//
	// INTERNAL BEHAVIOUR
	//
	protected virtual float _customHitWidth {
		get { return 0; }
	}
	protected virtual float _customHitHeight {
		get { return 0; }
	}
	protected virtual float _customHitOffsetX {
		get { return 0; }
	}
	protected virtual float _customHitOffsetY {
		get { return 0; }
	}
	
	/// <summary>
	/// When false, nothing is sent on the button's own dispatcher, but the global events in
	/// _doClick still fire.
	/// </summary>
	protected virtual bool _doDispatch { // override this if no dispatch is required
		get { return true; }
	}
	
	protected virtual EVENT _clickEvent {
		get { return EVENT.CLICK; }
	}
	
	protected virtual string _clickFlow {
		get{ return string.Empty; }
	}
	
	/// <summary>
	/// Runs the click path directly, with no state change, render or _click override.
	/// </summary>
	public  void externalClick () { // this function is used for calling the click function from external code
		_doClick();
	}
	
	private void _dispatch( EVENT pId ) {
		if(!_doDispatch) {
			return;
		}
		
		_dispatcher.dispatchEvent( WMEvent.eventWithKeysAndObjects( pId, new object[]{ _dispatchData } ) );
	}
	
	protected virtual void _click() {
		_doClick();
	}
	
	/// <summary>
	/// If the pointer is still over the button it returns to OVER and renders it, otherwise it goes
	/// to UP.
	/// </summary>
	private void _clickEaseComplete(params object[] pParams) {
		if(_flagContainsInput){
			_state = BUTTON_STATE.OVER;
			_renderOver();
		} else {
			_state = BUTTON_STATE.UP;
		}
	}
	
	/// <summary>
	/// CLICK always goes to the local dispatcher; a non-empty _clickFlow adds a global FLOW event,
	/// and a _clickEvent other than CLICK adds a global event of that kind.
	/// </summary>
	private void _doClick() {
		_playSoundClick();
		_dispatch(EVENT.CLICK);
		if(_clickFlow != string.Empty){
			SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.FLOW,new object[]{"id", _clickFlow}));
		}
		if(_clickEvent != EVENT.CLICK){
			SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(_clickEvent));
		}
	}
	
	private void _onDown( float pX, float pY) {
		_renderDown();
		_dispatch(EVENT.DOWN);
	}
	/// <summary>
	/// Listeners receive CLICK before UP, and any drag is cancelled in between.
	/// </summary>
	private void _onUp(float pX, float pY) {
		_renderReturnUp();
		_click();
		if(_flagDragged){
			_onCancelDrag();
		}
		_dispatch(EVENT.UP);
	}
	private void _onOver() {
		_renderOver();
		_dispatch(EVENT.OVER);
	}
	private void _onOut() {
		_renderOut();
		_dispatch(EVENT.OUT);
	}
	private void _onDrag() {
		_flagDragged = true;
		_dispatch(EVENT.DRAG);
	}
	private void _onCancelDrag() {
		_flagDragged = false;
		_dispatch(EVENT.CANCEL_DRAG);
	}
	private void _onDrop() {
		_flagDragged = false;
		_dispatch(EVENT.DROP);
	}
	
	/// <summary>
	/// Plays a sound only when clickSoundOverride is set.
	/// </summary>
	protected virtual void _playSoundClick() {
		if(clickSoundOverride != string.Empty) {
			SoltaRa.instance.sound.playClip(clickSoundOverride);
		}
	}
	protected virtual void _playSoundOver() {
	}
	
	//
	// @Override
	//
	
	protected override void _postRender() {
		// Replaces Element's scale: base 2 tweened to 0.9 gives localScale 1.8, and
		// setOverrideScale has no effect here.
		_rootTransform.localScale = new Vector3(scaleX * _buttonScaleBase.x, scaleY * _buttonScaleBase.y, scaleZ * _buttonScaleBase.z);
	}
	
	protected virtual void _renderUp() {
	}
	protected virtual void _renderOver() {
	}
	protected virtual void _renderOut() {
	}
	protected virtual void _renderDown() {
		// The pressed look shrinks scale to 0.9 over 0.15 seconds; _renderReturnUp tweens it back
		// to 1.
		_tweener.tween(this, 0.15f, new Dictionary<string, float>{{"scale",0.9f}, {"alpha",1}},true, EASE.QUAD_OUT);
	}
	protected virtual void _renderReturnUp() {
		_tweener.tween(this, 0.15f, new Dictionary<string, float>{{"scale",1}, {"alpha",1}},true, EASE.QUAD_OUT);
		_renderUp();
	}
	protected virtual void _renderCancelUp() {
	}
	protected virtual void _renderDisabled() {
	}
}
