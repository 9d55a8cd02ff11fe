/*
 * Extends the Spine element with a three-state voice mode (OFF, automatic, manual) driven from
 * update. Starting either mode sets the animation on a track with a time scale of 0, so it holds
 * still while the mode is active. Each update checks the sound clip; once the clip is null or
 * disposed, the mode ends and _setState(OFF) restores a time scale of 1 and releases the clip. A
 * clip held in automatic mode is disposed on leaving it, while a clip handed in for manual mode is
 * only dropped.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class VOSpineAnimatedElement : SpineAnimatedElement
{
    private enum STATE
    {
        OFF,
        VOICE_AUTOMATIC,
        VOICE_MANUAL
    }   

    /// <summary>
    /// Starts at OFF, the enum's default value, so the constructor's _setState(OFF) sees OFF as the
    /// previous state and disposes nothing.
    /// </summary>
    private STATE _state;

    private float _soundStartTime;

    private float _manualVoiceStartTime;
    private float _manualVoiceEndTime;

    protected WMSoundClip _soundClip = null;

    protected WMTweener _tweener = null;

    private float _workFloat;

    //----------------------------------------------------------
    //      INIT/DISPOSE
    //----------------------------------------------------------
    public VOSpineAnimatedElement(WMTweener tweener, ElementProp pProp)
		: base(pProp)        
	{
        _tweener = tweener;

        _soundStartTime = 0f;

        _manualVoiceStartTime = 0f;
        _manualVoiceEndTime = 0f;

        _setState(STATE.OFF);
	}

    public override void dispose()
    {
        base.dispose();

        // Drops the clip reference without disposing the clip.
        _soundClip = null;
    }

    //----------------------------------------------------------
    //      UPDATE
    //----------------------------------------------------------
    public override void update(float dt)
    {
        base.update(dt);

        // OFF does no per-frame work.
        switch (_state)
        {
            case STATE.VOICE_MANUAL :
                _updateWithoutVoice(dt);
                break;

            case STATE.VOICE_AUTOMATIC :
                _updateWithVoice(dt);
                break;
        }
    }

    private void _updateWithVoice(float dt)
    {
        if (_checkForSoundComplete() == true)
        {
            _handleComplete();
            return;        
        }
    }

    private void _updateWithoutVoice(float dt)
    {
        if (_checkForSoundComplete() == true)
        {
            _handleComplete();
            return;
        }   
           
        setTime(_workFloat);
    }

    //----------------------------------------------------------
    //      METHODS
    //----------------------------------------------------------
    private bool _checkForSoundComplete()
    {
        // A clip that is null or already disposed counts as finished.
        if (_soundClip == null || _soundClip.disposed == true)
        {
            return true;
        }
        return false;
    }   

    public virtual void setAnimationAndVoice(string pSound, int pTrackIndex, string pAnimation, bool pLoop = false, bool pSetupPose = true)
    {
        _soundStartTime = 0f;

        // The 0 time scale freezes the whole SkeletonAnimation until _setState(OFF) sets it back
        // to 1.
        setAnimation(pTrackIndex, pAnimation, 0f, pLoop, pSetupPose);

        _startVoiceAutomatic(pSound, pTrackIndex);
    }

    public virtual void setAnimationAndVoiceManual(WMSoundClip pClip, float pSoundStart, float pSoundEnd, int pTrackIndex, string pAnimation, bool pLoop = false, bool pSetupPose = true)
    {
        _soundStartTime = 0f;

        setAnimation(pTrackIndex, pAnimation, 0f, pLoop, pSetupPose);

        _startVoiceManual(pClip, pSoundStart, pSoundEnd, pTrackIndex);        
    }

    protected virtual void _primeVoice(string voice, int trackEntry = 0) { }

    //----------------------------------------------------------
    //      MANUAL - MUTEABLE
    //----------------------------------------------------------
	protected void _startVoiceAutomatic(string pSound, int pTrackIndex = 0, bool pIsMuted = false)
	{
        // Only switches state; no clip is stored here, so the completion check depends on whatever
        // _soundClip already holds.
        _setState(STATE.VOICE_AUTOMATIC);
	}

    //----------------------------------------------------------
    //      MANUAL
    //----------------------------------------------------------
    protected void _startVoiceManual(WMSoundClip pClip, float pSoundStart, float pSoundEnd, int pTrackIndex = 0 )
    {
        _setState(STATE.VOICE_MANUAL);
        // The caller keeps ownership of pClip; leaving manual mode drops the reference without
        // disposing it.
        _soundClip = pClip;
        _manualVoiceStartTime = pSoundStart;
        _manualVoiceEndTime = pSoundEnd;
    }

    //----------------------------------------------------------
    //      HANDLERS
    //----------------------------------------------------------
    private void _handleComplete(params object[] parameters)
    {
        switch (_state)
        {
            case STATE.VOICE_MANUAL :

                // The stored manual range is cleared before returning to OFF.
                _manualVoiceStartTime = 0f;
                _manualVoiceEndTime = 0f;
               
                break;
            case STATE.VOICE_AUTOMATIC :
                break;
        }

        _setState(STATE.OFF);
    }

    //----------------------------------------------------------
    //      PROPS
    //----------------------------------------------------------
    public override SpineAnimatedElement setTime(float timeValue, int trackIndex = 0)
    {
        TrackEntry nTrackEntry = _getCurrentTrackEntry(trackIndex);

        return this;
    } 

    //----------------------------------------------------------
    //      PRIVATE
    //----------------------------------------------------------
    private void _setState(STATE pState)
    {
        STATE nPrev = _state;
        _state = pState;

        switch (_state)
        {
            case STATE.OFF :
                // Restores normal speed after the freeze set when the voice started.
                timeScale = 1f;

                switch (nPrev)
                {
                    case STATE.VOICE_AUTOMATIC :
                        if (_soundClip != null)
                        {
                            // Automatic mode owns its clip, so it is disposed here rather than
                            // just dropped.
                            _soundClip.dispose();
                            _soundClip = null;
                        }
                        break;

                    case STATE.VOICE_MANUAL :
                        _soundClip = null;
                        break;
                }
                break;
        }
    }
}
