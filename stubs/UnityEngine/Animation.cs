// Stand-in for the Unity engine (UnityEngine): Animator running prefab-described clips in game time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorCullingMode { AlwaysAnimate = 0 }

	[Serializable]
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	[Serializable]
	public class AnimationClip
	{
		public string name;
		public float length = 1;
		public bool loop;
		public List<AnimationEvent> events = new List<AnimationEvent>();
	}

	// A state change taken when parameter equals value ("from" = a state name, or empty for any).
	[Serializable]
	public class AnimatorTransition
	{
		public string from, to, parameter;
		public int value;
	}

	public class Animator : Behaviour
	{
		public List<AnimationClip> clips = new List<AnimationClip>();
		public List<AnimatorTransition> transitions = new List<AnimatorTransition>();
		public string defaultState;
		public float speed = 1;
		public AnimatorCullingMode cullingMode;
		readonly Dictionary<string, int> _parameters = new Dictionary<string, int>();
		AnimationClip _clip;
		float _time;
		bool _fresh;

		/// <summary>
		/// Bools and integers share one store here, so a bool reads as 1 or 0 through an integer
		/// transition.
		/// </summary>
		public void SetBool(string pName, bool value) => _parameters[pName] = value ? 1 : 0;
		public void SetInteger(string pName, int value) => _parameters[pName] = value;

		/// <summary>
		/// The default normalizedTime of 0 restarts the clip from its start; Unity's default is
		/// negative infinity.
		/// </summary>
		public void Play(string stateName, int layer = -1, float normalizedTime = 0)
		{
			AnimationClip c = clips.Find(x => x.name == stateName);
			if (c == null) { Debug.LogWarning("Animator.GotoState: State could not be found: " + stateName); return; }
			_clip = c;
			_time = normalizedTime * c.length;
			_fresh = true;
		}

		internal void Tick(float dt)
		{
			if (!enabled) return;
			if (_clip == null && !string.IsNullOrEmpty(defaultState)) Play(defaultState);
			foreach (AnimatorTransition t in transitions)
				if ((string.IsNullOrEmpty(t.from) || t.from == _clip?.name) && t.to != _clip?.name
					&& _parameters.TryGetValue(t.parameter, out int v) && v == t.value) { Play(t.to); break; }
			if (_clip == null || dt <= 0 || speed == 0) return;
			float from = _time, to = _time + dt * speed;
			if (!_clip.loop && from >= _clip.length) return;
			AnimationClip c = _clip;
			bool fresh = _fresh;
			_fresh = false;
			_time = c.loop && to >= c.length ? to - c.length : to + 1e-4f >= c.length ? c.length : to;
			foreach (AnimationEvent e in c.events.ToArray())
				if ((fresh ? e.time >= from : e.time > from + 1e-4f) && e.time <= to + 1e-4f || c.loop && to >= c.length && e.time <= to - c.length)
					gameObject.SendMessage(e.functionName);
		}
	}
}
