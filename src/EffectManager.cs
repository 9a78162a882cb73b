/*
 * Loads effect prefabs from asset bundles and hands them out either as templates or as fresh
 * instances, loading the bundles each effect depends on first. A text bundle loaded on first scene
 * load maps each effect name to a comma-separated list of dependency bundle names. The Get
 * overloads read that list, load each listed bundle as a png-type effect asset, then load the
 * effect's own prefab bundle. The callback overload spreads the dependency loads across frames
 * through a coroutine. On scene clear, Clear destroys pooled objects and calls DestoryAsset for
 * the effect prefab and png types. MyDictionary is the list-backed multimap used for the pools.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class EffectManager : Singleton<EffectManager> ,IManagerBase
{
    public Vector3 m_vGoldRotationValue = new Vector3(0f, 90f, 0f);
    /// <summary>
    /// Clear destroys the objects held in effPool and effPoolins, then empties both. Entries are
    /// appended, so one name may hold several objects.
    /// </summary>
    public MyDictionary<string, GameObject> effPool = new MyDictionary<string, GameObject>();
    public MyDictionary<string, GameObject> effPoolins = new MyDictionary<string, GameObject>();

    private const string effectNameSuffix = "EffectInfo";
    private GameObject _GoldTrans;
    /// <summary>
    /// Text bundle mapping effect names to dependency lists. It stays null until OnFirstLoad runs,
    /// and the callback Get overload reads it outside any try block, so that overload needs the
    /// first load to have happened.
    /// </summary>
    private AssetBundle  effectInfo;

    public GameObject GoldTrans
    {
        get
        {
            // Unity's overloaded null check also treats a destroyed object as null, so the holder
            // is recreated after a scene destroys it.
            if (_GoldTrans == null)
            {
                _GoldTrans = new GameObject();
                _GoldTrans.name = "GoldRotValue";
            }
            return _GoldTrans;
        }
    }


    void Awake()
    {
        _instance = this;
    }

    void OnEnable()
    {
        // Pools and effect assets are dropped on every scene clear through SceneClear.
        SceneManager.onSceneClear += SceneClear;
        SceneManager.onFirstLoad +=OnFirstLoad;

    }

    void OnFirstLoad()
    {
     // Loads the dependency-list bundle once, on first scene load; every Get overload reads
     // effectInfo afterwards.
     effectInfo = Singleton<ResourceManager>.instance.AddAssetOnMainThread(effectNameSuffix,AssetType.Effect, AssetExtension.txt);   
    }
  

    void OnDisable()
    {
        SceneManager.onSceneClear -= SceneClear;
    }

    public void preloadEffectAssetbundle(string effectName)
    {
        // Calls the callback Get only for its loading side effects; the callback does nothing with
        // the template.
        Get(effectName, (x) =>
        {
            x = null;        
        });
    }

    void LoadAudio(Object effect)
    {

        // GetComponents returns an empty array when no CallAudio exists, so the Length check is
        // what normally ends the method early.
        var callAudios = (effect as GameObject).GetComponents<CallAudio>();
        if (callAudios == null || callAudios.Length == 0)
        {
            return;
        }
        foreach (var VARIABLE in callAudios)
        {
            ioo.resourcesManager.AddAssetOnMainThread(VARIABLE.audioName, AssetType.Audio, AssetExtension.ogg);
        }
    }

    void SceneClear(int sceneID, int chunkID)
    {
        Clear();
    }

    public GameObject Get(string effName)
    {
        if (string.IsNullOrEmpty(effName))
        {
            return null;
        }
        
        GameObject obj  = null;

	    try
	    {
		    // The info asset is named after the effect. A missing asset or empty text skips the
		    // dependency step, and any exception here, such as effectInfo still being null, is
		    // only logged, so the prefab load below still runs.
		    TextAsset assetInfo = effectInfo.Load(effName, typeof(TextAsset)) as TextAsset;

		    if (assetInfo != null && !string.IsNullOrEmpty(assetInfo.text))
		    {
			    // Example: text "fx_a,fx_b" gives two names, each loaded before the prefab.
			    // StringSplitOptions.None keeps empty entries, so a trailing comma yields an empty
			    // name that is still passed on.
			    string[] infoStr = assetInfo.text.Split(new string[] { "," }, StringSplitOptions.None);
			    for (int index = 0; index < infoStr.Length; index++)
			    {
				    Singleton<ResourceManager>.instance.AddAssetOnMainThread(infoStr[index], AssetType.Effect, AssetExtension.png);
			    }
		    }

	    }
	    catch (Exception)
	    {
		    GlobalAssetBundlePath.Log("<b> 获取特效引用信息失败 ！</b>");
	    }

        // A null bundle makes the mainAsset access throw, and the catch turns that into a null
        // return. A main asset that is not a GameObject also returns null through the as cast.
        AssetBundle ab0 = ioo.resourcesManager.AddAssetOnMainThread(effName, AssetType.Effect, AssetExtension.prefab);

        try
        {
            obj = ab0.mainAsset as GameObject;
        }
        catch (Exception)
        {
            Debug.Log("Bundle包没这个特效" + effName);
            return null;
        }

        return obj;
    }

    /// <summary>
    /// Calls back either in this frame or later from a coroutine, depending on whether the effect
    /// has a dependency list. On failure the callback receives a new empty GameObject, not null.
    /// </summary>
    public void Get(string effName ,Action<GameObject> callback)
    {
        if (string.IsNullOrEmpty(effName))
        {
            return;
        }

        Debug.LogWarning(effName);

        TextAsset assetInfo = effectInfo.Load(effName, typeof(TextAsset))as TextAsset;

        if (assetInfo != null && !string.IsNullOrEmpty(assetInfo.text))
        {
            string[] infoStr = assetInfo.text.Split(new string[] { "," }, StringSplitOptions.None);

            StartCoroutine(Asyc_GetEffect(effName,infoStr,callback));
        }
        else
        {
            AssetBundle ab0 = ioo.resourcesManager.AddAssetOnMainThread(effName, AssetType.Effect, AssetExtension.prefab);
            try
            {
                GameObject obj = ab0.mainAsset as GameObject;
                if (callback != null) callback(obj);
            }
            catch (Exception)
            {
                Debug.Log("Bundle包没这个特效" + effName);
                if (callback != null) callback(new GameObject());
            }
        }
    }

    /// <summary>
    /// Loads one dependency bundle per frame, then loads the prefab bundle and calls back exactly
    /// once. The yield break in both branches ends the coroutine after the callback.
    /// </summary>
    IEnumerator Asyc_GetEffect(string effName ,string[] infoStr, Action<GameObject> callback)
    {
        for (int i = 0; i < infoStr.Length; i++)
        {
            Singleton<ResourceManager>.instance.AddAssetOnMainThread(infoStr[i], AssetType.Effect, AssetExtension.png);
            // yield return 0 waits one frame, so three dependencies delay the callback by three
            // frames.
            yield return 0;
        }

        AssetBundle ab0 = ioo.resourcesManager.AddAssetOnMainThread(effName, AssetType.Effect, AssetExtension.prefab);

        try
        {
            GameObject obj = ab0.mainAsset as GameObject;

            if (callback != null) callback(obj);

            yield break;

        }
        catch (Exception)
        {
            Debug.Log("<b> Effect " + effName + " Not Found </b>");
            if (callback != null) callback(new GameObject());
            yield break;
        }

    }

    /// <summary>
    /// Never returns null: an empty name or a missing prefab yields a new empty GameObject.
    /// Otherwise it returns a clone, so callers modify a copy rather than the loaded template.
    /// </summary>
    public GameObject GetInstance(string effName)
    {
        if (string.IsNullOrEmpty(effName))
        {
            return new GameObject();
        }

        GameObject obj = Get(effName);
        GameObject objIns = null;
        if (obj != null)
        {
            objIns = Object.Instantiate(obj) as GameObject;
            return objIns;
        }
        Debug.Log("Bundle包没这个特效" + effName);
        return new GameObject();
    }

    public void GetInstance(string effName, Action<GameObject> callback)
    {
        if (string.IsNullOrEmpty(effName))
        {
            return;
        }

        // On failure Get hands over an empty GameObject, so Instantiate clones that empty object
        // and the callback still gets a non-null instance.
        Get(effName,(obj) =>
        {
            var objIns = Object.Instantiate(obj) as GameObject;

            if (callback != null) callback(objIns);
        });
    }

    public GameObject Get(string effName, Vector3 pos)
    {
        if (string.IsNullOrEmpty(effName))
        {
            return new GameObject();
        }

        // Reuses GetInstance, so a missing effect still yields an empty GameObject placed at pos.
        var tempEffect = GetInstance(effName);
        tempEffect.transform.position = pos;
        return tempEffect;
    }
    public void Clear()
    {
        // The null check skips pool entries whose objects were already destroyed elsewhere.
        foreach (GameObject item in effPool.GetAll())
        {
            if (item != null)
            {
                Destroy(item);
            }
        }
        foreach (GameObject item in effPoolins.GetAll())
        {
            if (item != null)
            {
                Destroy(item);
            }
        }

        // Assets are released after the pooled objects are destroyed. The pools are emptied last
        // so they hold no destroyed references.
        ioo.resourcesManager.DestoryAsset(AssetType.Effect, AssetExtension.prefab);
        ioo.resourcesManager.DestoryAsset(AssetType.Effect, AssetExtension.png);

        effPool.Clear();
        effPoolins.Clear();
    }
    public void reset()
    {
        
    }
}


/// <summary>
/// List-backed multimap: keys may repeat, insertion order is kept, and every lookup scans the list
/// linearly, comparing keys with Equals.
/// </summary>
public class MyDictionary<T, V> where V : Object
{
    List<Mode> effPool = new List<Mode>();

    public int Count
    {
        get { return effPool.Count; }
    }
    /// <summary>
    /// Returns the first entry whose key matches, or null when none does; V is constrained to
    /// UnityEngine.Object, so null is a valid result.
    /// </summary>
    public V this[T name]
    {
        get
        {
            Mode mode = null;
            foreach (var item in effPool)
            {
                if (item.effName.Equals(name))
                {
                    mode = item;
                    break;
                }
            }
            if (mode == null)
            {
                return null;
            }
            return mode.effValue;
        }
        // The setter always appends. Assigning an existing key adds a second entry instead of
        // replacing the first, and reads still return the earliest one.
        set
        {
            Mode newMode = new Mode();
            newMode.effName = name;
            newMode.effValue = value;
            effPool.Add(newMode);
        }
    }

    public V[] GetAll(T name)
    {
        List<V> list = new List<V>();
        foreach (var item in effPool)
        {
            if (item.effName.Equals(name))
            {
                list.Add(item.effValue);
            }
        }
        return list.ToArray();
    }

    public V[] GetAll()
    {
        List<V> list = new List<V>();
        foreach (var item in effPool)
        {
            list.Add(item.effValue);
        }
        return list.ToArray();
    }

    public void Clear()
    {
        effPool = new List<Mode>();
    }

    public void Clear(T name)
    {
        // Clear(name) removes every entry with that key, while RemoveSingle removes only the
        // first.
        effPool.RemoveAll(item => item.effName.Equals(name));
    }

    public void RemoveSingle(T name)
    {
        foreach (var item in effPool)
        {
            if (item.effName.Equals(name))
            {
                effPool.Remove(item);
                // Breaking right after Remove is required, because continuing the foreach over the
                // modified list would throw InvalidOperationException.
                break;
            }
        }
    }

    private class Mode
    {
        public T effName;
        public V effValue;
    }
}
