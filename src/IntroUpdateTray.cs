/*
 * Offers a firmware update after ScreenConnect's update check has found a newer version. It shows
 * a tinted description, the hosted version number, and Update and Not now buttons. Clicks are
 * forwarded to the parent: startUpdate moves the flow to the updating state, and skipUpdate closes
 * the connect screen. Opening enables both buttons and refreshes the version text from
 * UpdateInterface; closing disables them.
 */
using System;
using UnityEngine;

class IntroUpdateTray : ConnectionTray
{
    public ButtonBase updateButton;
    public ButtonBase notNowButton;
    public TextLocalized updateVersion;

    public IntroUpdateTray(ScreenConnect pParent, string pTitle, WMTweener pTweener, Camera pCamera, Func<bool> pClear) :
        base(pParent, pTitle, pTweener, pCamera, pClear)
    {
        var iconAnchor = this.addElement(new Element(new ElementProp()));

        var updateDesc = iconAnchor.addElement(new TextLocalized(
            new TextBaseProp { text = "update_desc", y = -85f, z = -0.1f, fontSize = 135f, width = 100, height = 50 }
        ));
        // Tints the description with RGBA (150, 79, 34, 255), which is fully opaque.
        updateDesc.setColor(150, 79, 34, 255);
        updateVersion = iconAnchor.addElement(new TextLocalized(
            new TextBaseProp { text = "update_new_version", y = 5f, z = -0.1f, fontSize = 300f, width = 100, height = 50 }
        ));
        // Placeholder value only; _onOpen replaces it with the hosted version each time the tray
        // opens.
        updateVersion.setVariables(new string[] { "0.0.0" });
        
        updateButton = this.addElement(new ButtonBase(_tween, pCamera, pClear, 
            new ElementProp
            {
                sprite = Manifest.Sprite.update_nbt,
                x = -75f,
                y = 110f,
                z = -0.2f
            }));
        updateButton.addElement(new TextLocalized(
            new TextBaseProp { text = "update_button", fontSize = 135f }
        ));
        updateButton.dispatcher.addEventListener(EVENT.CLICK, _onUpdateClick);

        notNowButton = this.addElement(new ButtonBase(_tween, pCamera, pClear, 
            new ElementProp
            {
                sprite = Manifest.Sprite.notnow_btn,
                x = 75f,
                y = 110f,
                z = -0.2f
            }));
        notNowButton.addElement(new TextLocalized(
            new TextBaseProp { text = "update_not_now_button", fontSize = 135f }
        ));
        notNowButton.dispatcher.addEventListener(EVENT.CLICK, _onNotNowClick);
    }

    public override void dispose()
    {
        base.dispose();
        updateButton = null;
        notNowButton = null;
        updateVersion = null;
    }

    protected override void _onOpen()
    {
        base._onOpen();
        updateButton.enable();
        notNowButton.enable();

        // Read on every open, after the parent's update check has run, rather than once at build
        // time.
        updateVersion.setVariables(new string[] { UpdateInterface.instance.hostedVersion });
    }

    protected override void _onClose()
    {
        base._onClose();
        updateButton.disable();
        notNowButton.disable();
    }

    private void _onUpdateClick(WMEvent pEvent)
    {
        // Moves the parent to UPDATING, which switches to the progress tray and starts the
        // firmware transfer.
        _parent.startUpdate();
    }

    private void _onNotNowClick(WMEvent pEvent)
    {
        _parent.skipUpdate();
    }
}
