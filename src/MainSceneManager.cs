/*
 * Builds each named scene chunk once and caches it by name. A chunk comes from a scene asset
 * bundle, or is an empty GameObject when no bundle is returned. Enter activates the chunk asked
 * for and deactivates the others. DestoryOtherChunk keeps only the last chunk entered, and
 * ExitMainScene destroys them all.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the 3D chunks behind the main UI (main scene, level select, improve scenes...) by name,
/// shows the one entered and hides the others.
/// </summary>
public class MainSceneManager : Singleton<MainSceneManager>, IManagerBase
{
    Dictionary<string, GameObject> chunks = new Dictionary<string, GameObject>();
    string lastChunkName;
    public object[] enterArgs;

    public string LastChunkName
    {
        get { return lastChunkName; }
    }

    void Awake()
    {
        Singleton<MainSceneManager>._instance = this;
    }

    public void reset()
    {
        ExitMainScene();
    }

    public void Initialize()
    {
        Enter("MainScene");
    }

    public void Enter(string chunkName, params object[] args)
    {
        // Each call replaces the arguments kept from the previous Enter.
        enterArgs = args;
        GameObject chunk;
        // A cached chunk that was destroyed compares equal to null in Unity and is built again.
        if (!chunks.TryGetValue(chunkName, out chunk) || chunk == null)
        {
            AssetBundle ab = Singleton<ResourceManager>.instance.AddAssetOnMainThread(chunkName, AssetType.Scene, AssetExtension.prefab);
            chunk = ab == null ? new GameObject(chunkName) : (GameObject)Instantiate(ab.mainAsset);
            chunk.name = chunkName;
            chunks[chunkName] = chunk;
        }
        foreach (KeyValuePair<string, GameObject> pair in chunks)
        {
            if (pair.Value != null) pair.Value.SetActive(pair.Key == chunkName);
        }
        lastChunkName = chunkName;
    }

    public void DestoryOtherChunk()
    {
        // Iterates over a copy of the keys, because removing from the dictionary while enumerating
        // it would throw.
        foreach (string key in new List<string>(chunks.Keys))
        {
            if (key == lastChunkName) continue;
            Destroy(chunks[key]);
            chunks.Remove(key);
        }
    }

    public void ExitMainScene()
    {
        foreach (GameObject chunk in chunks.Values) Destroy(chunk);
        chunks.Clear();
    }

    public void OnNetReConnectSuccess()
    {
    }
}
