/*
 * Holds one scene object's logical state (position, velocity, rotation, scale, colour, visibility)
 * and pushes it into a Unity GameObject when render is called. The state lives in plain fields
 * with a y-down axis, and render flips y and negates the rotation angles as it copies them to the
 * transform. Elements form a tree: addElement parents a child's transform under this root, update
 * walks the children and removes any that set doDelete, and render passes each parent's multiplied
 * colour down to its children. dispose tears the tree down from the children up and then destroys
 * the root object.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class Element {
	/// <summary>
	/// Logical position with y growing downwards; render writes -(y + offsetY) into the transform.
	/// </summary>
	protected WMPoint _pos;
	protected WMPoint _velocity;

	protected GameObject _root;
	protected Transform _rootTransform;
	protected Collider[] _colliders;

	protected List<Element> _children;

	protected SpriteRenderer _sprite;

	/// <summary>
	/// Set by addElement; render multiplies this element's colour by the parent's multipliedColor.
	/// </summary>
	public Element parent;
	/// <summary>
	/// Polled by the parent's update loop right after this element's update, which then removes and
	/// disposes it.
	/// </summary>
	public bool doDelete;
	public bool visible;
	public int depth;

	protected Color _color;
	/// <summary>
	/// Rebuilt on every render as own colour times the parent's multipliedColor, then applied to
	/// the sprite.
	/// </summary>
	protected Color _multipliedColor;

	/// <summary>
	/// Extra per-axis factors multiplied into localScale in render; they start at 1 and are set
	/// through setOverrideScale.
	/// </summary>
	protected float _overrideScaleX;
	protected float _overrideScaleY;
	protected float _overrideScaleZ;

	/// <summary>
	/// Measured once from the sprite bounds while the asset is built, so later sprite swaps don't
	/// update them.
	/// </summary>
	private float _spriteWidth;
	private float _spriteHeight;

	private float _scaleX;

	/// <summary>
	/// _buildAsset must run first, because the property setters below and the _rootTransform lookup
	/// need _root to exist.
	/// </summary>
	public Element( ElementProp pProp ) {
		_pos = new WMPoint(0,0,0);
		_velocity = new WMPoint(0,0,0);

		_children = new List<Element>();

		_root = null;
		doDelete = false;
		visible = true;
		depth = 0;
		// build assets
		_buildAsset( pProp );
		// properties
		_pos.x = pProp.x;
		_pos.y = pProp.y;
		_pos.z = pProp.z;
		rotationX = pProp.rotX;
		rotationY = pProp.rotY;
		rotationZ = pProp.rotZ;
		_overrideScaleZ = _overrideScaleY = _overrideScaleX = 1;
		offsetZ = offsetY = offsetX = 0;
		parent = null;

		_color = new Color( 1, 1, 1, 1 );
		_multipliedColor = new Color( 1, 1, 1, 1 );

		alpha = pProp.alpha;
		scale = pProp.scale;
        // A zero per-axis scale in the props means "not given", so the uniform scale stays; e.g.
        // scale 2 with scaleY 3 gives (2, 3, 2).
        if(pProp.scaleX != 0) {
            scaleX = pProp.scaleX;
        }
        if(pProp.scaleY != 0) {
            scaleY = pProp.scaleY;
        }
        if(pProp.scaleZ != 0) {
            scaleZ = pProp.scaleZ;
        }

		visible = pProp.visible;

		// Cached only after _buildAsset has chosen or created _root.
		_rootTransform = _root.transform;

		// Called last so overriding listeners see a fully initialised element.
		_addEventListeners();
	}

	protected virtual void _buildAsset( ElementProp pProp ) {

		_spriteWidth = 0;
		_spriteHeight = 0;

		// A sprite with no asset falls back to the basic sprite prefab so that there is a
		// SpriteRenderer to put it on.
		if(pProp.asset == string.Empty && pProp.sprite != null){
			pProp.asset = "Prefabs/BasicSprite";
		}

		if(pProp.asset != string.Empty){
			_root = SoltaRa.instance.assets.getAsset(pProp.asset);

		}else{
			// Without an asset a bare GameObject is made, named after the id, or "EmptyObject"
			// when the id is empty.
			_root = new GameObject(pProp.id != string.Empty ? pProp.id : "EmptyObject");

		}

		_sprite = _root.GetComponent<SpriteRenderer>();
		setSprite(pProp.sprite, true);

		if(_sprite != null){
			// Read after setSprite so the bounds reflect the sprite just assigned.
			_spriteWidth = _sprite.bounds.size.x;
			_spriteHeight = _sprite.bounds.size.y;
		}

		// Collected once here; subclasses that add colliders later must refresh this array
		// themselves.
		_colliders = _root.GetComponentsInChildren<Collider>();
	}

	/// <summary>
	/// Listeners are removed first, and children are disposed before this element's own root is
	/// destroyed.
	/// </summary>
	public virtual void dispose(){
		_removeEventListeners();

		_pos = null;
		_velocity = null;

		// children
		foreach(Element ele in _children)
			ele.dispose();
		_children = null;

		parent = null;
		_sprite = null;
		_rootTransform = null;
		_colliders = null;

		_destroyRoot();
	}

	// public getters

	public GameObject root {
		get { return _root; }
	}
	public Transform rootTransform {
		get{ return _rootTransform; }
	}

	public WMPoint pos {
		get { return _pos; }
	}

	public Color color {
		get { return _color; }
	}

	public Color multipliedColor {
		get{ return _multipliedColor; }
	}

	// public setters/getters

	public float x {
		get {
			return _pos.x;
		}
		set {
			_pos.x = value;
		}
	}
	public float y {
		get {
			return _pos.y;
		}
		set {
			_pos.y = value;
		}
	}
	public float z {
		get {
			return _pos.z;
		}
		set {
			_pos.z = value;
		}
	}

	public float scaleX {
		get { return _scaleX; }
		set { _scaleX = value;  }
	}
	public float scaleY { get; set; }
	public float scaleZ { get; set; }

	/// <summary>
	/// Assigning scale keeps each axis's sign, so a mirrored element stays mirrored: with scaleX
	/// -2, setting scale to 3 gives scaleX -3. The getter returns scaleX only.
	/// </summary>
	public float scale {
		get { return scaleX; }
		set {
			scaleX = value * ((scaleX < 0) ? -1 : 1);
			scaleY = value * ((scaleY < 0) ? -1 : 1);
			scaleZ = value * ((scaleZ < 0) ? -1 : 1);
		}
	}

	public float rotationX { get; set; }
	public float rotationY { get; set; }
	public float rotationZ { get; set; }

	public float rotation {
		get{ return rotationZ; }
		set{ rotationZ = value; }
	}

	public float alpha {
		get { return _color.a; }
		set { _color.a = value; }
	}

	public float red {
		get { return _color.r; }
		set { _color.r = value; }
	}

	public float green {
		get { return _color.g; }
		set { _color.g = value; }
	}

	public float blue {
		get { return _color.b; }
		set { _color.b = value; }
	}

	public float offsetX { get; set; }
	public float offsetY { get; set; }
	public float offsetZ { get; set; }

	public float spriteWidth {
		get {
			return _spriteWidth;
		}
	}
	public float spriteHeight {
		get {
			return _spriteHeight;
		}
	}

	/// <summary>
	/// The setter recurses into child elements and then forces every transform below this root onto
	/// the same layer, including objects that aren't Elements.
	/// </summary>
	public int layer {
		get {
			return _root.layer;
		} set {
			_root.layer = value;
			foreach(Element element in _children) {
				element.layer = value;
			}

			Transform[] transforms = root.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms){
				t.gameObject.layer = value;
			}

		}
	}

	public bool spriteVisible {
		get { return _sprite.isVisible; }
	}

	/// <summary>
	/// Applies one layer and order to this element and its direct children only; overrides of
	/// setSortingLayer and setRenderDepth in the children still run.
	/// </summary>
	public virtual void setSortingLayerAndOrder (string pLayer, int pOrder = 0) {
		setSortingLayer(pLayer);
		setRenderDepth(pOrder);
		foreach (Element element in _children) {
			element.setSortingLayer(pLayer);
			element.setRenderDepth(pOrder);
		}
	}
	public virtual string setSortingLayer (string pLayer) {
		if(_sprite != null)
			_sprite.sortingLayerName = pLayer;

		return pLayer;
	}
	public string sortingLayer {
		get {
			if(_sprite != null)
				return _sprite.sortingLayerName;
			return "none";
		} set {
			if(_sprite != null)
				_sprite.sortingLayerName = value;
		}
	}

	public virtual int getRenderDepth () {
		
		if(_sprite == null)
			return 0;
		
		return _sprite.sortingOrder;
	}
	
	public virtual int setRenderDepth (int pDepth) {
		
		if(_sprite != null){
			_sprite.sortingOrder = pDepth;
		}
		
		return pDepth;
	}

	public SpriteRenderer sprite {
		get { return _sprite; }
	}

	/// <summary>
	/// A null sprite or one with an empty path leaves the current sprite as it is; pTakeName
	/// renames the root object after the loaded sprite.
	/// </summary>
	public Element setSprite( SpriteIndex pSprite, bool pTakeName = false ) {
		if(pSprite == null || pSprite.path == string.Empty){
			return this;
		}

		_sprite.sprite = SoltaRa.instance.assets.getSprite( pSprite );

		if(pTakeName){
			_root.name = _sprite.sprite.name;
		}

		return this;
	}

	public Material spriteMaterial {
		get { return _sprite.material; }
		set { _sprite.material = value; }
	}

	protected virtual void _addEventListeners() {}
	protected virtual void _removeEventListeners() {}
	
	// destroy
	protected virtual void _destroyRoot() {
		// Deactivating first hides the object at once, since Object.Destroy only takes effect at
		// the end of the frame.
		_root.SetActive(false);
		UnityEngine.Object.Destroy(_root);
		_root = null;
	}

	// LOOP UPDATE

	public virtual void update( float dt ) {
		// children
		int i = _children.Count;
		// Walks backwards so that removing index i doesn't shift the children still to be visited.
		while(i-->0){
			_children[i].update(dt);
			if(_children[i].doDelete){
				removeElementAtIndex(i);
			}
		}
	}

	public virtual T addElement<T>( T pElement ) where T : Element {
		_children.Add(pElement);
		// The child inherits this element's layer and gets this element as parent, which render
		// then uses for colour multiplication.
		pElement.rootTransform.SetParent(_rootTransform);
		pElement.layer = _root.layer;
		pElement.parent = this;

		return pElement;
	}

	/// <summary>
	/// Same as addElement but parents the transform under a given transform, while the element is
	/// still listed and rendered as this element's child.
	/// </summary>
	public virtual T addElement<T>( T element, Transform parentTransform) where T : Element {
		_children.Add(element);
		element.rootTransform.SetParent(parentTransform);
		element.layer = _root.layer;
		element.parent = this;

		return element;
	}

	public Element removeElement( Element pElement, bool pDispose = true ) {
		int i = _children.Count;
		// Scans every index backwards, so an element added more than once is removed at each
		// position.
		while(i-->0){
			if(_children[i]==pElement){
				removeElementAtIndex(i, pDispose);
			}
		}

		return pElement;
	}

	public Element removeElementAtIndex( int pIndex, bool pDispose = true ) {
		Element thisElement = _children[pIndex];
		_children.RemoveAt(pIndex);
		if(pDispose){
			// The transform is detached before dispose destroys it; with pDispose false the child
			// is only dropped from the list and stays parented in the scene.
			thisElement.rootTransform.parent = null ;
			thisElement.dispose();
		}
		return thisElement;
	}

	/// <summary>
	/// Integrates velocity over dt (units per second); it isn't called by update here, so
	/// subclasses choose when to move.
	/// </summary>
	protected void _updatePosFromVelocity(float dt) {
		_pos.x += _velocity.x * dt;
		_pos.y += _velocity.y * dt;
		_pos.z += _velocity.z * dt;
	}

	public void setOverrideScale ( float pX = 1.0f, float pY = 1.0f, float pZ = 1.0f ){
		_overrideScaleX = pX;
		_overrideScaleY = pY;
		_overrideScaleZ = pZ;
	}



	// public renders

	public virtual void render() {

		// Offsets are added before the y flip: y 10 with offsetY 2 gives localPosition.y -12.
		_rootTransform.localPosition = new Vector3 ( pos.x + offsetX, ( (pos.y + offsetY) * -1 ), pos.z + offsetZ );
		// Rotations are stored negated relative to Unity's Euler angles; lookAt applies the same
		// negation when reading them back.
		_rootTransform.localRotation = Quaternion.Euler(new Vector3( -rotationX, -rotationY, -rotationZ ));
		// _postRender runs right after and may overwrite this localScale.
		_rootTransform.localScale = new Vector3( scaleX * _overrideScaleX  , scaleY * _overrideScaleY , scaleZ * _overrideScaleZ );

		// postprocess
		_postRender();

		// color
		_multipliedColor.r = _color.r;
		_multipliedColor.g = _color.g;
		_multipliedColor.b = _color.b;
		_multipliedColor.a = _color.a;

		// child of parent
		if(parent != null){
			// The parent has already computed its own multipliedColor before rendering its
			// children, so alpha 0.5 under a parent at 0.5 shows at 0.25.
			_multipliedColor.r *= parent.multipliedColor.r;
			_multipliedColor.g *= parent.multipliedColor.g;
			_multipliedColor.b *= parent.multipliedColor.b;
			_multipliedColor.a *= parent.multipliedColor.a;
		}

		_applyColor();

		// render children
		foreach( Element thisElement in _children ) {
			// Children render after the colour step so they read this element's fresh
			// multipliedColor.
			thisElement.render();
		}

		// camera visibility
		if(_root != null){
			// Activation follows visible only at the end of render, so toggling visible has no
			// effect until the next render.
			_root.SetActive(visible);
		}
	}

	/// <summary>
	/// Converts a y-down point and up vector into Unity space by negating y; a null up vector means
	/// Vector3.up.
	/// </summary>
	public virtual void lookAtPoint ( WMPoint worldPosition, WMPoint upVector = null ) {
		Vector3 upRotation;
		if(upVector == null){
			upRotation = Vector3.up;
			
		}else{
			upRotation = new Vector3(upVector.x, upVector.y*-1, upVector.z);
		}
		
		Vector3 _worldPosVector3 = new Vector3(worldPosition.x, worldPosition.y*-1, worldPosition.z);
		
		lookAt(_worldPosVector3, upRotation);
	}

	public virtual void lookAt ( Vector3 worldPosition, Vector3 worldUp ) {
		// rotate object so it looks at the point
		_rootTransform.LookAt(worldPosition, worldUp);

		// apply rotation
		Vector3 euler = _rootTransform.localRotation.eulerAngles;
		// Stores the negated Euler angles so that the next render reproduces the rotation LookAt
		// just made.
		rotationX = -euler.x;
		rotationY = -euler.y;
		rotationZ = -euler.z;
	}

	protected virtual void _postRender() {

	}
	protected virtual void _applyColor() {
		if(_sprite != null)
			_sprite.color = _multipliedColor;
	}

	/// <summary>
	/// Renders children from last to first and then recurses into each child's children.
	/// </summary>
	public void renderChildren() {
		int i = _children.Count;
		while(i-->0){
			_children[i].render();
			_children[i].renderChildren();
		}
	}

	public virtual Element setColor( float r, float g, float b, float a = 1 ) {
		red = r;
		green = g;
		blue = b;
		alpha = a;

		return this;
	}

	/// <summary>
	/// Integer channels in 0–255 are scaled to 0–1, so 255 gives 1 and 51 gives 0.2.
	/// </summary>
	public Element setColor( int r, int g, int b, int a = 255 ) {
		return setColor( r/255f, g/255f, b/255f, a/255f );
	}
}
