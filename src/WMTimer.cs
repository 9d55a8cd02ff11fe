/*
 * Runs countdown callbacks under string ids, driven by an external update(dt) call. Each tracker
 * subtracts dt from its remaining time and fires once that time drops below zero. After firing,
 * update disposes the tracker and removes it. Ids stay unique: start replaces any timer with the
 * same id, and an empty id gets a generated one from a counter.
 */
using UnityEngine;
using System.Collections.Generic;

public class WMTimer {
	private class WMTimerTracker {
		private System.Action _onComplete;
		public string id;
		private float _timer;
		public bool doDelete;

		public WMTimerTracker(string pId, System.Action pComplete, float pValue) {
			id = pId;
			_timer = pValue;
			_onComplete=pComplete;
			doDelete = false;
		}

		public void dispose() {
			_onComplete = null;
			id = null;
		}

		public void update(float dt) {
			_timer -= dt;
			// The test is strict, so a timer started at 0 fires on the first update with a
			// positive dt.
			if(_timer<0) {
				doDelete = true;
				_onComplete();
			}
		}
	}
	private List<WMTimerTracker> _trackers;
	private int _uniqueIndex;
	public WMTimer() {
		_trackers = new List<WMTimerTracker>();
		_uniqueIndex = 0;
	}

	public void update(float dt) {
		int i = _trackers.Count; 
		WMTimerTracker tracker;
		WMTimerTracker[] snapshot = _trackers.ToArray();
		// Walking a copy keeps removals from skipping entries. Timers started from a callback
		// are not in the copy and first tick on the next update.
		while(i-->0) {
			tracker = snapshot[i];
			// A callback may cancel or restart other timers. This check skips trackers that were
			// removed earlier in the same pass.
			if(!_trackers.Contains(tracker)) continue;
			tracker.update(dt);
			if(tracker.doDelete) {
				tracker.dispose();
				_trackers.Remove(tracker);
			}
		}
		tracker = null;
	}

	public void cancel(string pId) {
		int i = _trackers.Count; 
		WMTimerTracker tracker;
		// Walking backwards keeps RemoveAt from shifting entries that have not been visited yet.
		// Cancelling an unknown id does nothing.
		while(i-->0) {
			tracker = _trackers[i];
			if(tracker.id==pId) {
				tracker.dispose();
				_trackers.RemoveAt(i);
			}
		}
		tracker = null;
	}

	public void start(System.Action pComplete, float pValue, string pId = "") {
		if(pId==string.Empty) {
			// Generated ids come from a counter that only increases, so each unnamed timer gets
			// its own id.
			pId = "tracker"+(_uniqueIndex++);
		}
		int i = _trackers.Count; 
		WMTimerTracker tracker;
		while(i-->0) {
			tracker = _trackers[i];
			if(tracker.id==pId) {
				tracker.dispose();
				_trackers.RemoveAt(i);
			}
		}
		tracker = null;
		_trackers.Add(new WMTimerTracker(pId, pComplete, pValue));

	}
}
