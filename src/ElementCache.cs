/*
 * Pools instances of one element type as a stack in _cache. Each element that comes back through
 * returnFunction is stored and reparented under a container GameObject named by the id. Elements
 * made by fillCache or requestElement get returnFunction as their return callback. fillCache keeps
 * creating elements until _cacheIndex reaches the initial fill count.
 */
using System;
using UnityEngine;

public class ElementCache
{
    private GameObject _cacheContainer;
    private Transform _cacheTransform;
    private ICacheableElement[] _cache;
    private int _cacheIndex;
    private int _initFill;
    private int _resizeStep;
    private string _id;
    private Type _type;
    
    public ElementCache(Type pType, string pId, int pCacheSize, int pCacheInit, int pResizeStep = 20)
    {
        _cacheContainer = new GameObject(pId);
        _id = pId;
        _cacheTransform = _cacheContainer.transform;
        _cache = new ICacheableElement[pCacheSize];
        _cacheIndex = 0;
        _initFill = pCacheInit;
        _resizeStep = pResizeStep;
        _type = pType;
    }

    public void dispose()
    {
        UnityEngine.Object.Destroy(_cacheContainer);
        _cacheContainer = null;
        _cacheTransform = null;
    }

    public bool fillCache(int pAmt)
    {
        // The loop ends only when returnFunction raises _cacheIndex. A positive pAmt caps
        // creations per call: pAmt 3 returns false after the third element. A pAmt of 0 or less
        // runs until the fill target is reached.
        while (_cacheIndex < _initFill)
        {
            ICacheableElement tElement = Activator.CreateInstance(_type) as ICacheableElement;
            tElement.setReturnFunction(new CacheReturn<ICacheableElement>(returnFunction));
            tElement.dispose();
            tElement = null;
            if (pAmt > 0)
            {
                if (--pAmt <= 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public void returnFunction(ICacheableElement pReturn)
    {
        // The index is raised before the store, so slot 0 stays empty and stored elements sit in
        // slots 1.._cacheIndex. With length 10 and step 20, an index reaching 10 grows the array
        // to 30.
        _cacheIndex++;
        if (_cacheIndex >= _cache.Length)
        {
            Array.Resize(ref _cache, _cache.Length + _resizeStep);
            Debug.Log("[ElementCache](returnFunction) Resized " + _id + " Cache to " + _cache.Length);
        }
        _cache[_cacheIndex] = pReturn;
        pReturn.rootTransform.parent = _cacheTransform;
    }

    public T requestElement<T> () where T : class, ICacheableElement, new()
    {
        T ret;
        // An index of 0 means the pool is empty, so a fresh T is built and wired to this cache
        // instead.
        if (_cacheIndex > 0)
        {
            ret = _cache[_cacheIndex] as T;
            _cache[_cacheIndex] = null;
            _cacheIndex--;
        }
        else
        {
            ret = new T();
            ret.setReturnFunction(new CacheReturn<ICacheableElement>(returnFunction));
        }
        return ret;
    }
}
