/*
 * Extends Dictionary with typed getters that return a fallback (0, false, empty string or default)
 * for a missing key instead of throwing, and convert present values through System.Convert.
 */
using UnityEngine;
using System.Collections.Generic;

public class WMDictionary<TKey,TValue> : Dictionary<TKey, TValue>
{

	//================================================================================
	// Constructors
	//--------------------------------------------------------------------------------

	public WMDictionary() :  base()
	{

	}


	//================================================================================
	// Functions
	//--------------------------------------------------------------------------------
	
	public float getFloat(TKey pKey) { return (!ContainsKey(pKey)) ? 0 : System.Convert.ToSingle(this[pKey]); }
	public bool getBool(TKey pKey) { return (!ContainsKey(pKey)) ? false : System.Convert.ToBoolean(this[pKey]); }
	public string getString(TKey pKey) { return (!ContainsKey(pKey)) ? string.Empty : System.Convert.ToString(this[pKey]); }
	/// <summary>
	/// Convert.ToInt32 rounds a stored float to the nearest integer with halves going to even, so
	/// 2.5f gives 2 and 3.5f gives 4.
	/// </summary>
	public int getInt(TKey pKey) { return (!ContainsKey(pKey)) ? 0 : System.Convert.ToInt32(this[pKey]); }
	/// <summary>
	/// Casts through object without converting, so a stored value of another type throws
	/// InvalidCastException.
	/// </summary>
	public R getObject<R>(TKey pKey) { return (!ContainsKey(pKey)) ? default(R) : (R)(object)this[pKey]; }

}
