/*
 * Shows firmware transfer progress: a description, the hosted version and a circular DisplayUpdate
 * with a percent label. ScreenConnect calls refreshUpdatingProgress with whole percent values
 * parsed from hardware progress events. Each value is written both to the label and to the SoltaRa
 * float CLOUD.FLOAT_UPDATE_PROGRESS. Opening resets both to 0 and reloads the version text.
 */
using System;
using UnityEngine;

class ProgressUpdateTray : ConnectionTray
{
    public TextLocalized updateVersion;
    public TextLocalized updatePercent;

    public ProgressUpdateTray(ScreenConnect pParent, string pTitle, WMTweener pTweener, Camera pCamera, Func<bool> pClear) :
        base(pParent, pTitle, pTweener, pCamera, pClear)
    {
        var iconAnchor = this.addElement(new Element(new ElementProp()));
        
        var updateDesc = iconAnchor.addElement(new TextLocalized(
            new TextBaseProp { text = "update_desc", y = -85f, z = -0.1f, fontSize = 135f, width = 100, height = 50 }
        ));
        updateDesc.setColor(150, 79, 34, 255);

        updateVersion = iconAnchor.addElement(new TextLocalized(
            new TextBaseProp { text = "update_new_version", y = 5f, z = -0.1f, fontSize = 300f, width = 100, height = 50 }
        ));
        updateVersion.setVariables(new string[] { "0.0.0" });

        var updateCircle = iconAnchor.addElement(new DisplayUpdate(_tween, 0, 90f));
        updatePercent = updateCircle.addElement(new TextLocalized(
            new TextBaseProp { text = "update_updating_prog", x = -35f, y = 0, z = -2f, fontSize = 200f, width = 100, height = 50 }
        ));
        // Left alignment anchors the start of the percent text at x = -35 inside the circle.
        updatePercent.alignment = TMPro.TextAlignmentOptions.Left;
    }

    public override void dispose()
    {
        base.dispose();
        updateVersion = null;
    }

    public void refreshUpdatingProgress(int pProgress)
    {
        // The int becomes text by concatenation, so 42 is shown as "42", and the same value is
        // stored as a float.
        updatePercent.setVariables(new string[] { "" + pProgress });
        SoltaRa.instance.setFloat(CLOUD.FLOAT_UPDATE_PROGRESS, pProgress);
    }

    protected override void _onOpen()
    {
        base._onOpen();

        updateVersion.setVariables(new string[] { UpdateInterface.instance.hostedVersion });
        updatePercent.setVariables(new string[] { "0" });
        SoltaRa.instance.setFloat(CLOUD.FLOAT_UPDATE_PROGRESS, 0);
    }

    protected override void _onClose()
    {
        base._onClose();
    }
}
