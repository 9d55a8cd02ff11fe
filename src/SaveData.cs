/*
 * Stores the saved game as a GameData graph written with BinaryFormatter to saveData.sav under
 * Application.persistentDataPath, and reads it back through a binder that accepts only a fixed
 * list of types. savedGame creates an empty GameData on first access if Load has not supplied one,
 * so Save always has something to write. GameData keeps sticker placements and at most ten
 * trophies. SaveDataInput and SaveDataPrefs are plain holders used by DataPrefs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/**
 * Utilty class for persistant/ serialized data.
 */
public class SaveData
{
    private const string _SAVE_DATA_FILE = "/saveData.sav";

    private static GameData _savedGame;
	public static GameData savedGame {
        get
        {
            if (_savedGame == null)
            {
                _savedGame = new GameData();
            }
            return _savedGame;
        }
    }

    public static void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create overwrites any existing file, so each Save replaces the whole save.
        FileStream file = File.Create(Application.persistentDataPath + _SAVE_DATA_FILE);

        bf.Serialize(file, SaveData.savedGame);
        file.Close();
        file = null;
        bf = null;
    }

    public static void Load()
    {
        // With no file, _savedGame is left as it is, and savedGame creates an empty one when next
        // read.
        if (File.Exists(Application.persistentDataPath + _SAVE_DATA_FILE))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + _SAVE_DATA_FILE, FileMode.Open);

            Debug.Log(Application.persistentDataPath);
            // A type outside the binder's list makes Deserialize throw SerializationException,
            // which is not caught here.
            _savedGame = (GameData)bf.Deserialize(file);
            file.Close();
            file = null;
            bf = null;
        }
    }

    /**
     * Only allows the types that make up the saved game to be read back.
     */
    private sealed class SaveDataBinder : SerializationBinder
    {
        private static readonly Type[] _ALLOWED_TYPES = new Type[]
        {
            typeof(GameData),
            typeof(StickerData),
            typeof(TrophyData),
            typeof(StickerData[]),
            typeof(TrophyData[]),
            typeof(List<StickerData>),
            typeof(List<TrophyData>),
            typeof(StickerType),
            typeof(TrophyTop),
            typeof(TrophyBase),
            typeof(TrophyColor)
        };

        /// <summary>
        /// Matches on the full type name only and ignores assemblyName; the first entry with an
        /// equal FullName is returned, and any other name throws.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            foreach (Type tType in _ALLOWED_TYPES)
            {
                if (tType.FullName == typeName)
                {
                    return tType;
                }
            }
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }
}

[Serializable]
public class GameData
{
    private const int _TROPHY_MAX_COUNT = 10;

    private List<StickerData> _stickerData;
    private List<TrophyData> _trophyData;

    private bool _firstTimePlay = true;

    /// <summary>
    /// BinaryFormatter does not run this constructor when reading a save, so the list getters below
    /// also create their lists when null.
    /// </summary>
    public GameData()
    {
        if (_stickerData == null)
        {
            _stickerData = new List<StickerData>();
        }
        if (_trophyData == null)
        {
            _trophyData = new List<TrophyData>();
        }
    }

    public bool firstTimePlay
    {
        get
        {
            return _firstTimePlay;
        }
        set
        {
            _firstTimePlay = value;
        }
    }

	public List<StickerData> stickerData {
        get
        {
            if (_stickerData == null)
            {
                _stickerData = new List<StickerData>();
            }
            return _stickerData;
        }
	}

    public List<TrophyData> trophyData
    {
        get
        {
            if (_trophyData == null)
            {
                _trophyData = new List<TrophyData>();
            }
            return _trophyData;
        }
    }

    public void addSticker(StickerType stickerType, float x, float y, float z)
	 {
		_stickerData.Add (new StickerData (stickerType, x, y, z));
	 }

    public void addTrophy(TrophyTop pTop, TrophyBase pMid, TrophyBase pBottom, TrophyColor pColor)
    {
        _trophyData.Add(new TrophyData(pTop, pMid, pBottom, pColor));

        // Don't save too many trophies.
        if (_trophyData.Count > _TROPHY_MAX_COUNT)
        {
            Debug.Log("[SaveData](addTrophy) Trophy limit reached! Removing first trophy.");
            _trophyData.RemoveAt(0);
        }
    }
}

/**
 * Serializable storage for sticker data;
 */
[Serializable]
public class StickerData 
{
	/// <summary>
	/// Position is readonly and type has only a getter, so a sticker's data does not change after
	/// construction.
	/// </summary>
	private readonly float _x;
	private readonly float _y;
	private readonly float _z;
	private StickerType _type;

	public StickerData (StickerType type, float x, float y, float z)
	{
		this._type = type;
		this._x = x;
		this._y = y;
		this._z = z;
	}

	public float x {
		get {
			return this._x;
		}
	}

	public float y {
		get {
			return this._y;
		}
	}

	public float z {
		get {
			return this._z;
		}
	}

	public StickerType type {
		get {
			return this._type;
		}
	}
}

/**
 * Serializable storage for trophy data;
 */
[Serializable]
public class TrophyData
{
    private TrophyTop _top;
    private TrophyBase _mid;
    private TrophyBase _bottom;

    private TrophyColor _color;

    public TrophyData(TrophyTop pTop, TrophyBase pMid, TrophyBase pBottom, TrophyColor pColor)
    {
        _top = pTop;
        _mid = pMid;
        _bottom = pBottom;
        _color = pColor;
    }

    public TrophyTop top
    {
        get
        {
            return _top;
        }
    }

    public TrophyBase mid
    {
        get
        {
            return _mid;
        }
    }

    public TrophyBase bottom
    {
        get
        {
            return _bottom;
        }
    }

    public TrophyColor color
    {
        get
        {
            return _color;
        }
    }
}

/**
 * Serializable storage for input data
 */
public class SaveDataInput
{
    /// <summary>
    /// Public fields read and written by DataPrefs, which converts each instance to and from a
    /// string with WMFileUtils.
    /// </summary>
    public INPUT_TYPE inputType;
    public InControl.Key key;
    public InControl.Mouse mouse;
    public InControl.InputControlType controller;

    public SaveDataInput()
    {

    }

    public void dispose()
    {

    }
}

/**
 * Serializable storage for preferences and user data
 */
public class SaveDataPrefs
{
    /// <summary>
    /// One serialized SaveDataInput string per bound input type; dispose sets the list to null.
    /// </summary>
    public List<string> input = new List<string>();
    public bool muteSfx;
    public bool muteMusic;

    public SaveDataPrefs() { }

    public void dispose()
    {
        input = null;
    }
}
