/*
 * Wraps a Spine SkeletonAnimation found on the element's root so it can be driven like other
 * elements. The constructor subscribes to the four AnimationState callbacks. Each callback first
 * raises the matching public C# event and then a protected virtual hook, so outside listeners and
 * subclasses both see Event, Complete, Start and End. Color, sorting layer and render depth go to
 * the SkeletonUtility and MeshRenderer when those exist, and many properties pass straight through
 * to the SkeletonAnimation. Chainable methods set, queue and clear animations per track, and
 * dispose removes the four subscriptions.
 */
using UnityEngine;
using System;
using Spine.Unity;
using Spine;
using AnimationState = Spine.AnimationState;

public class SpineAnimatedElement : Element
{
    public event System.Action<Spine.TrackEntry, Spine.Event> animationEvent;
    public event System.Action<Spine.TrackEntry> animationComplete;
    public event System.Action<Spine.TrackEntry> animationStart;
    public event System.Action<Spine.TrackEntry> animationEnd;

    protected UnityEngine.Animator _animator = null;
    private AnimationListener _animListener = null;

    protected Spine.Unity.SkeletonAnimation _skeletonAnimation = null;
    protected Spine.Unity.SkeletonUtility _skeletonUtility = null;
    protected MeshRenderer _meshRenderer = null;

    //----------------------------------------------------------
    //      INIT/DISPOSE
    //----------------------------------------------------------  
	public SpineAnimatedElement(ElementProp pProp)
        : base(pProp)
	{
		// The root must carry a SkeletonAnimation; without one, the next line throws a
		// NullReferenceException when reading state.
		_skeletonAnimation = _root.GetComponent<SkeletonAnimation>();
        _skeletonAnimation.state.Event += new AnimationState.TrackEntryEventDelegate(_onAnimationEvent);
        _skeletonAnimation.state.Complete += new AnimationState.TrackEntryDelegate(_onAnimationComplete);
        _skeletonAnimation.state.Start += new AnimationState.TrackEntryDelegate(_onAnimationStart);
        _skeletonAnimation.state.End += new AnimationState.TrackEntryDelegate(_onAnimationEnd);
        // The public events are cleared after hooking the state, so the element starts with no
        // outside listeners.
        animationEvent = null;
        animationComplete = null;
        animationStart = null;
        animationEnd = null;

        // Both components are optional; the members that use them check for null, except width and
        // height.
        _skeletonUtility = _root.GetComponent<SkeletonUtility>();
        _meshRenderer = _root.GetComponent<MeshRenderer>();
	}

    public override void dispose()
    {
        // Removing works with new delegate objects because delegates for the same method on the
        // same instance compare equal.
        _skeletonAnimation.state.Event -= new AnimationState.TrackEntryEventDelegate(_onAnimationEvent);
        _skeletonAnimation.state.Complete -= new AnimationState.TrackEntryDelegate(_onAnimationComplete);
        _skeletonAnimation.state.Start -= new AnimationState.TrackEntryDelegate(_onAnimationStart);
        _skeletonAnimation.state.End -= new AnimationState.TrackEntryDelegate(_onAnimationEnd);
        animationEvent = null;
        animationComplete = null;
        animationStart = null;
        animationEnd = null;

        base.dispose();
        // The component references stay set while base.dispose runs and are cleared after it.
        _skeletonAnimation = null;
        _skeletonUtility = null;
        _meshRenderer = null;
    }

    //----------------------------------------------------------
    //      UPDATE
    //----------------------------------------------------------
    public SkeletonAnimation skeletonAnimation
    {
        get { return _skeletonAnimation; }
    }


    public override void update(float dt)
    {
        base.update(dt);
    }

    //----------------------------------------------------------
    //      DISPLAY
    //----------------------------------------------------------
    protected override void _applyColor()
    {
        // Color goes only through SkeletonUtility; without one, this override applies nothing.
        if (_skeletonUtility != null)
        {            
            _skeletonUtility.skeletonRenderer.skeleton.SetColor(_multipliedColor);
        }
    }

    public override string setSortingLayer(string pLayer)
    {
        // Returns the requested layer even when there is no MeshRenderer and nothing was set.
        if (_meshRenderer != null)
        {
            _meshRenderer.sortingLayerName = pLayer;
        }
        return pLayer;
    }

    public override int getRenderDepth()
    {
        // Depth is the MeshRenderer's sorting order, or 0 when there is no renderer.
        if (_meshRenderer == null)
        {
            return 0;
        }
        return _meshRenderer.sortingOrder;
    }

    public override int setRenderDepth(int pDepth)
    {
        if (_meshRenderer != null)
        {
            _meshRenderer.sortingOrder = pDepth;
        }
        return pDepth;
    }

    public float width
    {
        // World-space axis-aligned size of the renderer's bounds; reading width or height without
        // a MeshRenderer throws.
        get { return _meshRenderer.bounds.size.x; }
    }

    public float height
    {
        get { return _meshRenderer.bounds.size.y; }
    }

    //----------------------------------------------------------
    //      ANIMATION
    //----------------------------------------------------------
    private void _onAnimationEvent(Spine.TrackEntry t, Spine.Event e)
    {
        // Outside listeners run before the subclass hook, so a listener that throws keeps the hook
        // from running; the other three callbacks follow the same order.
        if (animationEvent != null)
        {
            animationEvent(t, e);
        }
        _handleAnimationEvent(t, e);
    }

    protected virtual void _handleAnimationEvent(Spine.TrackEntry t, Spine.Event e)
    {
    }

    private void _onAnimationComplete(Spine.TrackEntry t)
    {
        if (animationComplete != null)
        {
            animationComplete(t);
        }
        _handleAnimationComplete(t);
    }

    protected virtual void _handleAnimationComplete(Spine.TrackEntry t)
    {
    }
   
    private void _onAnimationStart(Spine.TrackEntry t)
    {
        if (animationStart != null)
        {
            animationStart(t);
        }
        _handleAnimationStart(t);
    }

    protected virtual void _handleAnimationStart(Spine.TrackEntry t)
    {
    }

    private void _onAnimationEnd(Spine.TrackEntry t)
    {
        if (animationEnd != null)
        {
            animationEnd(t);
        }
        _handleAnimationEnd(t);
    }

    protected virtual void _handleAnimationEnd(Spine.TrackEntry t)
    {
    }

    //----------------------------------------------------------
    //      PROPS
    //----------------------------------------------------------
    public string animationName
    {
        get { return _skeletonAnimation.AnimationName; }
        set { _skeletonAnimation.AnimationName = value; }
    }

    public bool calculateNormals
    {
        get { return _skeletonAnimation.calculateNormals; }
        set { _skeletonAnimation.calculateNormals = value; }
    }

    public bool calculateTangents
    {
        get { return _skeletonAnimation.calculateTangents; }
        set { _skeletonAnimation.calculateTangents = value; }
    }

    /// <summary>
    /// Toggles only the SkeletonAnimation component, not its GameObject or renderer.
    /// </summary>
    public bool enabled
    {
        get { return _skeletonAnimation.enabled; }
        set { _skeletonAnimation.enabled = value; }
    }

    public bool immutableTriangles
    {
        get { return _skeletonAnimation.immutableTriangles; }
        set { _skeletonAnimation.immutableTriangles = value; }
    }

    public string initialSkinName
    {
        get { return _skeletonAnimation.initialSkinName; }
        set { _skeletonAnimation.initialSkinName = value; }
    }

    public bool logErrors
    {
        get { return _skeletonAnimation.logErrors; }
        set { _skeletonAnimation.logErrors = value; }
    }

    public bool loop
    {
        get { return _skeletonAnimation.loop; }
        set { _skeletonAnimation.loop = value; }
    }

    /// <summary>
    /// name and tag are Component properties, so setting them renames or retags the GameObject that
    /// holds the SkeletonAnimation.
    /// </summary>
    public string name
    {
        get { return _skeletonAnimation.name; }
        set { _skeletonAnimation.name = value; }
    }

    public string tag
    {
        get { return _skeletonAnimation.tag; }
        set { _skeletonAnimation.tag = value; }
    }

    public float timeScale
    {
        get { return _skeletonAnimation.timeScale; }
        set { _skeletonAnimation.timeScale = value; }
    }

    public bool renderMeshes
    {
        get { return _skeletonAnimation.renderMeshes; }
        set { _skeletonAnimation.renderMeshes = value; }
    }

    public float zSpacing
    {
        get { return _skeletonAnimation.zSpacing; }
        set { _skeletonAnimation.zSpacing = value; }
    }

    /// <summary>
    /// Flips are applied to the skeleton, not to the transform's scale.
    /// </summary>
    public bool flipX
    {
        get { return _skeletonAnimation.skeleton.FlipX; }
        set { _skeletonAnimation.skeleton.FlipX = value; }
    }

    public bool flipY
    {
        get { return _skeletonAnimation.skeleton.FlipY; }
        set { _skeletonAnimation.skeleton.FlipY = value; }
    }

    //----------------------------------------------------------
    //      METHODS
    //----------------------------------------------------------
    public SpineAnimatedElement setSkin(string skinName)
    {
        // Bones and slots go back to the setup pose before SetSkin, so the new skin is applied
        // from that pose.
        setToSetupPose();
        _skeletonAnimation.skeleton.SetSkin(skinName);
        return this;
    }

    public SpineAnimatedElement setAnimation(int trackIndex, string animation, float timeScale = 1f, bool loop = false, bool setupPose = true)
    {
        // SetAnimation replaces whatever is playing on the track at once.
        _skeletonAnimation.state.SetAnimation(trackIndex, animation, loop);
        // timeScale is set on the whole SkeletonAnimation, so it affects every track, not only
        // trackIndex.
        _skeletonAnimation.timeScale = timeScale;
        //  set pose...
        if (setupPose)
        {
            // Right after SetAnimation, the entry's track time is 0, so the skeleton is reset and
            // posed at the animation's first frame. The component's Update then runs once straight
            // away.
            TrackEntry selected = _skeletonAnimation.state.GetCurrent(trackIndex);
            _skeletonAnimation.skeleton.SetToSetupPose();
            _skeletonAnimation.skeleton.PoseWithAnimation(selected.Animation.Name, selected.TrackTime, selected.Loop);
            _skeletonAnimation.Update();
        }
        return this;
    }

    public SpineAnimatedElement addAnimation(int trackIndex, string animation, bool loop = false, float delay = 0f)
    {
        // Queued behind the track's current or last queued entry; delay is passed to Spine
        // unchanged.
        _skeletonAnimation.state.AddAnimation(trackIndex, animation, loop, delay);
        return this;
    }

    public SpineAnimatedElement clearTrack(int trackIndex)
    {
        // Afterwards, _getCurrentTrackEntry returns null for this track.
        _skeletonAnimation.state.ClearTrack(trackIndex);
        return this;
    }

    public virtual SpineAnimatedElement setTime(float timeValue, int trackIndex = 0)
    {
        // timeValue is a fraction of the animation end: 0.5 with an AnimationEnd of 2 seconds puts the
        // track at 1 second. Throws if the track is empty.
        _skeletonAnimation.state.GetCurrent(trackIndex).trackTime = timeValue * _skeletonAnimation.state.GetCurrent(trackIndex).AnimationEnd;
        return this;
    }

    protected TrackEntry _getCurrentTrackEntry(int trackIndex = 0)
    {
        // Returns null when nothing is playing on that track, so callers must check.
        return _skeletonAnimation.state.GetCurrent(trackIndex);
    }

    public SpineAnimatedElement setToSetupPose()
    {
        _skeletonAnimation.skeleton.SetToSetupPose();
        return this;
    }

    public void setAttachment(string pSlot, string pAttachment)
    {
        // Spine throws if the slot or attachment name is not found.
        _skeletonAnimation.Skeleton.SetAttachment(pSlot, pAttachment);        
    }
}
