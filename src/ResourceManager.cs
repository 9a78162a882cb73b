/*
 * Caches AssetBundles read from a local resource folder in a two-level dictionary keyed by asset
 * type and then extension, with one ResIndex per slot. Public entry points build a file path of
 * the form path/type/extension/name.u3d. They then either load synchronously on the main thread or
 * start coroutines. The coroutines register a placeholder entry first and fill it when the bundle
 * finishes, so a second request for the same slot waits instead of loading again. Three kinds of
 * entry exist: per-name main assets, single all-in-one bundles, and scenes built from several
 * bundles. When Config.isEncryption is set, file bytes are decoded before a bundle is created, and
 * the Destory and Dispos methods unload entries and drop them from the cache.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;

/// <summary>
/// Resource manager.
/// 资源管理
/// </summary>
public class ResourceManager : Singleton<ResourceManager>, IManagerBase
{
	//缓存当前的资源列表
	//关键字类型myAssetType-->包含用户所有的资源列表ResList
	public Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> reslist = new Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>>();
	//资产加载完成
	public event Action OnAssetLoadOver;
	//资产清空完成
	public event Action OnAssetClearOver;
	/// <summary>
	/// Every bundle path is assembled from these constants. For example, type string T, extension
	/// string E and name "chair" give path + "/T/E/chair.u3d".
	/// </summary>
	const string slash = "/";
	//初始化容器大小
	const int maxStringCapacity = 100;
	//AssetBundle的拓展名
	const string fileFormat = ".u3d";
	//空字符串
	const string emptyStr = "";
	//本地文件路径前缀
	const string fileSlashSlashSlash = "file:///";

	//Lua基础脚本的容器(用Framework的基础脚本来执行lua)
	private ResIndex _luaScript = null;
	private Dictionary<AssetType, Dictionary<AssetExtension, string[]>> InitializeReslist = new Dictionary<AssetType, Dictionary<AssetExtension, string[]>>();

	/// <summary>
	/// Assigns the singleton instance when Unity wakes the component. DontDestroyOnLoad keeps the
	/// cache and its running coroutines alive across scene loads.
	/// </summary>
	void Awake()
	{
		_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void reset()
	{
	}
	#region 请求资产
	/// <summary>
	/// 路径
	/// </summary>
	public static string path
	{
		get
		{
			// Recomputed on each access and always uses the Android platform segment, whatever
			// platform is running.
			return GlobalAssetBundlePath.resourceLoadPath + GlobalAssetBundlePath.GetPlatform(RuntimePlatform.Android);
		}
	}
	/// <summary>
	/// 获取所给路径的资源byte[]
	/// </summary>
	/// <param name="fileName"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <returns></returns>
	public byte[] GetFileByte(string fileName, AssetType atype, AssetExtension aexten)
	{
		// Builds path/T/E/fileName.u3d, where T and E come from Helper for the given type and
		// extension.
		StringBuilder sbuider = new StringBuilder(path, maxStringCapacity);
		sbuider.Append(slash);
		sbuider.Append(Helper.GetAssetTypeString(atype));
		sbuider.Append(slash);
		sbuider.Append(Helper.GetAssetExtensionString(aexten));
		sbuider.Append(slash);
		sbuider.Append(fileName);
		sbuider.Append(fileFormat);
		string assetPath = sbuider.ToString();
		FileInfo finfo = new FileInfo(assetPath);
		if (!finfo.Exists)
		{
			// A missing file yields an empty array rather than null, so callers can test Length
			// without a null check.
			return (new byte[0]);
		}
		byte[] data = File.ReadAllBytes(finfo.FullName);
		// When Config.isEncryption is set, the raw bytes are passed through EncryptionCode.deCode
		// with the same fixed argument that every loader here uses.
		if (Config.isEncryption)
		{
			data = EncryptionCode.deCode(data, 47);
		}
		return data;
	}

	#region 上层调用-异步调用-不返回结果
	public void AddAsset(string name, AssetType atype, AssetExtension aexten)
	{
		// Fire-and-forget load. The bundle lands in reslist and no one is notified.
		AsynchronousLoadMainAsset(name, atype, aexten, reslist);
	}
	#endregion
	#region 上层调用-异步调用-带回调函数
	//异步
	public void AddAsset(string name, AssetType atype, AssetExtension aexten, Action<AssetBundle, UnityEngine.Object> callBack)
	{
		// The wrapper runs only when a load actually completes. It hands the caller both the
		// bundle and its mainAsset.
		AsynchronousLoadMainAsset(name, atype, aexten, reslist, (_bundle) =>
		{
			if (callBack != null)
			{
				callBack(_bundle, _bundle.mainAsset);
			}
		});
	}
	#endregion

	#region 上层调用-销毁资产包
	/// <summary>
	/// 销毁指定类型资产
	/// </summary>
	/// <param name="atype"></param>
	public void DestoryAsset(AssetType atype)
	{
		// Nothing happens for a type that was never cached.
		if (!reslist.ContainsKey(atype))
			return;
		foreach (KeyValuePair<AssetExtension, ResIndex> resSubList in reslist[atype])
		{
			// Each extension slot under the type is unloaded before the whole type is removed from
			// the cache.
			resSubList.Value.Dispos(null);
		}
		reslist.Remove(atype);
	}
	/// <summary>
	/// 对指定类型的资产进行清理
	/// </summary>
	public void DestoryAsset(AssetType atype, AssetExtension aexten)
	{
		if (!reslist.ContainsKey(atype))
			return;
		if (!reslist[atype].ContainsKey(aexten))
			return;
		// Unloads only the one slot and leaves other extensions of the same type cached.
		reslist[atype][aexten].Dispos(null);
		reslist[atype].Remove(aexten);
		ResourceDebug.Log("Destory ==> type : " + atype.ToString() + " == >" + aexten.ToString());
	}
	/// <summary>
	/// 销毁指定资产包
	/// </summary>
	public void DestoryAsset(string name, AssetType atype, AssetExtension aexten)
	{
		// Two cases are handled. A slot holding per-name main assets and no all-in-one bundle gets
		// only that name unloaded. A slot holding an all-in-one bundle is unloaded whole. Anything
		// else is left untouched.
		ResIndex resIndex = GetAsset(atype, aexten, reslist);
		if (resIndex != null)
		{
			//assbetbundle是dispose的可能性太低，放弃支持
			//已支持场景的assetbundle卸载
			if (resIndex.GetMAssetLenth() >= 1 && resIndex.GetOneAssetBundle() == null)
			{
				resIndex.DisposMainAssets(name, null);
				// Once the last named asset is gone, the empty slot is removed so a later request
				// rebuilds it.
				if (resIndex.GetMAssetLenth() == 0 && resIndex.GetOneAssetBundle() == null)
				{
					reslist[atype].Remove(aexten);
				}
				ResourceDebug.Log("Destory ==> " + name + " ==> type : " + atype.ToString() + " == >" + aexten.ToString());
			}
			else if (resIndex.GetOneAssetBundle() != null)
			{
				// An all-in-one bundle cannot be partly unloaded, so the name is ignored and the
				// whole slot goes.
				resIndex.Dispos(null);
				reslist[atype].Remove(aexten);
				ResourceDebug.Log("Destory ==> " + name + " ==> type : " + atype.ToString() + " == >" + aexten.ToString());
			}
		}
	}
	/// <summary>
	/// 销毁指定资产包
	/// </summary>
	public void DestoryAsset(string name, AssetType atype, AssetExtension aexten, Action callBack)
	{
		// Same unloading rules as the overload without a callback.
		ResIndex resIndex = GetAsset(atype, aexten, reslist);
		if (resIndex != null)
		{
			//assbetbundle是dispose的可能性太低，放弃支持
			//已支持场景的assetbundle卸载
			if (resIndex.GetMAssetLenth() >= 1 && resIndex.GetOneAssetBundle() == null)
			{
				resIndex.DisposMainAssets(name, null);
				if (resIndex.GetMAssetLenth()== 0 && resIndex.GetOneAssetBundle() == null)
				{
					reslist[atype].Remove(aexten);
				}
				ResourceDebug.Log("Destory ==> " + name + " ==> type : " + atype.ToString() + " == >" + aexten.ToString());
			}
			else if (resIndex.GetOneAssetBundle() != null)
			{
				resIndex.Dispos(null);
				reslist[atype].Remove(aexten);
				ResourceDebug.Log("Destory ==> " + name + " ==> type : " + atype.ToString() + " == >" + aexten.ToString());
			}
		}
		// The callback runs in every case, including when nothing was cached.
		if (callBack != null) callBack();
	}
	#endregion
	#region 场景加载
	public void Loadlevel(string area_id, Action<ResIndex> callBack)
	{
		// Loads the scene's bundles asynchronously. callBack receives the scene ResIndex once
		// every bundle has been read.
		AsynchronousLoadLcene(area_id, reslist, callBack);
	}
	/// <summary>
	/// 卸载场景
	/// </summary>
	public void DestoryScene(Action callback)
	{
		// Scenes are always stored under Scene/unity, so only one scene entry exists at a time.
		ResIndex resIndex = GetAsset(AssetType.Scene, AssetExtension.unity, reslist);
		if (resIndex != null)
		{
			// The whole Scene type is removed right after starting the unload, so a new Loadlevel
			// can register a fresh entry.
			resIndex.DisposOneScene(callback);
			if (reslist.ContainsKey(AssetType.Scene))
			{
				reslist.Remove(AssetType.Scene);
			}
		}
		else
		{
			// With no scene cached, the callback is still invoked so callers can continue.
			if (callback != null) callback();
		}
		ResourceDebug.Log("Destory ==> " + ioo.sceneManager.currentSceneId + " ==> type : " + AssetType.Scene.ToString());
	}
	#endregion
	#region 一体化资产包，获取AssetBundle（房屋，角色）
	/// <summary>
	/// 将一体化资产包添加到内存中
	/// </summary>
	public void AddOneAssetBundle(string name, AssetType atype, AssetExtension aexten)
	{
		// Loads a bundle file named after its type folder. The name given here picks an object
		// inside it, not the file.
		AsynchronousLoadOneAsset(name, atype, aexten, reslist);
	}
	public void AddOneAssetBundle(string name, AssetType atype, AssetExtension aexten, Action<AssetBundle, UnityEngine.Object> callBack)
	{
		AsynchronousLoadOneAsset(name, atype, aexten, reslist, callBack);
	}

	/// <summary>
	/// 添加一个资产包到内存中-主线程加载
	/// </summary>
	/// <param name="name"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <returns></returns>
	public AssetBundle AddAssetOnMainThread(string name, AssetType atype, AssetExtension aexten)
	{
		// Blocks until the bundle is created and returns the entry for this name.
		ResIndex res = AddMAssetOnMainthread(name, atype, aexten, reslist);
		return res.GetAssetBundle(name);
	}
	/// <summary>
	/// 添加一个一体化资产包到内存中-主线程加载
	/// </summary>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="aname"></param>
	/// <returns></returns>
	public AssetBundle AddOneAssetOnMainThread(AssetType atype, AssetExtension aexten, string aname = null)
	{
		// A null aname falls back to the bundle named after its type folder.
		ResIndex res = AddONEAssetOnMainthread(atype, aexten, reslist, aname);
		return res.GetOneAssetBundle();
	}
	#endregion
	#region  LUA基础脚本处理
	//将Lua脚本放进ResourceManger中管理
	public ResIndex GetLua()
	{
		// Returns only a script container already filled by the asynchronous GetLua. Otherwise it
		// logs and returns null.
		if (_luaScript != null)
		{
			return _luaScript;
		}
		else
		{
			GlobalAssetBundlePath.Log("<b>ResourceManager Error : GetLua() ----> _luaScript is nULL</b>");
			return null;
		}
	}
	//异步加载
	public void GetLua(Action<ResIndex> callBack)
	{
		// Triggers the load only when no container exists yet. If one is already loaded, callBack
		// is not invoked.
		AddLua(callBack);
	}
	#endregion
	#endregion
	#region 请求资产
	/// <summary>
	/// 在主线程调用加载
	/// </summary>
	/// <param name="name"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="resList"></param>
	/// <returns></returns>
	private ResIndex AddMAssetOnMainthread(string name, AssetType atype, AssetExtension aexten, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList)
	{
		// 1是路径的合法性判断
		StringBuilder sbuider = new StringBuilder(maxStringCapacity);
		//音乐资产特殊处理
		if (atype == AssetType.Audio)
		{
			// Audio bundles skip the extension folder: path/T/name.u3d.
			sbuider.Append(path);
			sbuider.Append(slash);
			sbuider.Append(Helper.GetAssetTypeString(atype));
			sbuider.Append(slash);
			sbuider.Append(name);
			sbuider.Append(fileFormat);
			// Audio is always cached under the mp3 slot, whatever extension the caller passed.
			aexten = AssetExtension.mp3;
		}
		else
		{
			sbuider.Append(path);
			sbuider.Append(slash);
			sbuider.Append(Helper.GetAssetTypeString(atype));
			sbuider.Append(slash);
			sbuider.Append(Helper.GetAssetExtensionString(aexten));
			sbuider.Append(slash);
			sbuider.Append(name);
			sbuider.Append(fileFormat);
		}
		string assetPath = sbuider.ToString();
		FileInfo f = new FileInfo(assetPath);
		//检查名字是否争取
		if (!f.Exists)
		{
			// A missing file is only logged. Execution continues into the cache step below.
			GlobalAssetBundlePath.Log("<b>ResourceManager Error : AddAsset() ----> Path : \"" + assetPath + "\" Not Found</b>");
		}
		ResIndex resindex = null;
		//2是缓存的判断
		if (resList.ContainsKey(atype))
		{
			//之前已经缓存过
			if (resList[atype].ContainsKey(aexten))
			{
				// An already loaded name is reused. Otherwise the name is registered, the bundle
				// is loaded synchronously and the entry is filled.
				if (resList[atype][aexten].GetAssetBundle(name) == null)
				{
					resList[atype][aexten].Add(name, null);
					AssetBundle ab = LoadMAsset(f.FullName);
					resList[atype][aexten].SetAssetBundle(name, ab);
				}
				resindex = resList[atype][aexten];
			}
			//没有缓存过同类型   缓存过后缀
			else
			{
				// The type exists but this extension does not, so a new ResIndex is created with
				// the loaded bundle under this name.
				AssetBundle ab = LoadMAsset(f.FullName);
				ResIndex res = new ResIndex();
				res.Add(name, ab);
				resList[atype].Add(aexten, res);
				resindex = res;
			}
		}
		else
		{
			//之前没有缓存过，需要创建
			Dictionary<AssetExtension, ResIndex> subAsset = new Dictionary<AssetExtension, ResIndex>();
			// The entry is inserted into the cache before loading, and its bundle is set
			// afterwards.
			ResIndex res = new ResIndex();
			res.Add(name, null);
			subAsset.Add(aexten, res);
			resList.Add(atype, subAsset);
			resindex = res;
			AssetBundle ab = LoadMAsset(f.FullName);
			//更新状态
			res.SetAssetBundle(name, ab);
		}
		return resindex;
	}
	/// <summary>
	/// 在主线程中调用请求资产
	/// </summary>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="resList"></param>
	/// <param name="aname"></param>
	/// <returns></returns>
	private ResIndex AddONEAssetOnMainthread(AssetType atype, AssetExtension aexten, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList, string aname = null)
	{
		// 1是路径的合法性判断
		StringBuilder sbuider = new StringBuilder(maxStringCapacity);
		sbuider.Append(path);
		sbuider.Append(slash);
		sbuider.Append(Helper.GetAssetTypeString(atype));
		sbuider.Append(slash);
		sbuider.Append(Helper.GetAssetExtensionString(aexten));
		sbuider.Append(slash);
		//for some one bundle，haven't the exec filename，which named with the fold
		//第一个目的aname==null 获取盒子名
		if (aname == null)
		{
			// With no aname the file is named after the type folder. For example, type string T
			// and extension string E give path/T/E/T.u3d.
			sbuider.Append(Helper.GetAssetTypeString(atype));
		}
		else
		{
			sbuider.Append(aname);
		}
		sbuider.Append(fileFormat);
		string assetPath = sbuider.ToString();
		FileInfo f = new FileInfo(assetPath);
		//检查名字是否正确
		if (!f.Exists)
		{
			GlobalAssetBundlePath.Log("<b>ResourceManager Error : AddAsset() ----> Path : \"" + assetPath + "\" Not Found</b>");
		}
		ResIndex resindex = null;
		//2是缓存的判断
		if (resList.ContainsKey(atype))
		{
			//之前已经缓存过
			if (resList[atype].ContainsKey(aexten))
			{
				// A slot that exists but has no all-in-one bundle is replaced by a new ResIndex,
				// and whatever it held is no longer referenced from the cache.
				if (resList[atype][aexten].GetOneAssetBundle() == null)
				{
					AssetBundle ab = LoadMAsset(f.FullName);
					resList[atype][aexten] = new ResIndex(ab, ResIndex.AseetsType.ASSET);
					resindex = resList[atype][aexten];
				}
				else
				{
					resindex = resList[atype][aexten];
				}
			}
			//没有缓存过同类型   缓存过后缀
			else
			{
				AssetBundle ab = LoadMAsset(f.FullName);
				ResIndex res = new ResIndex(ab, ResIndex.AseetsType.ASSET); //创建对应的容器
				resList[atype].Add(aexten, res);
				resindex = res;
			}
		}
		else
		{
			//之前没有缓存过，需要创建
			AssetBundle ab = LoadMAsset(f.FullName);
			//初始化容器 
			Dictionary<AssetExtension, ResIndex> subAsset = new Dictionary<AssetExtension, ResIndex>();
			ResIndex res = new ResIndex(ab, ResIndex.AseetsType.ASSET);
			//全部写入容器
			subAsset.Add(aexten, res);
			resList.Add(atype, subAsset);
			resindex = res;
		}
		return resindex;
	}
	/// <summary>
	/// 添加lua脚本
	/// </summary>
	/// <param name="callBack"></param>
	void AddLua(Action<ResIndex> callBack)
	{
		// The Lua bundle is loaded at most once, while _luaScript is still null.
		if (_luaScript == null)
		{
			// 1是路径的合法性判断
			StringBuilder sbuider = new StringBuilder(path, maxStringCapacity);
			sbuider.Append(slash);
			sbuider.Append(Helper.GetAssetTypeString(AssetType.Shard));
			sbuider.Append(slash);
			sbuider.Append(Helper.GetAssetExtensionString(AssetExtension.txt));
			sbuider.Append(slash);
			// The file name repeats the type folder name: path/S/X/S.u3d, where S and X are the
			// Helper strings for Shard and txt.
			sbuider.Append(Helper.GetAssetTypeString(AssetType.Shard));
			sbuider.Append(fileFormat);
			string assetPath = sbuider.ToString();
			FileInfo f = new FileInfo(assetPath);
			//检查名字是否争取
			if (!f.Exists)
			{
				// A missing file returns without invoking callBack.
				GlobalAssetBundlePath.Log("<b> ResourceManager Error : Lua Script Not Found . Error Path : \"" + f.FullName + "\" </b>");
				return;
			}
			// LoadMAsset here is the coroutine overload. The container is built only after the
			// bundle arrives.
			StartCoroutine(LoadMAsset(f.FullName, (AssetBundle ab) =>
			{
				LoadLua(ab, callBack);
			}));
		}
	}
	/// <summary>
	/// 加载方法lua
	/// </summary>
	/// <param name="req"></param>
	/// <param name="callBack"></param>
	void LoadLua(AssetBundle req, Action<ResIndex> callBack)
	{
		// Wraps the bundle as an all-in-one container that GetLua then returns.
		_luaScript = new ResIndex(req, ResIndex.AseetsType.ASSET);
		if (callBack != null)
		{
			callBack(_luaScript);
		}
	}
	/// <summary>
	/// 在缓存中查询指定的资源对象
	/// </summary>
	/// <param name="assetType">类型</param>
	/// <param name="extension">后缀</param>
	/// <returns></returns>
	ResIndex GetAsset(AssetType assetType, AssetExtension extension, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList)
	{
		// Returns null when either dictionary level has no key, so callers only need one null
		// check.
		if (!resList.ContainsKey(assetType))
		{
			return null;
		}
		if (!resList[assetType].ContainsKey(extension))
		{
			return null;
		}
		return resList[assetType][extension];
	}
	#region  请求A包
	/// <summary>
	/// 异步加载整个场景
	/// </summary>
	/// <param name="area_id"></param>
	/// <param name="resList"></param>
	/// <param name="callBack"></param>
	void AsynchronousLoadLcene(string area_id, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList, Action<ResIndex> callBack)
	{
		AssetType atype = AssetType.Scene;
		AssetExtension aexten = AssetExtension.unity;
		List<FileInfo> assetPath = GetAssetPathForScene(area_id, atype, aexten);
		// When the scene model file is missing, nothing is started and callBack is never invoked.
		if (assetPath == null)
			return;
		// A load starts only when no Scene/unity entry exists. A request made while a scene is
		// cached or still loading is ignored, and its callback never runs.
		if (resList.ContainsKey(atype) && !resList[atype].ContainsKey(aexten))
		{
			StartCoroutine(HaveTypeForScene(assetPath, atype, aexten, resList, callBack));
		}
		else if (!resList.ContainsKey(atype))
		{
			StartCoroutine(AssetNotExistForScene(assetPath, atype, aexten, resList, callBack));
		}
	}
	/// <summary>
	/// 获取场景assetBundle在磁盘的路径
	/// </summary>
	/// <param name="area_id"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <returns></returns>
	List<FileInfo> GetAssetPathForScene(string area_id, AssetType atype, AssetExtension aexten)
	{
		List<FileInfo> pathInfo = new List<FileInfo>();
		FileInfo organTexturepath = null;
		FileInfo organMaterialpath = null;
		FileInfo organModelpath = null;
		FileInfo sceneModelpath = null;
		FileInfo sceneTexturepath = null;
		FileInfo sceneMaterialpath = null;
		// IDs of four or more characters use the numbered scene folder. Shorter IDs use the
		// Special folder.
		if (area_id.Length >= 4)
		{
			// Takes characters 1 and 2. For example, "N5301" gives "53" and folder Scene_N53.
			string id = area_id.Substring(1, 2);
			organTexturepath = new FileInfo(path + slash + AssetType.Scene.ToString() + "/Organ/texture" + fileFormat);
			organMaterialpath = new FileInfo(path + slash + AssetType.Scene.ToString() + "/Organ/material" + fileFormat);
			organModelpath = new FileInfo(path + slash + AssetType.Scene.ToString() + "/Organ/model" + fileFormat);
			sceneModelpath = new FileInfo(path + slash + AssetType.Scene.ToString() + slash + AssetExtension.unity.ToString() + "/Scene_N" + id + slash + area_id + fileFormat);
			sceneTexturepath = new FileInfo(path + slash + AssetType.Scene.ToString() + slash + AssetExtension.unity.ToString() + "/Scene_N" + id + "/texture" + fileFormat);
			sceneMaterialpath = new FileInfo(path + slash + AssetType.Scene.ToString() + slash + AssetExtension.unity.ToString() + "/Scene_N" + id + "/material" + fileFormat);
			// The three shared Organ bundles are queued first. They use AssetType.Scene.ToString()
			// as the folder, not the Helper string.
			pathInfo.AddRange(new FileInfo[] { organTexturepath, organMaterialpath, organModelpath });
			//按资源类型名称再取一次场景包路径
			StringBuilder sbuider = new StringBuilder(maxStringCapacity);
			sbuider.Append(path);
			sbuider.Append(slash);
			sbuider.Append(Helper.GetAssetTypeString(AssetType.Scene));
			sbuider.Append(slash);
			sbuider.Append(Helper.GetAssetExtensionString(AssetExtension.unity));
			sbuider.Append("/Scene_N");
			sbuider.Append(id);
			sbuider.Append(slash);
			string sceneFolder = sbuider.ToString();
			// For "N5301", the next three lines produce Scene_N53/N5301.u3d, Scene_N53/texture.u3d
			// and Scene_N53/material.u3d.
			sceneModelpath = new FileInfo(sceneFolder + area_id + fileFormat);
			sceneTexturepath = new FileInfo(sceneFolder + "texture" + fileFormat);
			sceneMaterialpath = new FileInfo(sceneFolder + "material" + fileFormat);
			// The list now has six entries, with the scene model last.
			pathInfo.AddRange(new FileInfo[] { sceneTexturepath, sceneMaterialpath, sceneModelpath });
		}
		else
		{
			//特殊用户默认主场景路径资源为:Scenes/Unity/Specal/N53.u3d
			StringBuilder sbuider = new StringBuilder(maxStringCapacity);
			// For a short ID such as "N53", the list holds one entry: path/T/E/Special/N53.u3d.
			sbuider.Append(path);
			sbuider.Append(slash);
			sbuider.Append(Helper.GetAssetTypeString(atype));
			sbuider.Append(slash);
			sbuider.Append(Helper.GetAssetExtensionString(aexten));
			sbuider.Append(@"/Special/");
			sbuider.Append(area_id);
			sbuider.Append(fileFormat);
			sceneModelpath = new FileInfo(sbuider.ToString());
			pathInfo.Add(sceneModelpath);
		}
		// Only the scene model file is checked. Missing texture, material or Organ files are
		// skipped later when their load returns null.
		if (!sceneModelpath.Exists)
		{
			GlobalAssetBundlePath.Log("<b>ResourceManager Error : LoadScene() ----> Path : \"" + sceneModelpath.FullName + "\" Not Found</b>");
			return null;
		}
		return pathInfo;
	}
	/// <summary>
	/// 添加场景时，如果已经具有场景类型
	/// </summary>
	/// <param name="assetPath"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="resList"></param>
	/// <returns></returns>
	IEnumerator HaveTypeForScene(List<FileInfo> assetPath, AssetType atype, AssetExtension aexten, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList, Action<ResIndex> callBack)
	{
		// The entry is registered before the first yield so that an overlapping Loadlevel sees
		// Scene/unity and does not start a second load.
		ResIndex rIndex = new ResIndex(null, ResIndex.AseetsType.SCENE);
		resList[AssetType.Scene].Add(AssetExtension.unity, rIndex);
		yield return 0;
		// Bundles load one after another in list order. Each create request is polled every frame
		// until done.
		for (int i = 0; i < assetPath.Count; i++)
		{
			AssetBundleCreateRequest abr = LoadMAssetAsynchronous(assetPath[i].FullName);
			// A file that is missing or empty gives a null request and is skipped.
			if (abr == null)
				continue;
			while (!abr.isDone)
				yield return 0;
			// Each scene bundle is stored under its full file path.
			rIndex.AddSceneBundle(assetPath[i].FullName, abr.assetBundle);
		}
		// The callback runs once, after every file in the list has been tried.
		if (callBack != null)
		{
			callBack(rIndex);
		}
	}
	/// <summary>
	/// 添加场景时，如果资产类型还不存在
	/// </summary>
	/// <param name="assetPath"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="resList"></param>
	/// <param name="callBack"></param>
	/// <returns></returns>
	private IEnumerator AssetNotExistForScene(List<FileInfo> assetPath, AssetType atype, AssetExtension aexten, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList, Action<ResIndex> callBack)
	{
		Dictionary<AssetExtension, ResIndex> resDic = new Dictionary<AssetExtension, ResIndex>();
		// Same as HaveTypeForScene, except that the Scene type dictionary is also created here,
		// before the first yield.
		ResIndex rIndex = new ResIndex(null, ResIndex.AseetsType.SCENE);
		resDic.Add(AssetExtension.unity, rIndex);
		resList.Add(AssetType.Scene, resDic);
		yield return 0;
		for (int i = 0; i < assetPath.Count; i++)
		{
			AssetBundleCreateRequest abr = LoadMAssetAsynchronous(assetPath[i].FullName);
			if (abr == null)
				continue;
			while (!abr.isDone)
				yield return 0;
			rIndex.AddSceneBundle(assetPath[i].FullName, abr.assetBundle);
		}
		if (callBack != null)
		{
			callBack(rIndex);
		}
	}

	#endregion
	#region 请求一体化资产包
	/// <summary>
	/// 加载一体化bundle
	/// </summary>
	/// <param name="name"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="resList"></param>
	void AsynchronousLoadOneAsset(string name, AssetType atype, AssetExtension aexten, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList, Action<AssetBundle, UnityEngine.Object> callBack = null)
	{
		// A null result means the bundle file is missing. Only an already cached slot can still
		// serve the request.
		FileInfo assetPath = GetAssetPathForOneBundle(atype, aexten);
		// A slot that already exists, loaded or still loading, is served by waiting on it. This is
		// the only branch that runs even when the file is missing.
		if (resList.ContainsKey(atype) && resList[atype].ContainsKey(aexten))
		{
			StartCoroutine(HaveExtenForOneBundle(name, assetPath, atype, aexten, resList, callBack));
		}
		else if (assetPath != null && resList.ContainsKey(atype) && !resList[atype].ContainsKey(aexten))
		{
			StartCoroutine(HaveTypeForOneBundle(name, assetPath, atype, aexten, resList, callBack));
		}
		else if (assetPath != null && !resList.ContainsKey(atype))
		{
			StartCoroutine(AssetNotExistForOneBundle(name, assetPath, atype, aexten, resList, callBack));
		}
	}
	/// <summary>
	/// 获取一体化资产包assetBundle在磁盘的路径
	/// </summary>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <returns></returns>
	FileInfo GetAssetPathForOneBundle(AssetType atype, AssetExtension aexten)
	{
		// Produces path/T/E/T.u3d, the same naming as AddONEAssetOnMainthread with a null aname.
		StringBuilder sbuider = new StringBuilder(maxStringCapacity);
		sbuider.Append(path);
		sbuider.Append(slash);
		sbuider.Append(Helper.GetAssetTypeString(atype));
		sbuider.Append(slash);
		sbuider.Append(Helper.GetAssetExtensionString(aexten));
		sbuider.Append(slash);
		sbuider.Append(Helper.GetAssetTypeString(atype));
		sbuider.Append(fileFormat);
		string assetPath = sbuider.ToString();
		FileInfo fileInfo = new FileInfo(assetPath);
		if (!fileInfo.Exists)
		{
			GlobalAssetBundlePath.Log("<b>ResourceManager Error : AddOneBundle() ----> Path : \"" + fileInfo.FullName + "\" Not Found</b>");
			return null;
		}
		return fileInfo;
	}
	/// <summary>
	/// 记载一体化bundle的物体时，如果已经具有资产类型和扩展名
	/// </summary>
	/// <param name="name"></param>
	/// <param name="assetPath"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="resList"></param>
	/// <param name="callBack"></param>
	/// <returns></returns>
	private IEnumerator HaveExtenForOneBundle(string name, FileInfo assetPath, AssetType atype, AssetExtension aexten, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList, Action<AssetBundle, UnityEngine.Object> callBack)
	{
		// Waits at least until the end of the frame before looking at the slot.
		yield return new WaitForEndOfFrame();
		AssetBundle assetBundle = null;
		UnityEngine.Object obj = null;
		assetBundle = resList[atype][aexten].GetOneAssetBundle();
		// Polls every frame with no timeout until another coroutine fills the placeholder's
		// bundle.
		while (assetBundle == null)
		{
			yield return 0;
			// Stops silently, without calling back, if the slot was destroyed while waiting.
			if (!resList.ContainsKey(atype) || !resList[atype].ContainsKey(aexten))
				yield break;
			assetBundle = resList[atype][aexten].GetOneAssetBundle();
		}
		// Loads the named object from the shared bundle. The bundle itself stays cached.
		obj = assetBundle.Load(name, typeof(UnityEngine.Object));
		if (callBack != null)
		{
			callBack(assetBundle, obj);
		}

	}
	/// <summary>
	/// 加载一体化bundle的物体时，已经具有资产类型
	/// </summary>
	/// <param name="name"></param>
	/// <param name="assetPath"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="resList"></param>
	/// <param name="callBack"></param>
	/// <returns></returns>
	private IEnumerator HaveTypeForOneBundle(string name, FileInfo assetPath, AssetType atype, AssetExtension aexten, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList, Action<AssetBundle, UnityEngine.Object> callBack)
	{
		// The placeholder with a null bundle is added before yielding, so later requests take the
		// waiting branch instead of loading the same file again.
		ResIndex rIndex = new ResIndex(null, ResIndex.AseetsType.ASSET);
		resList[atype].Add(aexten, rIndex);
		yield return 0;
		// The load is started after one frame. The bundle is then attached to the placeholder,
		// which releases any waiting HaveExtenForOneBundle.
		StartCoroutine(LoadMAsset(assetPath.FullName, (AssetBundle ab) =>
		{
			//更新状态为完成
			resList[atype][aexten].AddOneBundle(ab);
			//异步加载时的回调函数
			if (callBack != null)
			{
				// The object is looked up by name only when someone is listening.
				UnityEngine.Object o = ab.Load(name);
				callBack(ab, o);
			}
		}));
	}
	/// <summary>
	/// 加载一体化bundle的物体时，资产还不存在
	/// </summary>
	/// <param name="name"></param>
	/// <param name="assetPath"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="resList"></param>
	/// <param name="callBack"></param>
	/// <returns></returns>
	private IEnumerator AssetNotExistForOneBundle(string name, FileInfo assetPath, AssetType atype, AssetExtension aexten, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList, Action<AssetBundle, UnityEngine.Object> callBack)
	{
		Dictionary<AssetExtension, ResIndex> resDic = new Dictionary<AssetExtension, ResIndex>();
		// Same as HaveTypeForOneBundle, but the type dictionary is also created before the first
		// yield.
		ResIndex rIndex = new ResIndex(null, ResIndex.AseetsType.ASSET);
		resDic.Add(aexten, rIndex);
		resList.Add(atype, resDic);
		//为了场景资产包一致性添加
		yield return 0;
		StartCoroutine(LoadMAsset(assetPath.FullName, (AssetBundle ab) =>
		{
			//更新状态为完成
			resList[atype][aexten].AddOneBundle(ab);
			//异步加载时的回调函数
			if (callBack != null)
			{
				UnityEngine.Object o = ab.Load(name);
				callBack(ab, o);
			}
		}));
	}
	#endregion
	#region 请求A包
	/// <summary>
	/// 获取该物件的AssetBundle
	/// </summary>
	/// <param name="name"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="callBack"></param>
	public void AsynchronousGetMainAsset(string name, AssetType atype, AssetExtension aexten, Action<AssetBundle> callBack = null)
	{
		// Public form of the asynchronous main-asset load. callBack receives only the bundle.
		AsynchronousLoadMainAsset(name, atype, aexten, reslist, callBack);
	}
	/// <summary>
	/// 异步加载主资产,存储到一个资产类型容器中
	/// </summary>
	/// <param name="name"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="resList"></param>
	void AsynchronousLoadMainAsset(string name, AssetType atype, AssetExtension aexten, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList, Action<AssetBundle> callBack = null)
	{
		// The path is resolved before the audio remap. Audio paths ignore the extension anyway,
		// and only the cache key changes.
		FileInfo assetPath = GetAssetPath(name, atype, aexten);
		//音乐特殊处理
		if (atype == AssetType.Audio)
		{
			aexten = AssetExtension.mp3;
		}
		if (assetPath == null)
		{
			return;
		}
		// A slot that already exists is handled by a coroutine that may wait on an in-progress
		// load. The other two cases create the slot right away.
		if (resList.ContainsKey(atype) && resList[atype].ContainsKey(aexten))//已经拥有资产类型
		{
			StartCoroutine(HaveExten(assetPath, atype, aexten, resList, callBack));
		}
		else if (resList.ContainsKey(atype) && !resList[atype].ContainsKey(aexten))
		{
			// The type exists but the extension does not: a new slot is created synchronously
			// before its load coroutine starts.
			HaveType(assetPath, atype, aexten, resList, callBack);
		}
		else if (!resList.ContainsKey(atype))
		{
			AssetNotExist(assetPath, atype, aexten, resList, callBack);
		}
	}
	/// <summary>
	/// 获取请求某资产包assetBundle存储路径
	/// </summary>
	/// <param name="name"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <returns></returns>
	FileInfo GetAssetPath(string name, AssetType atype, AssetExtension aexten)
	{
		string assetPath = string.Empty;
		// An empty or null name is rejected before any path is built.
		if (string.IsNullOrEmpty(name))
		{
			GlobalAssetBundlePath.Log("<b>ResourceManager Error : AddAsset() ----> AssetName is Null</b>");
			return null;
		}
		//音乐资产特殊处理
		if (atype == AssetType.Audio)
		{
			StringBuilder sbuider = new StringBuilder(maxStringCapacity);
			sbuider.Append(path);
			sbuider.Append(slash);
			sbuider.Append(Helper.GetAssetTypeString(atype));
			sbuider.Append(slash);
			sbuider.Append(name);
			sbuider.Append(fileFormat);
			assetPath = sbuider.ToString();
		}
		else
		{
			StringBuilder sbuider = new StringBuilder(maxStringCapacity);
			sbuider.Append(path);
			sbuider.Append(slash);
			sbuider.Append(Helper.GetAssetTypeString(atype));
			sbuider.Append(slash);
			sbuider.Append(Helper.GetAssetExtensionString(aexten));
			sbuider.Append(slash);
			sbuider.Append(name);
			sbuider.Append(fileFormat);
			assetPath = sbuider.ToString();
		}
		//检查请求类型是否正确
		FileInfo fileInfo = new FileInfo(assetPath);
		if (!fileInfo.Exists)
		{
			GlobalAssetBundlePath.Log("<b>ResourceManager Error : AddAsset() ----> Path : \"" + assetPath + "\" Not Found</b>");
			return null;
		}
		return fileInfo;
	}
	/// <summary>
	/// 当资产类型已经存在
	/// </summary>
	/// <param name="assetPath"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="resList"></param>
	IEnumerator HaveExten(FileInfo assetPath, AssetType atype, AssetExtension aexten, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList, Action<AssetBundle> callBack)
	{
		//用协程方式等待加载
		string assName = assetPath.Name.Replace(fileFormat, string.Empty);
		AssetBundle _ab = resList[atype][aexten].GetAssetBundle(assName);
		// There are three cases: already loaded (callback now), registered but still loading
		// (wait), or unknown name in a known slot (register and load).
		if (_ab != null)
		{
			if (callBack != null)
			{
				callBack(_ab);
			}
		}
		else if (_ab == null && resList[atype][aexten].ContainsKey(assName))
		{
			// Waits up to 5 seconds of accumulated frame time. At 60 fps that is about 300 frames.
			float wait = 5f;
			while (_ab == null && wait > 0)
			{
				_ab = resList[atype][aexten].GetAssetBundle(assName);
				wait -= Time.deltaTime;
				yield return 0;
			}
			if (_ab != null)
			{
				if (callBack != null)
				{
					callBack(_ab);
				}
			}
			else
			{
				// On timeout the stale placeholder is removed so a later request can retry. The
				// callback is not invoked.
				resList[atype][aexten].DisposMainAssets(assName, null);
				Debug.LogError("\"" + assetPath + "\" 无法加载！可能资源包有问题");
			}
		}
		else
		{
			// The null placeholder marks this name as loading, so overlapping requests take the
			// waiting branch above.
			resList[atype][aexten].Add(assName, null);
			StartCoroutine(LoadMAsset(assetPath.FullName, (AssetBundle ab) =>
			{
				//更新状态为完成
				resList[atype][aexten].SetAssetBundle(assName, ab);
				//异步加载时的回调函数
				if (callBack != null)
				{
					callBack(ab);
				}
			}));
		}
	}
	/// <summary>
	/// 当资产已经存在
	/// </summary>
	/// <param name="assetPath"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="resList"></param>
	void HaveType(FileInfo assetPath, AssetType atype, AssetExtension aexten, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList, Action<AssetBundle> callBack)
	{
		// The new slot holds a null placeholder for this name until the coroutine sets the bundle.
		string assName = assetPath.Name.Replace(fileFormat, string.Empty);
		ResIndex res = new ResIndex();
		res.Add(assName, null);
		resList[atype].Add(aexten, res);
		StartCoroutine(LoadMAsset(assetPath.FullName, (AssetBundle ab) =>
		{
			//更新状态为完成
			resList[atype][aexten].SetAssetBundle(assName, ab);
			//异步加载时的回调函数
			if (callBack != null)
			{
				callBack(ab);
			}
		}));
	}
	/// <summary>
	/// 当资产还不存在
	/// </summary>
	/// <param name="assetPath"></param>
	/// <param name="atype"></param>
	/// <param name="aexten"></param>
	/// <param name="resList"></param>
	void AssetNotExist(FileInfo assetPath, AssetType atype, AssetExtension aexten, Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList, Action<AssetBundle> callBack)
	{
		// Creates the type dictionary and the slot synchronously, so a request made before the
		// load finishes takes the HaveExten path.
		string assName = assetPath.Name.Replace(fileFormat, string.Empty);
		Dictionary<AssetExtension, ResIndex> resDic = new Dictionary<AssetExtension, ResIndex>();
		ResIndex res = new ResIndex();
		res.Add(assName, null);
		resDic.Add(aexten, res);
		resList.Add(atype, resDic);
		StartCoroutine(LoadMAsset(assetPath.FullName, (AssetBundle ab) =>
		{
			//更新状态为完成
			resList[atype][aexten].SetAssetBundle(assName, ab);
			//异步加载时的回调函数
			if (callBack != null)
			{
				callBack(ab);
			}
		}));
	}
	#endregion
	#endregion
	/// <summary>
	/// 卸载所资产包
	/// </summary>
	public void Dispos()
	{
		// Unloads every cached entry and resets the cache. The Lua container is not touched.
		DisposAsset(reslist);
	}
	/// <summary>
	/// 卸载资产
	/// </summary>
	/// <param name="resList"></param>
	void DisposAsset(Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>> resList)
	{
		// Disposes every ResIndex of the given dictionary and empties each inner dictionary.
		foreach (var resSubList in resList)
		{
			foreach (var resIndex in resSubList.Value)
			{
				resIndex.Value.Dispos(null);
			}
			resSubList.Value.Clear();
		}
		reslist.Clear();
		// A fresh dictionary replaces the cache, so references to the old reslist object no longer
		// see new loads.
		reslist = new Dictionary<AssetType, Dictionary<AssetExtension, ResIndex>>();
		if (OnAssetLoadOver != null)
		{
			// Drops every subscriber to the load-complete event.
			OnAssetLoadOver = null;
		}
		if (OnAssetClearOver != null)
		{
			// Clear subscribers are notified once and then removed, so each registration fires at
			// most once.
			OnAssetClearOver();
		}
		OnAssetClearOver = null;
		// Forces a collection after the bundles are released.
		GC.Collect();
	}
	#region 框架层调用(加载AB包读写)
	//框架内部调用
	IEnumerator LoadMAsset(string path, Action<AssetBundle> callBack)
	{
		if (!Config.isEncryption)
		{
			FileInfo finfo = new FileInfo(path);
			if (finfo.Exists)
			{
				using (FileStream fs = finfo.OpenRead())
				{
					byte[] fileByte = new byte[fs.Length];
					fs.Read(fileByte, 0, fileByte.Length);
					if (Config.isEncryption)
					{
						fileByte = EncryptionCode.deCode(fileByte, 47);
					}
					// An empty file never reaches the callback, and neither does a missing file.
					if (fs.Length > 0)
					{
						WWW www = new WWW(fileSlashSlashSlash + path, fileByte);
						// Polls once per frame until the request finishes.
						while (!www.isDone)
						{
							yield return 0;
						}
						callBack(www.assetBundle);
					}
				}
			}
		}
		else
		{
			// Delegates reading, decoding and bundle creation to LoadMAssetAsynchronous, then
			// polls the request every frame.
			AssetBundleCreateRequest req = LoadMAssetAsynchronous(path);
			while (!req.isDone)
			{
				yield return 0;
			}
			callBack(req.assetBundle);
		}
	}
	/// <summary>
	/// 异步加载
	/// </summary>
	/// <param name="path"></param>
	/// <returns></returns>
	AssetBundleCreateRequest LoadMAssetAsynchronous(string path)
	{
		FileInfo finfo = new FileInfo(path);
		if (finfo.Exists)
		{
			using (FileStream fs = finfo.OpenRead())
			{
				// The whole file is read into one array sized to the stream length.
				byte[] fileByte = new byte[fs.Length];
				//读取
				fs.Read(fileByte, 0, fileByte.Length);
				if (Config.isEncryption)
				{
					fileByte = EncryptionCode.deCode(fileByte, 47);
				}
				if (fs.Length > 0)
				{
					// Returns the pending request and leaves polling to the caller. A missing or
					// empty file falls through to the log and returns null.
					AssetBundleCreateRequest www = AssetBundle.CreateFromMemory(fileByte);
					return www;
				}
			}
		}
		GlobalAssetBundlePath.Log("<b> ResourceManager Error : \tWWW LoadMAsset(string path) ----> path: \"" + path + "\" is Null </b>");
		return null;

	}
	/// <summary>
	/// 读取assetbundle
	/// </summary>
	/// <param name="path">路径</param>
	/// <returns></returns>
	AssetBundle LoadMAsset(string path)
	{
		FileInfo finfo = new FileInfo(path);
		if (finfo.Exists)
		{
			using (FileStream fs = finfo.OpenRead())
			{
				byte[] fileByte = new byte[fs.Length];
				//读取
				fs.Read(fileByte, 0, fileByte.Length);
				if (Config.isEncryption)
				{
					fileByte = EncryptionCode.deCode(fileByte, 47);
				}
				if (fs.Length > 0)
				{
					// Synchronous creation from the byte array: the bundle is usable as soon as
					// this returns. A missing or empty file yields null after the log.
					AssetBundle www = AssetBundle.CreateFromMemoryImmediate(fileByte);
					return www;
				}
			}
		}
		GlobalAssetBundlePath.Log("<b> ResourceManager Error : WWW LoadMAsset(string path) ----> path: \"" + path + "\" is Null </b>");
		return null;
	}
	#endregion
}
