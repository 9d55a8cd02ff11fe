/*
 * Provides one lazily created shared object that owns the game's service objects and a typed
 * key-value store keyed by CLOUD. Each setter writes to the dictionary for its type and then
 * dispatches UPDATE_DISPLAY carrying the changed key, so listeners can refresh. Getters return a
 * default value for keys that were never set. update(dt) forwards the frame time to the input,
 * sound and timer services.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This class cloud is a singleton class that has references to all other components in the cloud framework.
/// Generally used for retrieving components not available/accessible in another class
/// </summary>
public class SoltaRa
{
    /// <summary>
    /// Resource paths for reward voice-over clips, chosen at random by getRandomRewardVO.
    /// </summary>
    static readonly string[] _rewardPhrases = {
        "Sound/vo/VO_021",
        "Sound/vo/VO_022",
        "Sound/vo/VO_023",
        "Sound/vo/VO_024",
        "Sound/vo/VO_025", 
        "Sound/vo/VO_026",
        "Sound/vo/VO_327",
        "Sound/vo/VO_328",
        "Sound/vo/VO_329",
    };

    /// <summary>
    /// Created on first access to instance; the private constructor makes that property the only
    /// way to obtain one.
    /// </summary>
    private static SoltaRa _instance;

	/// <summary>
	/// Each value type has its own dictionary, so the same CLOUD key can hold a float and an int
	/// independently.
	/// </summary>
	private Dictionary<CLOUD, float> _float;
	private Dictionary<CLOUD, bool> _bool;
	private Dictionary<CLOUD, string> _string;
	private Dictionary<CLOUD, int> _int;
	private Dictionary<CLOUD, object> _object;

	private WMInput _input;
	private WMEventDispatcher _dispatcher;
    private WMAssetManager _assets;
    private WMSound _sound;
    private WMRandom _random;
    private WMLocalization _localization;
    private WMTimer _timer;

	private SoltaRa() {
		_float = new Dictionary<CLOUD, float>();
		_string = new Dictionary<CLOUD, string>();
		_int = new Dictionary<CLOUD, int>();
		_bool = new Dictionary<CLOUD, bool>();
		_object = new Dictionary<CLOUD, object>();

		_input = new WMInput ();
		_dispatcher = new WMEventDispatcher ();
        _assets = new WMAssetManager ();
        _sound = new WMSound ();
        _random = new WMRandom ();
        _localization = new WMLocalization ();
        _timer = new WMTimer ();
	}

	public static SoltaRa instance {
		get {
			if (_instance == null) {
				_instance = new SoltaRa();
			}

			return _instance;
		}
	}

	public WMInput input { get { return _input; } }

	public WMEventDispatcher dispatcher { get { return _dispatcher; } }

    public WMAssetManager assets { get { return _assets; } }

    public WMSound sound { get { return _sound; } }

    public WMRandom random { get { return _random; } }

    public WMLocalization localization { get { return _localization; } }

    public WMTimer timer { get { return _timer; } }

	// Update
	public void update(float dt) {
		// Forwards dt to input, then sound, then timer.
		_input.update (dt);
        _sound.update (dt);
        _timer.update(dt);
	}

	// Single values
	public float getFloat(CLOUD pId) {
		// A key that was never set reads as 0.
		if (!_float.ContainsKey (pId)) {
			return 0;
		}

		return _float [pId];
	}

	/// <summary>
	/// Adds or overwrites the value, notifies listeners, and returns the value so calls can be
	/// chained.
	/// </summary>
	public float setFloat(CLOUD pId, float pFloat) {
		if (_float.ContainsKey (pId)) {
			_float [pId] = pFloat;
		} else {
			_float.Add (pId, pFloat);
		}

		_onMutate (pId);

		return pFloat;
	}

	/// <summary>
	/// For example, a stored 2.5 modified by -1 stores and returns 1.5; a missing key starts from
	/// 0.
	/// </summary>
	public float modifyFloat(CLOUD pId, float pFloat) {
		return setFloat (pId, getFloat (pId) + pFloat);
	}

	public int getInt(CLOUD pId) {
		if (!_int.ContainsKey (pId)) {
			return 0;
		}

		return _int [pId];
	}

	public int setInt(CLOUD pId, int pInt) {
		if (_int.ContainsKey (pId)) {
			_int [pId] = pInt;
		} else {
			_int.Add (pId, pInt);
		}

		_onMutate (pId);

		return pInt;
	}

	/// <summary>
	/// In the default unchecked context, int.MaxValue plus 1 wraps to int.MinValue.
	/// </summary>
	public int modifyInt(CLOUD pId, int pInt) {
		return setInt (pId, getInt (pId) + pInt);
	}

	public bool getBool(CLOUD pId) {
		if (!_bool.ContainsKey (pId)) {
			return false;
		}

		return _bool [pId];
	}

	public bool setBool(CLOUD pId, bool pBool) {
		if (_bool.ContainsKey (pId)) {
			_bool [pId] = pBool;
		} else {
			_bool.Add (pId, pBool);
		}

		_onMutate (pId);

		return pBool;
	}

	/// <summary>
	/// A missing key reads false, so the first toggle stores true.
	/// </summary>
	public bool toggleBool(CLOUD pId) {
		return setBool (pId, !getBool (pId));
	}

	public string getString(CLOUD pId) {
		// A missing key reads as string.Empty rather than null.
		if (!_string.ContainsKey (pId)) {
			return string.Empty;
		}

		return _string [pId];
	}

	public string setString(CLOUD pId, string pString) {
		if (_string.ContainsKey (pId)) {
			_string [pId] = pString;
		} else {
			_string.Add (pId, pString);
		}

		_onMutate (pId);

		return _string [pId];
	}

	public object getObject(CLOUD pId) {
		if (!_object.ContainsKey (pId)) {
			return null;
		}

		return _object [pId];
	}

	/// <summary>
	/// A wrong stored type throws InvalidCastException, and a missing key yields null, which throws
	/// when T is a non-nullable value type.
	/// </summary>
	public T getObject<T>(CLOUD pId) {
		object obj = getObject (pId);

		return (T)obj;
	}

	public object setObject(CLOUD pId, object pObject) {
		if (_object.ContainsKey (pId)) {
			_object [pId] = pObject;
		} else {
			_object.Add (pId, pObject);
		}

		_onMutate (pId);

		return pObject;
	}

	/// <summary>
	/// The value is boxed into the shared object dictionary and cast back for the return.
	/// </summary>
	public T setObject<T>(CLOUD pId, T pObject) {
		return (T)setObject (pId, (object)pObject);
	}
	//Updates the broadcast for UI changes
	private void _onMutate(CLOUD pId) {
		// Listeners receive the CLOUD key under "value", not the new value, and read the value
		// back through the getters.
		_dispatcher.dispatchEvent (WMEvent.eventWithKeysAndObjects (EVENT.UPDATE_DISPLAY, "value", pId));
	}		
    /// <summary>
    /// gets the Voice Over File name
    /// </summary>
    public string getRandomRewardVO() {
        // The index comes from random.getRandomInt with bounds 0 and the last index.
        return _rewardPhrases[random.getRandomInt(0, _rewardPhrases.Length - 1, string.Empty)];
    }

}
