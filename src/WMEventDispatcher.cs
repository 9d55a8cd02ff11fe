using System.Collections.Generic;

/// <summary>
/// Listeners per event id, called in the order they were added. A listener may add or remove
/// listeners while a dispatch runs: the dispatch walks a copy and skips any removed meanwhile.
/// </summary>
public class WMEventDispatcher
{
	public delegate void EventDelegate(WMEvent pEvent);

	private Dictionary<EVENT, List<EventDelegate>> _listeners;

	public WMEventDispatcher()
	{
		_listeners = new Dictionary<EVENT, List<EventDelegate>>();
	}

	public void dispose()
	{
		_listeners = null;
	}

	/// <summary>
	/// Adding a listener that is already there does nothing, so it is never called twice.
	/// </summary>
	public void addEventListener(EVENT pId, EventDelegate pListener)
	{
		if (!_listeners.ContainsKey(pId))
		{
			_listeners.Add(pId, new List<EventDelegate>());
		}
		if (!_listeners[pId].Contains(pListener))
		{
			_listeners[pId].Add(pListener);
		}
	}

	public void removeEventListener(EVENT pId, EventDelegate pListener)
	{
		if (_listeners != null && _listeners.ContainsKey(pId))
		{
			_listeners[pId].Remove(pListener);
		}
	}

	public void dispatchEvent(WMEvent pEvent)
	{
		if (_listeners == null || !_listeners.ContainsKey(pEvent.id))
		{
			return;
		}
		List<EventDelegate> vListeners = _listeners[pEvent.id];
		foreach (EventDelegate iListener in vListeners.ToArray())
		{
			// A listener may have disposed this dispatcher or removed a later listener.
			if (_listeners == null)
			{
				return;
			}
			if (vListeners.Contains(iListener))
			{
				iListener(pEvent);
			}
		}
	}
}
