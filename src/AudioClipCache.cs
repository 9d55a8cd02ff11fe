/*
 * Wraps a loaded AudioClip with its id and a count of current users, so the clip can be unloaded
 * only when nothing holds it. Callers pair each retain with a release, and isInUse reports whether
 * the count is above zero.
 */
using UnityEngine;

public class AudioClipCache
{
	//================================================================================
	// Variables
	//--------------------------------------------------------------------------------
	private string _id;
	private AudioClip _clip;
	private int _playCount;



	//================================================================================
	// Properties
	//--------------------------------------------------------------------------------
	public AudioClip clip { get { return _clip; } }
	public string id { get { return _id; } }
	/// <summary>
	/// Stays true while retain calls outnumber release calls; a release without a matching retain
	/// drives the count negative and reads as not in use.
	/// </summary>
	public bool isInUse { get { return _playCount > 0; } }



	//================================================================================
	// Constructor
	//--------------------------------------------------------------------------------
	public AudioClipCache( AudioClip pClip, string pId )
	{
		_id = pId;
		_clip = pClip;
		_playCount = 0;
	}

	public void dispose()
	{
		Resources.UnloadAsset(_clip);
		_clip = null;
	}
	


	//================================================================================
	// Functions
	//--------------------------------------------------------------------------------
	public void retain()
	{
		_playCount ++;
	}

	public void release()
	{
		_playCount --;
	}
}
