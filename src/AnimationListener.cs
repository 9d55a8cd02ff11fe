/*
 * Exposes AnimationComplete, which raises listener whenever a subscriber is attached.
 */
using System;

public class AnimationListener: UnityEngine.MonoBehaviour
{
    public event Action listener;

    public void AnimationComplete()
    {
        if (listener != null)
        {
            listener();
        }
    }
}
