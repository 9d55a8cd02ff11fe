/*
 * Shown after a firmware update succeeds. It displays two success messages, plays a sound and
 * starts a 3.5 second countdown in update. When the countdown runs out, the tray calls the
 * parent's goToConnecting, so the screen checks for the device again.
 */
using System;
using UnityEngine;

class SuccessUpdateTray : ConnectionTray
{
    private float _closeTimer;

    public SuccessUpdateTray(ScreenConnect pParent, string pTitle, WMTweener pTweener, Camera pCamera, Func<bool> pClear) :
        base(pParent, pTitle, pTweener, pCamera, pClear)
    {
        _closeTimer = 0f;
        var iconAnchor = this.addElement(new Element(new ElementProp()));

        iconAnchor.addElement(new TextLocalized(
            new TextBaseProp { text = "update_success", y = 5f, z = -0.1f, fontSize = 200f, width = 100, height = 50 }
        ));

        iconAnchor.addElement(new TextLocalized(
            new TextBaseProp { text = "update_success_connect", y = 110f, z = -0.1f, fontSize = 200f, width = 100, height = 50 }
        ));
    }

    public override void dispose()
    {
        base.dispose();
    }

    protected override void _onOpen()
    {
        base._onOpen();

        SoltaRa.instance.sound.playClip("Sound/sfx/SFX_APP_05", 1f, true);
        _closeTimer = 3.5f;
    }

    public override void update(float dt)
    {
        base.update(dt);
        if (_closeTimer > 0f)
        {
            _closeTimer -= dt;
            // Fires once per open, because the timer then stays at or below zero until _onOpen
            // resets it. With dt = 0.5, the seventh update brings the timer to 0 and triggers the
            // call.
            if (_closeTimer <= 0f)
            {
                _parent.goToConnecting();
            }
        }
    }
}
