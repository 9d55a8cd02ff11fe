using System;
using UnityEngine;
using System.Collections.Generic;

// A bit more helper functions for generating complex random values with greater flexibility.

public class WMRandom 
{
	// Constants
	private const string _DEFAULT_SESSION = "def";
	
	// Instance
	private Dictionary<string, WeightTracker> _sessions;
	private Dictionary<string, WMSeededRandom> _randomSeeds;
	
	private System.Random _random;

	/**
	* Constructor. Internal random is from C#'s System random class.
	*/

	public WMRandom () {
		_random = new System.Random();
		_sessions = new Dictionary<string, WeightTracker>();
		_randomSeeds = new Dictionary<string, WMSeededRandom>();
	}

	/// <summary>
	/// Set a seed value to a session with predictable random properties
	/// </summary>
	
	public void setSeed (string pSession, int pSeed) {
		// An empty name means the unseeded System.Random, so it cannot carry a seed.
		if(pSession == string.Empty) { Debug.Log("[WMRandom](setSeed) Cannot set seed for default session."); return; }
		if(!_randomSeeds.ContainsKey(pSession)) _randomSeeds[pSession] = new WMSeededRandom();
		_randomSeeds[pSession].seed = pSeed;
	}
	
	/** 
	* Get a random number between 0 and 1;
	*/
	
	public float random (string pSession = "") {
		return (float)randomDouble(pSession);
	}
	
	public double randomDouble (string pSession = "") {
		// An unknown session falls back to the unseeded generator, so results are not repeatable
		// and only a log entry marks it.
		if(pSession == string.Empty) return (float)_random.NextDouble();
		else if(!_randomSeeds.ContainsKey(pSession)) { Debug.Log("[WMRandom](random) No seed set for session " + pSession); return (float)_random.NextDouble(); }
		return _randomSeeds[pSession].random();
	}
	
	/** 
	* Generate a number between two floats and return it. This is inclusive.
	*/

	public float getRandomFloat (float pMin, float pMax, string pSession = "") {
		return pMin + random(pSession) * (pMax - pMin);
	}
	
	/** 
	* Generate a number between two ints and return it. This is inclusive.
	*/

	public int getRandomInt (int pMin, int pMax, string pSession = "") {
		// pMax + 1 makes the top value reachable. For example, 0..2 floors a value in [0,3). The
		// random value from WMSeededRandom can reach 1.0, so the result is capped at pMax.
		return Mathf.Min( Mathf.FloorToInt( getRandomFloat(pMin, pMax + 1, pSession) ), pMax );
	}
	
	/** 
	* Return a string of random characters
	*/

	public string getRandomString (int pLen, string pChars = "", string pSession = "") {
		if(pChars == string.Empty) pChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
		
		string s = string.Empty;
		char[] p = pChars.ToCharArray();
		for(int c = 0; c < pLen; c++) s += p[getRandomInt(0, p.Length - 1, pSession)];
		p = null;
		return s;
	}
	
	/** 
	* Return an object from the arguments you input.
	*/
	
	public T getRandomObject<T>(params T[] pObjects) { return getRandomObject<T>(string.Empty, pObjects); }
	public T getRandomObject <T>(string pSession, params T[] pObjects) { return pObjects[ getRandomInt(0, pObjects.Length - 1, pSession) ]; } 
	
/* [SECTION] Weight Sessions */

	/**
	* Start a weight session with an argument ID to be able to control multiple weight systems at a time.
	*/
	
	public void startWeight (string pId = "") {
		// An empty id maps to a named default, so sessions always have a non-empty key.
		if(pId == string.Empty ) pId = _DEFAULT_SESSION;

		if(_sessions.ContainsKey(pId)) {
			_sessions[pId].dispose();
			_sessions[pId] = new WeightTracker();
		} else {
			_sessions.Add(pId, new WeightTracker());
		}
	}
	
	/** 
	* Add a weight to a session. Argument object can be any object type.
	*/
	
	public void addWeight (object pObject, double pWeight, string pId = "", bool pClearSession = false) {
		if(pId == string.Empty ) pId = _DEFAULT_SESSION;
		// Adding to a missing session creates it. pClearSession throws away all earlier weights.
		if(pClearSession == true || !_sessions.ContainsKey(pId)) startWeight(pId);
		
		_sessions[pId].add(pObject, pWeight);
	}
	
	/** 
	* Remove an object from the weight session.
	*/
	
	public void removeWeight (object pObject, string pId = "") {
		if(pId == string.Empty ) pId = _DEFAULT_SESSION;
		if(!_sessions.ContainsKey(pId)) return;
		_sessions[pId].remove(pObject);
	}
	
	public int getWeightSize (string pId = "") {
		if(pId == string.Empty ) pId = _DEFAULT_SESSION;
		if(!_sessions.ContainsKey(pId)) return 0;
		return _sessions[pId].count;
	}
	
	/**
	* Get an object out of a weight session (optional seed session, for things like seeded randoms / level generation)
	*/

	public T getWeight <T>(string pId = "", string pSeedSession = "") 
	{
		if(pId == string.Empty ) pId = _DEFAULT_SESSION;
		
		if(!_sessions.ContainsKey(pId)) {
			Debug.Log("[WMWeight](getRandomObjectFromSession) No session named " + pId + " exists! Returning null.");
			return default(T); 
		}
		
		// Scales the total by a value in [0,1] and walks the cumulative weights. For example,
		// weights 1, 3 and a draw of 0.5 give 2, which skips the first and picks the second.
		double total = _sessions[pId].totalValue;
		total *= randomDouble(pSeedSession);
		
		for(int c = 0; c < _sessions[pId].objects.Count; c++) {
			double i = _sessions[pId].values[c];
			if(total < i) return (T)_sessions[pId].objects[c];
			total -= i;
		}
		
		// Reached if the session is empty, or if the draw equals the total exactly.
		Debug.Log("[WMWeight](getRandomObjectFromSession) Get object failed! We've got an error somewhere!");
		return default(T); 
	}
	
	/**
	* Stop the weight session
	*/
	
	public void endWeight (string pId = "") {
		if(pId == string.Empty ) pId = _DEFAULT_SESSION;
		if(!_sessions.ContainsKey(pId)) return;
		

		_sessions[pId].dispose();
		_sessions.Remove(pId);
	}
	
	/** 
	* Test if the weight pattern contains an object.
	*/
	
	public bool weightContainsItem (object pObject, string pId = "") {
		if(pId == string.Empty ) pId = _DEFAULT_SESSION;
		if(!_sessions.ContainsKey(pId)) return false;
		
		return _sessions[pId].contains(pObject);
	}
	
	/** 
	* Return all the objects in the session.
	*/
	
	public List<object> weightList (string pId = "") {
		if(pId == string.Empty ) pId = _DEFAULT_SESSION;
		if(!_sessions.ContainsKey(pId)) return null;
		// Returns the session's own list rather than a copy.
		return _sessions[pId].objects;
	}
}
