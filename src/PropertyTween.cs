/// <summary>
/// Drives one float property through bound getter and setter delegates. setOrigin reads the start
/// value. update writes pEase(origin, dest - origin, progress, duration). applyDest writes the
/// exact destination so the tween ends on it.
/// </summary>
internal class PropertyTween
{
    public delegate float GetterDelegate();
    public delegate void SetterDelegate(float pVal);

    private float _origin;
    private float _dest;
    private SetterDelegate _setter;
    private GetterDelegate _getter;

    public PropertyTween(float pDest, GetterDelegate pGetter, SetterDelegate pSetter)
    {
        _origin = 0;
        _dest = pDest;
        _getter = pGetter;
        _setter = pSetter;
    }

    public void dispose()
    {
        _getter = null;
        _setter = null;
    }

    public void setOrigin()
    {
        _origin = _getter();
    }

    public void applyDest()
    {
        _setter(_dest);
    }

    public void update(WMTweener.EaseDelegate pEase, float pProgress, float pDuration)
    {
        _setter((pEase(_origin, _dest - _origin, pProgress, pDuration)));
    }
}
