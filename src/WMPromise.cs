/*
 * A minimal promise: done, fail and always add callbacks to multicast delegates and return the
 * same promise for chaining. callDone runs done callbacks then always callbacks; callFail runs
 * fail then always. No result is stored, so callbacks added after a call never run, and each
 * further call runs the callbacks again.
 */
using System;

public class WMPromise<T>
{
    private event Action<T> _doneCallbacks;
    private event Action<T> _failCallbacks;
    private event Action<T> _alwaysCallbacks;

    public WMPromise()
    {
        _doneCallbacks = null;
        _alwaysCallbacks = null;
        _alwaysCallbacks = null;
    }

    public void dispose()
    {
        _doneCallbacks = null;
        _failCallbacks = null;
        _alwaysCallbacks = null;
    }

    public WMPromise<T> done(Action<T> pCallback)
    {
        _doneCallbacks += pCallback;
        return this;
    }

    public WMPromise<T> fail(Action<T> pCallback)
    {
        _failCallbacks += pCallback;
        return this;
    }

    public WMPromise<T> always(Action<T> pCallback)
    {
        _alwaysCallbacks += pCallback;
        return this;
    }

    public void callDone(T pData)
    {
        if (_doneCallbacks != null)
        {
            _doneCallbacks(pData);
        }
        if (_alwaysCallbacks != null)
        {
            _alwaysCallbacks(pData);
        }
    }

    public void callFail(T pData)
    {
        if (_failCallbacks != null)
        {
            _failCallbacks(pData);
        }
        if (_alwaysCallbacks != null)
        {
            _alwaysCallbacks(pData);
        }
    }
}
