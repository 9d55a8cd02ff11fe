/*
 * Base for the panels that ScreenConnect swaps between. Each tray starts hidden, and open and
 * close toggle its visibility around the _onOpen and _onClose hooks, which subclasses override to
 * enable or disable their controls.
 */
using Spine;
using System;
using UnityEngine;

internal class ConnectionTray : Element
{
    protected ScreenConnect _parent;
    protected WMTweener _tween;

    protected string _title;

    public ConnectionTray(ScreenConnect pParent, string pTitle, WMTweener pTweener, Camera pCamera, Func<bool> pClear) :
        base (new ElementProp())
    {
        _parent = pParent;
        _tween = pTweener;

        _title = pTitle;

        visible = false;
    }

    public string title { get { return _title; } }

    public override void dispose()
    {
        base.dispose();
        _tween = null; _parent = null;
    }

    public void open()
    {
        // The tray is made visible before _onOpen runs. close reverses this order, running
        // _onClose while the tray is still shown.
        visible = true;
        _onOpen();        
    }

    public void close()
    {
        _onClose();
        visible = false;
    }

    protected virtual void _onOpen()
    {
    }

    protected virtual void _onClose()
    {
    }
}
