/*
 * Shows connection tips as two localized lines, with Try again and More help buttons that are
 * enabled only while the tray is open. ScreenConnect attaches the listeners: Try again returns to
 * the connecting state, and More help logs an analytics event and opens the help page behind an
 * age gate.
 */
using System;
using UnityEngine;

class TipsConnectionTray : ConnectionTray
{
    /// <summary>
    /// Public so ScreenConnect can attach its click listeners after construction.
    /// </summary>
    public ButtonBase tryAgainButton;
    public ButtonBase helpButton;
    
    public TipsConnectionTray(ScreenConnect pParent, string pTitle, WMTweener pTweener, Camera pCamera, Func<bool> pClear) :
        base(pParent, pTitle, pTweener, pCamera, pClear)
    {
        var iconAnchor = this.addElement(new Element(new ElementProp()));

        iconAnchor.addElement(new TextLocalized(
            new TextBaseProp { text = "connect_tips1", y = -45f, fontSize = 150f, width = 100, height = 50, z = -0.2f }
        ));
        iconAnchor.addElement(new TextLocalized(
            new TextBaseProp { text = "connect_tips2", y = 35f, fontSize = 150f, width = 100, height = 50, z = -0.2f }
        ));

        tryAgainButton = this.addElement(new ButtonBase(_tween, pCamera, pClear,
            new ElementProp
            {
                sprite = Manifest.Sprite.connection_tryagain_btn,
                x = -100f,
                y = 110f,
                z = -0.2f
            }));
        // Starts disabled to match the hidden tray; _onOpen enables both buttons and _onClose
        // disables them.
        tryAgainButton.disable();

        helpButton = this.addElement(new ButtonBase(_tween, pCamera, pClear,
            new ElementProp
            {
                sprite = Manifest.Sprite.connection_morehelp_btn,
                x = 100f,
                y = 110f,
                z = -0.2f
            }));
        helpButton.disable();
    }

    public override void dispose()
    {
        base.dispose();
        tryAgainButton = null;
        helpButton = null;
    }

    protected override void _onOpen()
    {
        tryAgainButton.enable();
        helpButton.enable();
    }

    protected override void _onClose()
    {
        tryAgainButton.disable();
        helpButton.disable();
    }
}
