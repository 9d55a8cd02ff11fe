/*
 * Plays one clip through an AudioSource that it attaches to a given GameObject, and tears that
 * source down when playback ends. The constructor retains the shared clip entry and dispose
 * releases it, so each instance holds one reference until it is disposed. The owner must call
 * update repeatedly. Each call recomputes the source volume, and once a non-looping, unpaused clip
 * has stopped, update runs the completion handler and disposes the instance.
 */
using UnityEngine;
using System;

public class WMSoundClip {

	public delegate float SoundVolumeDelegate();

	private AudioClipCache _soundClip;
	private AudioSource _source;

	private Action _completionHandler;
	private SoundVolumeDelegate _soundDelegate;

	private float _volume;
	private float _normalizedVolume;

	private bool _paused;
	private bool _disposed;

	public WMSoundClip(GameObject gO, AudioClipCache pClip, float pVolume, bool pLoop, float pPitch, SoundVolumeDelegate pVolumeDelegate) {

		_source = gO.AddComponent<AudioSource>();
		_source.playOnAwake = false;
		_source.clip = pClip.clip;
		_volume = pVolume;
		_source.volume = pVolume;
		_source.loop = pLoop;
		_source.pitch = pPitch;
		_completionHandler = null;
		_soundClip = pClip;

		_soundClip.retain();

		_source.Play();
		_paused = false;
		_disposed = false;
		_normalizedVolume = 1;
		_soundDelegate = pVolumeDelegate;
		// Applies the combined volume, including the delegate's factor, right away rather than
		// waiting for the owner's first update.
		update();
	}


	public void dispose() {

		// The guard lets dispose run more than once harmlessly. update calls it after the
		// completion handler, and that handler may already have disposed the clip.
		if(_disposed) {
			return;
		}
		_disposed = true;
		stop();
		_soundClip.release();
		_soundClip = null;
		GameObject.Destroy(_source);
		_source = null;
		_completionHandler = null;
		_soundDelegate = null;
	}

	#region Properties

	public string id {
		get {
			return _soundClip.id;
		}
	}

	public bool disposed {
		get {
			return _disposed;
		}
	}

	/// <summary>
	/// This multiplier only reaches the AudioSource on the next update.
	/// </summary>
	public float volume {
		get {
			return _normalizedVolume;
		}
		set {
			_normalizedVolume = value;
		}
	}

	public float pitch {
		get {
			return _source.pitch;
		}
		set {
			if(_source != null) {
				_source.pitch = value;
			}
		}
	}
	#endregion
	public void stop() {
		// Clearing the handler first means a stopped non-looping clip is disposed by the next
		// update without firing its completion handler.
		_completionHandler = null;
		_source.Stop();
	}

	public void update() {

		if(_disposed) {
			return;
		}

		if(_source != null) {
			// Example: a base volume of 0.8, a volume setting of 0.5 and a delegate returning 1
			// give 0.4.
			_source.volume = _volume * _normalizedVolume * _soundDelegate();
		}
		// A paused source reports isPlaying as false, so the _paused flag keeps a paused clip from
		// being treated as finished.
		if(!_source.isPlaying && !_source.loop && !_paused) {
			if(_completionHandler != null) {
				_completionHandler();
			}
			dispose();
		}
	}

	/// <summary>
	/// Replaces any earlier handler and returns this so the call can be chained after construction.
	/// </summary>
	public WMSoundClip onComplete(Action pFunction) {
		_completionHandler = pFunction;
		return this;
	}

	public void pause() {
		_paused = true;
		_source.Pause();
	}

	public void unpause() {
		_paused = false;
		_source.UnPause();
	}
}
