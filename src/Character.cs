/*
 * Base class for scene characters built on a Spine-animated element. It keeps the owning World, a
 * facing sign and a character state, and exposes idle, enter and leave hooks that subclasses fill
 * with animation calls on track 0. Facing changes only through setFacing, which keeps the stored
 * sign and the horizontal scale in step.
 */
using Spine;
using UnityEngine;

public class Character : SpineAnimatedElement 
{
    protected enum STATE_CHARACTER
    {
        NONE
    }

    protected STATE_CHARACTER _stateCharacter;
    protected World _world;
    
    /// <summary>
    /// Only the sign is read: below zero is one direction, and zero or above is the other. The
    /// starting value comes from the constructor's default.
    /// </summary>
    private int _facing;
    
    public Character(World pWorld, int pDefaultFacing, ElementProp pProp) : base(pProp)
    {
        _world = pWorld;
        _facing = pDefaultFacing;
    }
    
    
    public int facing
    {
        get { return _facing; }
    }
    
    override public void dispose()
    {
        base.dispose();
        _world = null;        
    }

    override protected void _addEventListeners()
    {
        base._addEventListeners();
    }
    
    override protected void _removeEventListeners()
    {
        base._removeEventListeners();
    }
    
    override public void update(float dt)
    {
        base.update(dt);
    }
    
    protected void _setStateCharacter (Character.STATE_CHARACTER state)
    {
        _stateCharacter = state;

        switch (_stateCharacter)
        {
            case Character.STATE_CHARACTER.NONE:
                break;
        }
    }
    
    /// <summary>
    /// Acts only when the sign changes, and then negates both _facing and scaleX. For example, with
    /// _facing 1, setFacing(-5) gives _facing -1 and a mirrored scale, and a later setFacing(-2)
    /// does nothing.
    /// </summary>
    public void setFacing(int i)
    {
        if (i < 0)
        {
            if (_facing >= 0)
            {
                _facing *= -1;
                scaleX *= -1;
            }
        }
        else
        {
            if (_facing < 0)
            {
                _facing *= -1;
                scaleX *= -1;
            }
        }
    }
    
    virtual public void idle()
    {}
    
    virtual public void enterSide()
    {
        clearTrack(0);
    }
    
    virtual public void enterBelow()
    {}
    
    virtual public void enterBelowAndWave()
    {}
    
    virtual public void leaveSide()
    {}
    
    virtual public void leaveBelow()
    {}
    
    virtual public void completeEnter(params object[] parameters)
    {}
    
    public void completeLeave(params object[] parameters)
    {}
}
