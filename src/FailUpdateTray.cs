/*
 * Shows the update-failed panel with a message and one button. Clicking the button calls the
 * parent's goToConnecting, which shows the connected state if the device is linked and otherwise
 * waits for a new connection. The button is enabled only while the tray is open.
 */
using System;
using UnityEngine;

class FailUpdateTray : ConnectionTray
{
    public ButtonBase reconnectButton;

    public FailUpdateTray(ScreenConnect pParent, string pTitle, WMTweener pTweener, Camera pCamera, Func<bool> pClear) :
        base(pParent, pTitle, pTweener, pCamera, pClear)
    {
        var iconAnchor = this.addElement(new Element(new ElementProp()));

        iconAnchor.addElement(new TextLocalized(
            new TextBaseProp { text = "update_fail", y = 0f, z = -0.1f, fontSize = 200f, width = 100, height = 50 }
        ));

        // Uses the not-now sprite, labelled with the skip-update text, and sits below the message.
        reconnectButton = this.addElement(new ButtonBase(_tween, pCamera, pClear, 
            new ElementProp
            {
                sprite = Manifest.Sprite.notnow_btn,
                y = 110f,
                z = -0.2f
            }));
        reconnectButton.addElement(new TextLocalized(
            new TextBaseProp { text = "update_skip_update_button", fontSize = 135f }
        ));
        // The listener is added once for the tray's lifetime; opening and closing only change
        // whether the button is enabled.
        reconnectButton.dispatcher.addEventListener(EVENT.CLICK, _onReconnectClick);
    }

    public override void dispose()
    {
        base.dispose();
        reconnectButton = null;
    }

    protected override void _onOpen()
    {
        base._onOpen();
        reconnectButton.enable();
    }

    protected override void _onClose()
    {
        base._onClose();
        reconnectButton.disable();
    }

    private void _onReconnectClick(WMEvent pEvent)
    {
        _parent.goToConnecting();
    }
}
