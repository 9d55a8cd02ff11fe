using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays sound effects and one music track at a time, with a music queue, master volumes, mutes and
/// a cache of loaded clips by id.
/// </summary>
public class WMSound
{
	//================================================================================
	// Variables
	//--------------------------------------------------------------------------------
	private GameObject _object;													// Used to add the audio source component to

	private Dictionary<string, AudioClipCache> _loadedClips;					// Dictionary of pooled sound effects

	private Dictionary<string, float> _musicVolumes;

	private List<WMSoundClip> _playingSounds;									// A pooled list of playing sound effects
	private WMSoundClip _playingMusic;										// The currently playing music
	private List<string> _queuedMusic;											// A pooled list of queued music
	private WMTweener _tween;													// Tweener for sound

	private float _musicVolume;													// Music volume master
	private float _soundVolume;													// Sound volume master

	private bool _muteSfx;														// Determines if SFX are muted
	private bool _muteMusic;													// Determines if music is muted
	private float _cachedMusicVolume;


	//================================================================================
	// Constructor
	//--------------------------------------------------------------------------------
	public WMSound()
	{
		_loadedClips=new Dictionary<string, AudioClipCache>();
		_musicVolumes=new Dictionary<string, float>();
		_playingSounds=new List<WMSoundClip>();
		_queuedMusic=new List<string>();
		_tween=new WMTweener();
		_playingMusic=null;
		_muteSfx=false;
		_muteMusic=false;
		_cachedMusicVolume=1;
		musicVolume=1;
		soundVolume=1;
	}

	public void setGameObject(GameObject pObject)
	{
		_object=pObject;
	}

	//================================================================================
	// Functions
	//--------------------------------------------------------------------------------
	public float soundVolume
	{
		get { return _soundVolume; }
		set { _soundVolume=Mathf.Clamp(value, 0, 1); }
	}
	private float _soundVolumeDelegate() { return _soundVolume; }

	public float musicVolume
	{
		get { return _musicVolume; }
		set { _musicVolume=Mathf.Clamp(value, 0, 1); }
	}
	private float _musicVolumeDelegate() { return _musicVolume; }

	/// <summary>
	/// Asking for the track already playing returns it without restarting.
	/// </summary>
	public WMSoundClip playMusic(string pId)
	{
		// Test for incomplete ID
		if (pId==string.Empty) { Debug.Log("[WMSound](playClip) Can't play music without an id."); return null; }

		// Load clip if it hasn't already been loaded
		AudioClipCache clip=_getClip(pId);
		if (clip==null) { return null; }

		// If this is a duplicate play command, do nothing
		if (_playingMusic!=null && _playingMusic.id==pId) { return _playingMusic; }

		// Stop current music if needed (typically, this will have been stopped by an external command)
		if (_playingMusic!=null)
		{
			_playingMusic.dispose();
			_playingMusic=null;
		}

		// Create clip data object, unique to this specific instance of this clip
		_playingMusic=new WMSoundClip(_object, clip, _musicVolumes[pId], true, 1, _musicVolumeDelegate);
		clip=null;

		// Test for mute
		if (mutedMusic) { _playingMusic.volume=0; }
		// A new track resets the cached volume to full, so unmute puts it back at 1.
		_cachedMusicVolume=1;

		return _playingMusic;
	}
	/// <summary>
	/// Empty string when nothing is playing or the track is disposed but update hasn't cleared it
	/// yet.
	/// </summary>
	public string currentMusic
	{
		get { return _playingMusic==null || _playingMusic.disposed ? string.Empty : _playingMusic.id; }
	}
	/// <summary>
	/// By default the queue is replaced; pass false to add to it. Queued ids start only once the
	/// current music ends or is stopped.
	/// </summary>
	public void queueMusic(string pId, bool pClearQueue=true)
	{
		if (pClearQueue) { _queuedMusic.Clear(); }
		_queuedMusic.Add(pId);
	}

	/// <summary>
	/// Add throws when an id already has a volume. Returns this so calls can be chained.
	/// </summary>
	public WMSound setDefaultMusicVolume(float pVol, params string[] pParams)
	{
		for (int i=0; i<pParams.Length; i++)
		{
			_musicVolumes.Add(pParams[i], pVol);
		}
		return this;
	}

	public void clearMusicQueue()
	{
		_queuedMusic.Clear();
	}

	/// <summary>
	/// By default, earlier instances of the same id are stopped so the effect doesn't stack.
	/// Stopped clips leave the list on a later update.
	/// </summary>
	public WMSoundClip playClip(string pId, float pVol=1, bool pStopOtherInstances=true, bool pLoop=false, bool pForce=false, float pPitch=1)
	{
		// Test for incomplete ID
		if (pId==string.Empty) { return null; }
		
		// Load clip if it hasn't already been loaded
		AudioClipCache clip=_getClip(pId);
		if (clip==null) { return null; }

		// Stop other instances of this clip
		if (pStopOtherInstances)
		{
			foreach (WMSoundClip soundClip in _playingSounds)
			{
				if (!soundClip.disposed && soundClip.id==pId) { soundClip.stop(); }
			}
		}

		// Create clip data object, unique to this specific instance of this clip
		WMSoundClip soundClipNew=new WMSoundClip(_object, clip, pVol, pLoop, pPitch, _soundVolumeDelegate);
		clip=null;

		// Add clip to list of playing sound effects
		_playingSounds.Add(soundClipNew);

		// Test for mute
		if (mutedSfx) { soundClipNew.volume=0; }

		return soundClipNew;
	}

	public bool isPlaying(string pId)
	{
		// Also counts stopped clips that update hasn't removed yet.
		foreach (WMSoundClip sound in _playingSounds)
		{
			if (sound.id==pId) { return true; }
		}
		return false;
	}

	public void stopClip(string pId)
	{
		// Iterate through playing sounds, stop any that match the id
		foreach (WMSoundClip soundClip in _playingSounds)
		{
			if (soundClip.id==pId)
			{
				soundClip.stop();
			}
		}
	}

	public void stopAllClips()
	{
		// Iterate through playing sounds and stop them
		foreach (WMSoundClip soundClip in _playingSounds)
		{
			soundClip.stop();
		}
	}

	public void resetSounds()
	{
		foreach (WMSoundClip soundClip in _playingSounds)
		{
			soundClip.stop();
		}
	}

	public void setMuteSfx(bool pMute)
	{
		// Mute
		mutedSfx=pMute;

		// Set the volume of all playing clips
		foreach (WMSoundClip soundClip in _playingSounds)
		{
			// Unmuting sets every clip to 1, so a clip started with a lower volume comes back at
			// full.
			soundClip.volume=mutedSfx ? 0 : 1;
		}
	}

	public void setMuteMusic(bool pMute)
	{
		// Mute
		mutedMusic=pMute;

		// Set volume of playing music
		if (_playingMusic!=null)
		{
			if (mutedMusic)
			{
				_cachedMusicVolume=_playingMusic.volume;
				_playingMusic.volume=0;
			}
			else
			{
				_playingMusic.volume=_cachedMusicVolume;
			}
		}
	}

	public void pauseAllClips()
	{
		// Iterate through playing sounds and pause it
		foreach (WMSoundClip soundClip in _playingSounds)
		{
			soundClip.pause();
		}
	}

	public void unpauseAllClips()
	{
		// Iterate through playing sounds and resume it
		foreach (WMSoundClip soundClip in _playingSounds)
		{
			soundClip.unpause();
		}
	}

	public void pauseMusic()
	{
		if (_playingMusic!=null) { _playingMusic.pause(); }
	}

	public void unpauseMusic()
	{
		if (_playingMusic!=null) { _playingMusic.unpause(); }
	}

	public void setMusicPitch(float pPitch, float pRate=0.5f)
	{
		if (_playingMusic != null)
		{
			_tween.tween(_playingMusic, pRate, new Dictionary<string, float>{ { "pitch", pPitch } });
		}
	}

	public void stopMusic()
	{
		if (_playingMusic!=null)
		{
			_playingMusic.dispose();
			_playingMusic=null;
		}
	}

	public void fadeOutMusic(float pRate=1.0f)
	{
		if (!mutedMusic)
		{
			// Fade out the music over time
			if (_playingMusic!=null)
			{
				// Once the fade finishes, stopMusic disposes the track, and the next update may
				// then start queued music.
				WMSoundClip fading=_playingMusic;
				_tween.tween(_playingMusic, pRate, new Dictionary<string, float>{ { "volume", 0.0f } }).onComplete(delegate { if (_playingMusic==fading) { stopMusic(); } });
			}
			else
			{
				Debug.Log("Can't Fade Music, nothing playing");
			}
		}
		// Set even when muted, so a later unmute brings the faded track back silent.
		_cachedMusicVolume = 0;
	}



	//================================================================================
	// Load Handling
	//--------------------------------------------------------------------------------
	public void cacheSoundFoldersAsync(AsyncLoadResult pResult, params SoundFolder[] pFolders)
	{
		// Iterate through the sound folders and load them
		foreach (SoundFolder folder in pFolders)
		{
			foreach (string id in folder.paths)
			{
				// The check runs again in the callback, since two requests for the same id may
				// both still be in flight.
				if (_loadedClips.ContainsKey(id)) { continue; }

				string captureSound = id;
				SoltaRa.instance.assets.loadClipAsync(pResult,
					delegate (ResourceRequest r)
					{
						if (_loadedClips.ContainsKey(captureSound)) { return; }
						_loadedClips.Add(captureSound,  new AudioClipCache(r.asset as AudioClip, captureSound));
					},
					captureSound
				);
			}
		}
	}

	public void cacheSoundFolders(params SoundFolder[] pFolders)
	{
		// Iterate through the sound folders and load them
		foreach (SoundFolder folder in pFolders)
		{
			cacheClips(folder.paths);
		}
	}

	public void cacheClips(params string[] pClips)
	{
		// Iterate through the clips and load them
		foreach (string audioClipPath in pClips)
		{
			_cacheClip(audioClipPath);
		}
	}

	/// <summary>
	/// Unloads only clips that report no use; a removal list is used because the dictionary can't
	/// change while its keys are iterated.
	/// </summary>
	public void unloadCachedClips()
	{	
		// Unload clips not in use
		List<string> removeList = new List<string>();
		foreach (string s in _loadedClips.Keys)
		{
			if (!_loadedClips[s].isInUse)
			{
				_loadedClips[s].dispose();
				removeList.Add(s);
			}
		}

		// Remove them from the loaded clips
		while (removeList.Count > 0)
		{
			_loadedClips.Remove(removeList[removeList.Count - 1]);
			removeList.RemoveAt(removeList.Count - 1);
		}
		removeList = null;
	}



	//================================================================================
	// Event Handling Functions
	//--------------------------------------------------------------------------------
	public void update(float dt)
	{
		// Update tweener
		_tween.update(dt);

		// Update playing music
		if (_playingMusic != null) { _playingMusic.update(); }

		// Play the next queued music if needed
		if (_playingMusic==null || _playingMusic.disposed)
		{
			_playingMusic=null;
			if (_queuedMusic.Count>0)
			{
				string id=_queuedMusic[0];
				_queuedMusic.RemoveAt(0);
				playMusic(id);
			}
		}

		// Update playing sound clips
		int len=_playingSounds.Count;
		// Walking backwards lets RemoveAt drop disposed clips without skipping the next one.
		while (len>0)
		{
			len--;
			_playingSounds[len].update();

			// Remove any disposed sounds
			if (_playingSounds[len].disposed)
			{
				_playingSounds.RemoveAt(len);
			}
		}
	}



	//================================================================================
	// Internal Functions
	//--------------------------------------------------------------------------------
	private AudioClipCache _getClip(string pId)
	{
		// Loads synchronously on a miss; null means the asset could not be loaded.
		if (!_loadedClips.ContainsKey(pId) && !_cacheClip(pId)) { return null; }
		return _loadedClips[pId];
	}

	private bool _cacheClip(string pId)
	{
		if (_loadedClips.ContainsKey(pId)) { return true; }

		// Add data class to pooling dictionary cache
		AudioClip clip=SoltaRa.instance.assets.loadClip(pId);
		if (clip != null)
		{
			_loadedClips.Add(pId, new AudioClipCache(clip, pId));
		}
		else { return false; }
		clip=null;

		return true;
	}



	//================================================================================
	// Getters/Setters
	//--------------------------------------------------------------------------------
	public bool mutedSfx { get { return _muteSfx; } set { _muteSfx=value; } }
	public bool mutedMusic { get { return _muteMusic; } set { _muteMusic=value; } }
}
