/*
 * Keeps loaded Unity AssetBundles in three groups: a name-keyed dictionary of main bundles, a
 * single shared bundle, and a name-keyed dictionary of scene bundles. Bundles enter through the
 * constructors and the Add methods and leave through the Dispos methods, which call Unload(true)
 * so objects already loaded from them are released too. Typed lookups return null instead of
 * throwing when a name is missing, a bundle is absent or the cast fails. Level loading passes
 * through to Application and logs any exception it catches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Index of loaded asset bundles. Main bundles are keyed by the name given to Add (by main asset
/// name when built from a list), plus one optional shared bundle and scene bundles by name. Misuse
/// is logged and ignored rather than thrown.
/// </summary>
public class ResIndex
{
	/// <summary>
	/// The two-argument constructor stores the bundle only for ASSET; with SCENE, _oneBundle stays
	/// null.
	/// </summary>
	public enum AseetsType
	{
		SCENE,
		ASSET
	}

	public AssetBundle _oneBundle;

	/// <summary>
	/// A key may map to null: Add accepts a null bundle as a reserved name that SetAssetBundle can
	/// fill later.
	/// </summary>
	public Dictionary<string, AssetBundle> _mainAssets = new Dictionary<string, AssetBundle>();
	private List<byte[]> _oneBundleBytes = new List<byte[]>();
	private List<string> _oneBundleString = new List<string>();

	public Dictionary<string, AssetBundle> _sceneBundle = new Dictionary<string, AssetBundle>();

	public ResIndex()
	{
	}

	/// <summary>
	/// The list goes through the array constructor, so the same checks and duplicate rules apply.
	/// </summary>
	public ResIndex(List<AssetBundle> assets) : this(assets.ToArray())
	{
	}

	public ResIndex(Dictionary<string, AssetBundle> assets)
	{
		// The caller's dictionary is kept by reference, so Add and DisposMainAssets change it too;
		// Dispos swaps in a new dictionary rather than clearing this one.
		_mainAssets = assets;
	}

	public ResIndex(AssetBundle[] assets)
	{
		if (assets == null)
		{
			Debug.LogError("<b>assets is NULL</b>");
			return;
		}

		// An entry is skipped with a log if it is null, has no main asset, or repeats a name; for
		// two bundles whose main asset is "Hero", only the first is kept.
		for (var i = 0; i < assets.Length; ++i)
		{
			if (assets[i] == null)
			{
				Debug.LogError("<b>assets is NULL index: " + i + "</b>");
			}
			else if (assets[i].mainAsset == null)
			{
				Debug.LogError("<b>assets has no main asset index: " + i + "</b>");
			}
			else if (_mainAssets.ContainsKey(assets[i].mainAsset.name))
			{
				Debug.LogError("<b>Retetitive Assets: \"" + assets[i].mainAsset.name + "\"</b>");
			}
			else
			{
				_mainAssets.Add(assets[i].mainAsset.name, assets[i]);
			}
		}
	}

	public ResIndex(AssetBundle oneBundle, AseetsType type)
	{
		if (type == AseetsType.ASSET)
		{
			_oneBundle = oneBundle;
		}
	}

	public void Add(string name, AssetBundle assets)
	{
		// An existing name is left unchanged with no log, and both branches add, so a null bundle
		// just reserves the name.
		if (!ContainsKey(name))
		{
			if (assets != null)
				_mainAssets.Add(name, assets);
			else
				_mainAssets.Add(name, null);
		}
	}

	public bool ContainsKey(string name)
	{
		if (_mainAssets.Count == 0) return false;
		return _mainAssets.ContainsKey(name);
	}

	public AssetBundle GetAssetBundle(string name)
	{
		if (_mainAssets.ContainsKey(name))
		{
			return _mainAssets[name];
		}
		return null;
	}

	public void SetAssetBundle(string name, AssetBundle value)
	{
		// This only fills a reserved slot; a name that is absent or already holds a bundle is
		// ignored.
		if (_mainAssets.ContainsKey(name) && _mainAssets[name] == null)
		{
			_mainAssets[name] = value;
		}
	}

	public T GetMainAsset<T>(string name) where T : Object
	{
		if (string.IsNullOrEmpty(name))
		{
			Debug.LogError("<b>GetMainAsset Name Cant be Empty</b>");
			return null;
		}

		T asset = null;
		if (_mainAssets.ContainsKey(name))
		{
			try
			{
				// The catch covers both a failed cast and a null placeholder bundle, so a null
				// result can mean either a missing name or the wrong type.
				asset = (T)_mainAssets[name].mainAsset;
			}
			catch
			{
				asset = null;
			}
		}
		return asset;
	}

	public void AddOneBundleText(string txt)
	{
		if (!string.IsNullOrEmpty(txt))
		{
			_oneBundleString.Add(txt);
		}
		else
		{
			Debug.LogError("<b>AddOneBundleText() -- > txt == null</b>");
		}
	}

	public void AddOneBundleBytes(byte[] b)
	{
		if (b != null && b.Length > 0)
		{
			_oneBundleBytes.Add(b);
		}
		else
		{
			Debug.LogError("<b>AddOneBundleText() -- > txt == null  || b.Length <= 0</b>");
		}
	}

	public void AddOneBundle(AssetBundle assets)
	{
		if (assets == null)
		{
			Debug.LogError("<b>Not Add NULL Asset</b>");
		}
		else if (_oneBundle != null)
		{
			Debug.LogError("<b>Add Retetitive Bundle  --- AddOneBundle()</b>");
		}
		else
		{
			_oneBundle = assets;
		}
	}

	public AssetBundle GetOneAssetBundle()
	{
		return _oneBundle;
	}

	public T GetOneBundleAsset<T>(string name) where T : Object
	{
		if (string.IsNullOrEmpty(name))
		{
			Debug.LogError("<b>GetOneBundleAsset Name Cant be Empty</b>");
			return null;
		}

		T asset = null;
		if (_oneBundle != null)
		{
			try
			{
				// Looks the asset up by name inside the shared bundle; a wrong type ends in the
				// catch and returns null.
				asset = (T)_oneBundle.Load(name);
			}
			catch
			{
				asset = null;
			}
		}
		else
		{
			Debug.LogError("<b>Name \"" + name + "\" Assets Not Initialized -- OneBundle</b>");
		}
		return asset;
	}

	public int GetMAssetLenth()
	{
		return _mainAssets.Count;
	}

	public Object[] GetOneBundleAllAsset()
	{
		Object[] objArray = null;
		if (_oneBundle != null)
		{
			try
			{
				// Returns every object in the shared bundle, or null if loading throws.
				objArray = _oneBundle.LoadAll();
			}
			catch
			{
				objArray = null;
			}
		}
		else
		{
			Debug.LogError("<b>Assets Not Initialized -- GetOneBundleAllAsset()</b>");
		}
		return objArray;
	}

	public void AddSceneBundle(string name, AssetBundle asset)
	{
		// A repeated scene name keeps the first bundle and gives no log.
		if (!_sceneBundle.ContainsKey(name))
		{
			_sceneBundle.Add(name, asset);
		}
	}

	public void LoadLevel(int index)
	{
		try
		{
			// Any exception from the engine call is caught and logged with the index.
			Application.LoadLevel(index);
		}
		catch
		{
			Debug.LogError("<b> Index not found : " + index + "</b>");
		}
	}

	public void LoadLevel(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			Debug.LogError("<b>LoadLevel Name Cant be Empty</b>");
			return;
		}

		try
		{
			Application.LoadLevel(name);
		}
		catch
		{
			Debug.LogError("<b> name not found : " + name + "</b>");
		}
	}

	public AsyncOperation LoadLevelByAsync(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			Debug.LogError("<b>LoadLevel Name Cant be Empty</b>");
			return null;
		}
		try
		{
			return Application.LoadLevelAsync(name);
		}
		catch
		{
			Debug.LogError("<b> name not found : " + name + "</b>");
			return null;
		}
	}

	public void Dispos(Action callBack = null)
	{
		foreach (var pair in _mainAssets)
		{
			if (pair.Value != null)
				pair.Value.Unload(true);
		}
		// Null placeholders are skipped when unloading, but their names go away with the
		// dictionary swap.
		_mainAssets = new Dictionary<string, AssetBundle>();

		if (_oneBundle != null)
		{
			_oneBundle.Unload(true);
			_oneBundle = null;
		}

		if (_sceneBundle.Count != 0)
		{
			foreach (var pair in _sceneBundle)
			{
				if (pair.Value != null)
					pair.Value.Unload(true);
			}
			_sceneBundle.Clear();
		}

		// The callback runs only after all three groups have been unloaded.
		if (callBack != null)
			callBack();
	}

	public void DisposMainAssets(string name, Action callBack = null)
	{
		if (_mainAssets.ContainsKey(name))
		{
			if (callBack != null)
			{
				// Here the callback runs before the bundle is unloaded, and it is not called at
				// all when the name is missing.
				callBack();
			}
			if (_mainAssets[name] != null)
				_mainAssets[name].Unload(true);
			_mainAssets.Remove(name);
		}
		else
		{
			Debug.Log("<b>Dictionary not contain name : \"" + name + "\"</b>");
		}
	}

	public void DisposOneAssets(Action callBack = null)
	{
		if (_oneBundle != null)
		{
			if (callBack != null)
			{
				// The callback runs before the unload, and it is skipped when no shared bundle is
				// set.
				callBack();
			}
			_oneBundle.Unload(true);
			_oneBundle = null;
		}
		else
		{
			Debug.Log("<b>Bundle is Null</b>");
		}
	}

	public void DisposOneScene(Action callBack = null)
	{
		if (_sceneBundle != null)
		{
			foreach (var contain in _sceneBundle)
			{
				if (contain.Value != null)
					contain.Value.Unload(true);
			}
			_sceneBundle.Clear();
		}
		else
		{
			Debug.Log("<b>Bundle is Null</b>");
		}

		// Unlike the other single-group disposers, this callback runs in both branches, after the
		// unload.
		if (callBack != null)
		{
			callBack();
		}
	}
}
