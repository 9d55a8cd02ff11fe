/*
 * Picks objects at random in proportion to their weights, grouped under named sessions. Callers
 * add object and weight pairs to a session, draw from it as often as they need and end it when
 * done. Calls without an id all use one default session. getRandomObjectFromSession scales the
 * total weight by a random factor, then walks the entries subtracting each weight until the
 * remainder falls below one of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class WMWeight {

	const string _DEFAULT_SESSION = "def";
	Dictionary<string, Dictionary<object, float>> _sessions;

	public WMWeight() {
		_sessions = new Dictionary<string, Dictionary<object, float>>();
	}

	public void startNewSession(string pId=_DEFAULT_SESSION) {
		if(_sessions.ContainsKey(pId)) {
			// Clearing reuses the existing inner dictionary instead of replacing it.
			_sessions[pId].Clear();
		}
		else {
			_sessions.Add(pId, new Dictionary<object, float>());
		}
	}

	public void addWeightToSession(object pObject, float pWeight, bool pClearSession=false, string pId=_DEFAULT_SESSION) {
		// Adding to a session that does not exist yet creates it, so startNewSession is optional.
		if(pClearSession || !_sessions.ContainsKey(pId)) {
			startNewSession(pId);
		}
		// Dictionary.Add throws if the same object is added twice to one session.
		_sessions[pId].Add(pObject,pWeight);
	}

	public int getNumberOfObjectsInSession(string pId=_DEFAULT_SESSION) {
		if(!_sessions.ContainsKey(pId)) {
			return 0;
		}
		return _sessions[pId].Count;
	}

	public object getRandomObjectFromSession(string pId=_DEFAULT_SESSION) {

		if(!_sessions.ContainsKey(pId)) {
			Debug.Log("[WMWeight] (getRandomObjectFromSession) No session named " + pId + " exists! Returning null.");
			return null;
		}

		// get max weight
		float max = 0;
		foreach(float weight in _sessions[pId].Values) {
			max+=weight;
		}

		// get a random value that is <= to the value of the max weight
		max = max*SoltaRa.instance.random.random();

		// add values until we're over max weight
		foreach(object item in _sessions[pId].Keys) {
			// Example: weights 1 and 3 give a total of 4. A scaled value of 2.5 fails against 1
			// and drops to 1.5, which is below 3, so the second object is returned.
			if(max<_sessions[pId][item]) {
				return item;
			}
			max-=_sessions[pId][item];
		}

		// Shouldn't get here. must be a programmer error
		Debug.Log("[WMWeight] (getRandomObjectFromSession) Get object failed! We've got an error somewhere!");

		// Also reached for an empty session, whose total weight is 0, so the loop has no entries
		// to return.
		return null;
	}

	public void endSession(string pId=_DEFAULT_SESSION) {
		if(!_sessions.ContainsKey(pId)) {
			return;
		}
		_sessions.Remove(pId);
	}

}
