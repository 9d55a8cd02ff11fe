/*
 * Contract for cached objects that expose a root Transform, can be disposed, and receive a
 * callback for handing themselves back.
 */
using UnityEngine;

public interface ICacheableElement
{
	void dispose();
	Transform rootTransform{ get; }
    void setReturnFunction( CacheReturn<ICacheableElement> pReturnFunction );

}

public delegate void CacheReturn<ICacheableElement>( ICacheableElement pReturn );
