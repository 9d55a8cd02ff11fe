/*
 * Makes float properties of objects oscillate. start finds each named property by reflection and
 * wraps its getter and setter in a PropertySin, which records the value at that moment as the
 * centre of its wave. update steps every tracked property by a time delta, and stop disposes and
 * removes the entries belonging to one target.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// This class adds the sin attribute to standard object properties.
/// </summary>
public class WMSinTracker 
{
	// Instance
	private List<PropertySin> _properties;
	
	/** 
	* constructor
	*/
	
	public WMSinTracker () {
		_properties = new List<PropertySin>();
	}
	
	/** 
	* dispose
	*/
	
	public void dispose () {
		foreach(PropertySin p in _properties) {
			p.dispose();
		}
		
		_properties = null;
	}
	
	public void start (object pTarget, float pRate, float pAmp, SIN_TYPE pType, params string[] pProperties) {
		PropertyInfo[] p = pTarget.GetType().GetProperties();
		foreach(string s in pProperties) {
			bool found = false;
			foreach(PropertyInfo l in p) {
				if(l.Name == s) {
					found = true;
					// Binding the accessors as SinGetter and SinSetter delegates requires a float
					// property with public get and set.
					_properties.Add(new PropertySin((PropertySin.SinGetter)Delegate.CreateDelegate(typeof(PropertySin.SinGetter), pTarget, l.GetGetMethod()),
											 (PropertySin.SinSetter)Delegate.CreateDelegate(typeof(PropertySin.SinSetter), pTarget, l.GetSetMethod()),
											 pAmp, pRate, pTarget, pType));
				}
			}
			
			if(!found) Debug.Log("[SinTracker](start) Can't find property '" + s + "' on object '" + pTarget.ToString() + "'");
		}
	}
	
	public void stop (object pTarget) {
		int i = _properties.Count;
		// Walking backwards keeps RemoveAt from shifting entries not yet checked.
		while(i-- > 0) {
			if(_properties[i].target == pTarget) {
				_properties[i].dispose();
				_properties.RemoveAt(i);
			}
		}
	}
	
	public void update (float dt) {
		foreach(PropertySin p in _properties) p.update(dt);
	}
}

internal class PropertySin {
	delegate float SinType (float pVal);
	public delegate float SinGetter ();
	public delegate void SinSetter (float pVal);
	
	private SinSetter _setter;
	private object _target;
	private SinType _sinDelegate;
	
	private float _origin;
	private float _sin;
	private float _amp;
	private float _rate;

	public PropertySin (SinGetter pGetter, SinSetter pSetter, float pAmp, float pRate, object pTarget, SIN_TYPE pType) {
		_origin = pGetter();
		_sin = 0;
		_amp = pAmp;
		_rate = pRate;
		_setter = pSetter;
		_target = pTarget;
		
		switch(pType) {
			case SIN_TYPE.SIN : _sinDelegate = Mathf.Sin; break;
			case SIN_TYPE.COS : _sinDelegate = Mathf.Cos; break;
		}
	}
	
	public void dispose () {
		_setter = null;
		_target = null;
		_sinDelegate = null;
	}
	
	public object target {
		get { return _target; }
	}
	
	public void update(float dt) {
		// The phase grows by dt times rate and wraps at 2π. The property becomes origin plus amp
		// times sin or cos of the phase. Origin 5, amp 2, rate π and dt 0.5 give phase π/2 and,
		// for SIN, 7.
		_sin = (_sin + dt * _rate) % (Mathf.PI * 2);
		_setter(_origin + _sinDelegate(_sin) * _amp);
	}
}
