/*
 * Builds the connection-failed panel: a workbench image, a looping button-press animation, a
 * localized description and two buttons. The buttons start disabled and are enabled only while the
 * tray is open, through the _onOpen and _onClose overrides. Their click handlers are not added
 * here; the owning screen attaches them through the public fields.
 */
using System;
using UnityEngine;

class FailConnectionTray : ConnectionTray
{
    /// <summary>
    /// Public so ScreenConnect can attach its click listeners after construction.
    /// </summary>
    public ButtonBase tryAgainButton;
    public ButtonBase helpButton;

    public FailConnectionTray(ScreenConnect pParent, string pTitle, WMTweener pTweener, Camera pCamera, Func<bool> pClear) :
        base(pParent, pTitle, pTweener, pCamera, pClear)
    {
        // Empty anchor that parents the description text.
        var iconAnchor = this.addElement(new Element(new ElementProp()));

        addElement(new Element(
            new ElementProp { sprite = Manifest.Sprite.workbench_mockup, x = -20f, y = -30f, z = -.1f, scale = 0.8f}
        ));
        
        var button = this.addElement(new SpineAnimatedElement(
            new ElementProp { asset = "Prefabs/UI/ConnectAnimations", x = 60f, y = -70f, z = -.2f }
        ));
        button.setAnimation(0, "button_pressing", 1.0f, true, false);

        iconAnchor.addElement(new TextLocalized(
            new TextBaseProp { text = "connect_fail_desc", y = 60f, fontSize = 165f, width = 100, height = 50, z = -0.2f }
        ));

        tryAgainButton = this.addElement(new ButtonBase(_tween, pCamera, pClear, 
            new ElementProp
            {
                sprite = Manifest.Sprite.connection_tryagain_btn,
                x = -100f,
                y = 110f,
                z = -0.2f
            }));
        // Disabled at build time because the tray starts hidden; _onOpen enables the button and
        // _onClose disables it again.
        tryAgainButton.disable();

        helpButton = this.addElement(new ButtonBase(_tween, pCamera, pClear, 
            new ElementProp
            {
                sprite = Manifest.Sprite.morehelp_btn_2,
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
