using UnityEngine;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// This class is a wrapper to the Unity Resources system.
/// Rather than calling Unity Resource, a component will store a reference to the resource
/// count in this class. It will be loaded locally and then given to the component
/// </summary>
public class WMAssetManager
{
	private Dictionary<string, GameObject> _cache;
	private Dictionary<string, Sprite[]> _spriteCache;

    // Async Stuff
    private List<AsyncLoadResult> _loaderAsync;
    private List<AsyncSceneLoader> _loaderScene;

	public WMAssetManager ()
	{
        // Assets
		_cache = new Dictionary<string, GameObject>();
		_spriteCache = new Dictionary<string, Sprite[]>();

        _loaderAsync = new List<AsyncLoadResult>();
        _loaderScene = new List<AsyncSceneLoader>();
	}

    /// <summary>
    /// Gets the asset.
    /// </summary>
    /// <returns>The asset as an instantiated game object</returns>
    /// <param name="pAsset">The name of the asset to retrieve.</param>
	public GameObject getAsset(string pAsset) {
        // Special condition, to retrieve a car part we need to get it from it's larger prefab. Below is an example:
        // Asset id "prefabs/world/Roman_Brick_01" becomes:
        // pFolder = prefabs/world
        // pChild = Roman_Brick_01
        if (pAsset.Contains("car_parts")) {
            string pFolder = string.Empty;
            string pChild = string.Empty;

            string[] all = pAsset.Split('/');
            for (int i=0; i<all.Length; i++) {
                if (i < all.Length - 1) {
                    pFolder += all[i];

                    if (i < all.Length - 2) {
                        pFolder += "/";
                    }
                } else {
                    pChild = all[i];
                }
            }
                
            // Load asset if we don't have it cached
		    if (!_cache.ContainsKey(pAsset)) {      
                // Throws when the parent prefab is missing, because load is not checked.
                GameObject load = Resources.Load<GameObject>(pFolder);
                Transform child = load.transform.FindChild(pChild);

                if (child != null && child.gameObject != null) {
                    _cache.Add (pAsset, child.gameObject);

                    // The cached entry is the child of the parent prefab; a clone is returned each
                    // time.
                    return UnityEngine.Object.Instantiate((GameObject)_cache[pAsset]);    
                } else {
                    Debug.Log("[WMAssetManager](getAsset) Child game object could not be retrieved from parent prefab!");
                    return null;
                }
            }
        }

        // Load asset if we don't have it cached
        if (!_cache.ContainsKey(pAsset)) {      
			// A failed load caches null, and the Instantiate below then fails on every call.
			_cache.Add (pAsset, Resources.Load<GameObject>(pAsset));
		}
		
		return UnityEngine.Object.Instantiate((GameObject)_cache[pAsset]);
	}

    /// <summary>
    /// Gets a sprite out of an animation with multiple frames.
    /// </summary>
    /// <returns>The sprite.</returns>
    /// <param name="pSprite">The path of the sprite sheet and the position of the sprite in it.</param>
	public Sprite getSprite(SpriteIndex pSprite) {
        if (pSprite.path == string.Empty) {
            return null;
        }

		if (!_spriteCache.ContainsKey (pSprite.path)) {
			_spriteCache.Add (pSprite.path, Resources.LoadAll<Sprite>(pSprite.path));
		}

		// Throws when index is outside the sheet; LoadAll order decides which frame an index
		// names.
		return _spriteCache[pSprite.path][pSprite.index];
	}

	public AudioClip loadClip(string pId) {
        if (pId == string.Empty) {
            return null;
        }

        return Resources.Load<AudioClip>(pId);
	}

    public void loadClipAsync(AsyncLoadResult result, Action<ResourceRequest> complete, string pId) {
        // Clips are not cached; each call starts a new load.
        result.addRequest(pId, complete);
    }

    public void loadPrefabAsync(AsyncLoadResult result, string pAsset) {
        // A path already queued but not finished passes this check, and the second callback then
        // stores the same asset again under its key.
        if (_cache.ContainsKey(pAsset)) {
            return;
        }

        result.addRequest(pAsset, delegate(ResourceRequest res) {
            _cache[pAsset] = res.asset as GameObject;
        });
    }

    public void loadSpriteAsync(AsyncLoadResult result, SpriteIndex pSprite) {
        if (_spriteCache.ContainsKey(pSprite.path)) {
            return;
        }

        result.addRequest(pSprite.path, delegate(ResourceRequest res) {
            // The async result is ignored and the sheet is loaded again in one step, since
            // LoadAsync gives one asset and the cache needs all frames.
            _spriteCache[pSprite.path] = Resources.LoadAll<Sprite>(pSprite.path);
        });
    }

    /// <summary>
    /// Starts the async loading of assets.
    /// </summary>
    /// <param name="complete">an action called when all the assets have been created.</param>
    public AsyncLoadResult startAsync(Action complete) {
        AsyncLoadResult ass = new AsyncLoadResult(complete);
        _loaderAsync.Add(ass);
        return ass;
    }

    /// <summary>
    /// Loads raw text data resourced in Resources folder
    /// </summary>
    /// <returns>The text that was loaded</returns>
    /// <param name="pId">The file name relative to the Resources folder including path</param>
    public string loadResourceText(string pId) {
        // The file is loaded twice; a non-text asset at this path passes the check and then throws
        // on .text.
        if (Resources.Load(pId) != null) {
            return Resources.Load<TextAsset> (pId).text;
        } else {
            Debug.Log("[WMAssetManager](getText) No text file named '" + pId + "' in resources folder!");

            return string.Empty;
        }
    }

    public string[] loadResourceTextFolder(string pPath) {
        TextAsset[] assets = Resources.LoadAll<TextAsset>(pPath);

        string[] text = new string[assets.Length];

        for (int i = 0; i < text.Length; i++) {
            text [i] = assets [i].text;
            // Each asset is unloaded once its text is copied, so the strings are all that stay in
            // memory.
            Resources.UnloadAsset(assets [i]);
        }

        assets = null;

        return text;
    }
    
    /// <summary>
    /// Saves raw text data to a file in the application PersistentDataPath + pPath
    /// </summary>
    /// <param name="pText">The text to save</param>
    /// <param name="pPath">The file name and path and extension for the desire file resulting format string "someFolder/someFile.json"</param>
    public void saveLocalText(string pText, string pPath) { 
        // Creates every folder in pPath except the final file name, so "a/b/c.json" makes "a" and
        // "a/b".
        _checkSavePathExists (pPath, true);

        pPath = Application.persistentDataPath + "/" + pPath;

        Debug.Log(pPath);

        if (File.Exists (pPath)) {
			File.Delete (pPath);
		}

		// The file is deleted first, so a write error can leave no file behind.
		StreamWriter writer = File.CreateText (pPath);
		writer.Write (pText);
		writer.Close ();

        Debug.Log("Sucessfully Saved");
    }
    
    /// <summary>
    /// loads raw text data from a file in the application PersistentDataPath + pPath
    /// </summary>
    /// <returns>The text that was loaded</returns>
    /// <param name="pPath">The file name and path and extension for the desire file resulting format string "someFolder/someFile.json"</param>
    public string loadLocalText(string pPath) {
        pPath = Application.persistentDataPath + "/" + pPath;

        if (!File.Exists (pPath)) {
            Debug.Log("[WMAssetManager](loadLocalText) No file '"+ pPath + "' exists");
            return string.Empty;
		}

		StreamReader reader = File.OpenText (pPath);
		string all = reader.ReadToEnd ();
		reader.Close ();

		return all;
    }

    private bool _checkSavePathExists(string pPath, bool pCreate) {
        string[] split = pPath.Split ('/');

        string path = Application.persistentDataPath;

        // The last part is skipped as the file name.
        for (int i=0; i<split.Length - 1; i++) {
            path = path + "/" + split[i];
            if (!Directory.Exists(path)) {
                if (pCreate) {
                    Directory.CreateDirectory(path);
                } else {
                    return false;
                }
            }
        }
            
        return true;
    }

    /// <summary>
    /// Loads a scene through the Unity scene system
    /// </summary>
    public void loadScene(Action pComplete , string pScene, bool pAsync = true, bool pAdditive = false) {
        LoadSceneMode mode = LoadSceneMode.Single;

        if (pAdditive) {
            mode = LoadSceneMode.Additive;
        }

        if (pAsync) {
            _loaderScene.Add(new AsyncSceneLoader(pComplete, pScene, mode));
        } else {
            SceneManager.LoadScene(pScene, mode);

            if (pComplete != null) {
                pComplete ();
            }
        }
    }

    public void loadScene(Action pComplete , int pScene, bool pAsync = true, bool pAdditive = false) {
        LoadSceneMode mode = LoadSceneMode.Single;

        if (pAdditive) {
            mode = LoadSceneMode.Additive;
        }

        if (pAsync) {
            _loaderScene.Add(new AsyncSceneLoader(pComplete, pScene, mode));
        } else {
            SceneManager.LoadScene(pScene, mode);

            if (pComplete != null) {
                pComplete ();
            }
        }
    }  

    /// <summary>
    /// Unloads the scene.
    /// </summary>
    /// <returns>The unload operation.</returns>
    /// <param name="pScene">The build index of the scene.</param>
    public UnityEngine.AsyncOperation unloadScene(int pScene) {
        return SceneManager.UnloadSceneAsync (pScene);
    }

    public bool isSceneLoaded(int pScene) {
        for (int i = 0; i < SceneManager.sceneCount; i++) {
            if (SceneManager.GetSceneAt (i).buildIndex == pScene) {
                return true;
            }
        }

        return false;
    }

    public void setScene(int pScene) {
        for (int i = 0; i < SceneManager.sceneCount; i++) {
            if (SceneManager.GetSceneAt (i).buildIndex == pScene) {
                SceneManager.SetActiveScene (SceneManager.GetSceneAt (i));
                return;
            }
        }

        Debug.Log("[WMAssetManager] Cannot set scene #" + pScene + " active because it's not loaded.");
    }

    /// <summary>
    /// Update the specified dt.
    /// </summary>
    /// <param name="dt">The delta time.</param>
    public void update(float dt) {
        // Walks backwards so RemoveAt does not skip the next loader.
        int i = _loaderAsync.Count;
        while (i-- > 0) {
            _loaderAsync[i].update(dt);

            // A result with no requests completes on its first update.
            if (_loaderAsync[i].isComplete) {
                _loaderAsync[i].dispose();
                _loaderAsync.RemoveAt(i);
            }
        } 

        i = _loaderScene.Count;
        while (i-- > 0) {
            _loaderScene[i].update(dt);

            if (_loaderScene[i].doDelete) {            
                _loaderScene[i].dispose();
                _loaderScene.RemoveAt(i);
            }
        } 
    }
}

public class AsyncSceneLoader {
    private Action _completeAction;
    private AsyncOperation _operation;

    public bool doDelete;

    public AsyncSceneLoader(Action pComplete, string pScene, LoadSceneMode pMode) {
        _completeAction = pComplete;
        doDelete = false;

        _operation = SceneManager.LoadSceneAsync (pScene, pMode);
    }

    public AsyncSceneLoader(Action pComplete, int pScene, LoadSceneMode pMode) {
        _completeAction = pComplete;
        doDelete = false;

        _operation = SceneManager.LoadSceneAsync (pScene, pMode);
    }

    public void dispose() {
        _completeAction = null;
        _operation = null;
    }

    /// <summary>
    /// The callback runs once, since the loader is removed in the same frame doDelete is set.
    /// </summary>
    public void update(float dt) {
        if (!_operation.isDone) {
            return;
        }
            
        doDelete = true;

        if (_completeAction != null) {
			_completeAction ();
		}
    }
}

public class AsyncLoadResult {
    private List<RequestProcess> _requests;
    private Action _complete;
    private bool _isComplete;

    private int _initCount;

    public AsyncLoadResult(Action pComplete) {
        _complete = pComplete;
        _requests = new List<RequestProcess> ();

        _isComplete = false;
        _initCount = 0;
    }

    public void dispose() {
        _complete = null;
        _requests = null;
    }

    public float percentComplete { 
        get {
            if (_requests == null) {
                return 1;
            } else {
                // With no requests this is 0/0, which is NaN.
                return (float)(_initCount - _requests.Count) / (float)_initCount; 
            }
        } 
    }

    public bool isComplete { get { return _isComplete; } }

    public void addRequest(string path, Action<ResourceRequest> complete) {
        _requests.Add(new RequestProcess(path, complete));
        _initCount++;
    }

    public void update(float dt) {
        int i = _requests.Count;
        while (i-- > 0) {
            if (_requests[i].request.isDone) {
                _requests[i].completeDelegate(_requests[i].request);
                _requests[i].dispose();
                _requests.RemoveAt(i);
            }
        }

        // After completion _complete runs again on every update until the owner removes this
        // result; it throws if _complete is null.
        if (_requests.Count <= 0) {
            _isComplete = true;
            _complete();
        }
    }
}

public class RequestProcess {
    public ResourceRequest request;
    public Action<ResourceRequest> completeDelegate;

    public RequestProcess(string path, Action<ResourceRequest> complete) {
        request = Resources.LoadAsync (path);
        completeDelegate = complete;
    }

    public void dispose() {
        request = null;
        completeDelegate = null;
    }
}
