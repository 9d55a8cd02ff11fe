/*
 * Shows the waiting-for-connection panel: a workbench image with a looping button-press animation,
 * a signal animation and a checkmark that is hidden at first. Each _onOpen resets these to the
 * waiting state. doConnectSuccess plays the success sequence by bouncing the signal away and
 * running the checkmark once. ScreenConnect listens for the checkmark's animationComplete to
 * decide what happens next.
 */
using Spine;
using System;
using UnityEngine;

class ProgressConnectionTray : ConnectionTray
{
    public SpineAnimatedElement connectButton;
    public SpineAnimatedElement wifi;
    public SpineAnimatedElement checkmark;

    public ProgressConnectionTray(ScreenConnect pParent, string pTitle, WMTweener pTweener, Camera pCamera, Func<bool> pClear) :
        base(pParent, pTitle, pTweener, pCamera, pClear)
    {
        var iconAnchor = this.addElement(new Element(new ElementProp()));

        addElement(new Element(
            new ElementProp { sprite = Manifest.Sprite.whitebox_connecting, x = 100f, z = -0.05f}
        ));

        wifi = this.addElement(new SpineAnimatedElement(
            new ElementProp { asset = "Prefabs/UI/ConnectAnimations", x = 100f, z = -0.1f }
        ));
        wifi.setAnimation(0, "signal", 1.0f, true, true);

        checkmark = this.addElement(new SpineAnimatedElement(
            new ElementProp { asset = "Prefabs/UI/ConnectAnimations", x = 100f, y = -10f, z = -.2f }
        ));
        // The checkmark is loaded at zero timescale and zero scale, so it neither plays nor shows
        // until doConnectSuccess.
        checkmark.setAnimation(0, "checkmark", 0.0f, false, true);
        checkmark.scale = 0.0f;

        addElement(new Element(
            new ElementProp {sprite = Manifest.Sprite.workbench_mockup, x = -120f, z = -.1f}
        ));
        connectButton = this.addElement(new SpineAnimatedElement(
            new ElementProp { asset = "Prefabs/UI/ConnectAnimations", x = -60f, y = -30f, z = -.2f }
        ));
        connectButton.setAnimation(0, "button_pressing", 1.0f, true, false);

        iconAnchor.addElement(new TextLocalized(
            new TextBaseProp { text = "connect_desc", y = 110f, fontSize = 150f, width = 100, height = 50 }
        ));

    }

    public override void dispose()
    {
        base.dispose();

        connectButton = null;
        wifi = null; checkmark = null;
    }

    public void doConnectSuccess()
    {
        // Hides the signal once the bounce-out finishes. The null check covers a tray disposed
        // before the tween ends, because dispose clears wifi.
        WMTweenUtils.easeBounceOut(wifi, _tween, false).onComplete(() => {
            if (wifi != null)
            {
                wifi.visible = false;
            }            
        });

        // Restores the scale and restarts the checkmark at 1.25 timescale without looping, so it
        // completes once and raises the animationComplete that the parent waits for.
        checkmark.scale = 1.0f;
        checkmark.setAnimation(0, "checkmark", 1.25f, false, true);
        SoltaRa.instance.sound.playClip("Sound/sfx/A_connection", 1f, true);
    }

    protected override void _onOpen()
    {
        base._onOpen();

        wifi.scale = 1.0f;
        wifi.visible = true;
        wifi.setAnimation(0, "signal", 1.0f, true, true);

        checkmark.setAnimation(0, "checkmark", 0.0f, false, true);
        checkmark.scale = 0.0f;

        connectButton.setAnimation(0, "button_pressing", 1.0f, true, false);

        // Runs one zero-length update so the reset takes effect at once.
        update(0);
    }
}
