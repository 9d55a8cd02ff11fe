// Stand-in for the Unity engine (UnityEngine): AudioSource playing a clip for its length in game time.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1, pitch = 1;
		public float time;
		bool _playing, _paused;

		public bool isPlaying => _playing && !_paused;

		public void Play()
		{
			if (clip == null) return;
			Debug.Log("[Sound] " + clip.name);
			_playing = true; _paused = false; time = 0;
		}
		public void Stop() { _playing = _paused = false; time = 0; }
		public void Pause() => _paused = true;
		public void UnPause() => _paused = false;

		internal void Tick(float dt)
		{
			if (!isPlaying) return;
			time += dt * System.Math.Abs(pitch);
			if (time + 1e-4f < clip.length) return;
			if (loop && clip.length > 0) time %= clip.length;
			else Stop();
		}
	}
}
