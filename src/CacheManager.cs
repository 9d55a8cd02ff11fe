/*
 * Keeps one ElementCache per element type, keyed by the Type given to addCache. processFill
 * pre-fills the caches one after another, and requestElement hands out an element from the cache
 * registered for T.
 */
using System;
using System.Collections.Generic;

public class CacheManager
{
	private Dictionary<Type, ElementCache> _caches;

	public CacheManager()
	{
		_caches = new Dictionary<Type, ElementCache>();
	}

	public void dispose()
	{
		foreach (ElementCache value in _caches.Values)
		{
			value.dispose();
		}

		_caches = null;
	}

	public void addCache<T> (string pId, int pCacheSize, int pCacheInit, int pResizeStep) where T : ICacheableElement
	{
		// Dictionary.Add throws if a cache for T is already registered.
		_caches.Add(typeof(T), new ElementCache(typeof(T), pId, pCacheSize, pCacheInit, pResizeStep));
	}

	public bool processFill(int pAmt)
	{
		foreach (ElementCache value in _caches.Values)
		{
			// Stops at the first cache that reports it is not yet full, so the caches after it
			// wait for a later call.
			if (!value.fillCache(pAmt))
			{
				return false;
			}
		}

		return true;
	}

	public T requestElement<T> () where T : class, ICacheableElement, new()
	{
		// Throws KeyNotFoundException when addCache was never called for T.
		T val = (T)_caches[typeof(T)].requestElement<T>();
		return val;
	}
}
