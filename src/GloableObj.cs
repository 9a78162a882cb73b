/*
 * Holds the game's asset loader and offers loading and instantiation on top of it, plus a static
 * Helper class for asset naming and small math helpers. InitialResouce must run first: it creates
 * assetBundle with GetAssetLoadProgress as its progress callback, points it at the common resource
 * path and starts the common load as a coroutine, after which Percentage and the Load methods can
 * use it. Helper maps AssetType and AssetExtension values to folder names and extensions, choosing
 * Cut folders when high assets are off or memory is short.
 */
using UnityEngine;
using System;

/// <summary>
/// Globle obj.
/// </summary>
 
public class GloableObj : Singleton<GloableObj>, IManagerBase
{
    public AssetsLoader assetBundle;
    public string currentResouceRoot;

    private float percentage;
    private float initialState;
    private int myCount = 0;

    public float Percentage
    {
        // Scales the last reported progress by the number of loader names: a report of 3 with 6
        // names gives 0.5; before InitialResouce assetBundle is null and the result is 0.
        get { return assetBundle != null ? percentage / (assetBundle.nameArr.Length ) : 0; }
    }

    public string CurrentResouceRoot
    {
        get { return this.currentResouceRoot; }
        set {
          this.currentResouceRoot = value; }
    }

    public void reset()
    {
   
    }

    //test function 测试使用,加载道具
    public GameObject LoadCommonGameObject(string name)
    {

        // Needs assetBundle, so InitialResouce must have run; prefab and commonPrefab are looked
        // up by name.
        GameObject obj = GameObject.Instantiate(assetBundle.prefab[name]) as GameObject;
        return obj;
    }

    public GameObject LoadGloableGameObject(string name)
    {
      GameObject obj = GameObject.Instantiate(assetBundle.commonPrefab[name]) as GameObject;
      return obj;

    }

    public void LoadResouceByRoot(string name)
    {
        // The path is set before Load is called, so the load uses the new root.
        assetBundle.ResourcesPath = name;
        assetBundle.Load();
    }

    /// <summary>
    /// Progress callback handed to AssetsLoader; it keeps the latest value for Percentage, and a
    /// report tagged identy 1 is also kept in initialState.
    /// </summary>
    private void GetAssetLoadProgress(float theProgress, int identy)
    {
        percentage = theProgress;
        if (identy == 1)
        {
            initialState = theProgress;
        }
        else
        {
          
        }
    }

    // Use this for initialization
    void Awake()
    {
        // Setting the singleton instance in Awake makes it available before Start runs.
        _instance = this;
    }

    void Start()
    {

    }

    private string GetAssetBunldPath()
    {
        string resPath = string.Empty;
        // Fixed to /android/Hight/ whatever the platform; InitialResouce appends Commond/.
        resPath = "/android/Hight/";
        return resPath;
    }

    /// <summary>
    /// 加载assetbundle模块
    /// </summary>
    public void InitialResouce()
    {
        // Records the resource-load action through the HTTP logger before the loader is built.
        Global.instance.HttpLog.ActLog((short)CLIENT_ACT_LOG.LOG_CLIENT_RES_LOAD);

        AssetsLoader.AssetloadProgress delFunc = new AssetsLoader.AssetloadProgress(GetAssetLoadProgress);
        assetBundle = new AssetsLoader(delFunc);
        string resPath = GetAssetBunldPath();
        resPath += "Commond/";
        this.assetBundle.SetCommonResourcesPath(resPath);

        // CommonLoad runs as a coroutine on this MonoBehaviour, so it stops if this object is
        // deactivated or destroyed.
        StartCoroutine(this.assetBundle.CommonLoad());
       
    }

	// Update is called once per frame
	void Update () {
       
	}
}


/// <summary>
/// 帮助对象
/// </summary>
public static class Helper
{
    private static readonly string effectStr;
    private static readonly string effectCutStr;
    private static readonly string shardStr;
    private static readonly string monsterStr;
    private static readonly string playerStr;
    private static readonly string sceneStr;
    private static readonly string audioStr;
    private static readonly string atlasStr;
    private static readonly string atlasCutStr;
    private static readonly string mainSceneUIStr;
    private static readonly string mainSceneCutUIStr;
    private static readonly string fightUiStr;
    private static readonly string fightCutUiStr;
    private static readonly string texturesStr;
    private static readonly string commonUIStr;
    private static readonly string commonCutUIStr;
    private static readonly string newcomerUIStr;
    private static readonly string newcomerCutUIStr;
    private static readonly string dataTableStr;
    private static readonly string prefabStr;
    private static readonly string txtStr;
    private static readonly string fbxStr;
    private static readonly string controllerStr;
    private static readonly string unityStr;
    private static readonly string mp3Str;
    private static readonly string wavStr;
    private static readonly string matStr;
    private static readonly string pngStr;
    private static readonly string oggStr;
    private static readonly string animStr;


    /// <summary>
    /// Fills every readonly string once, before Helper is first used; prefabStr through animStr
    /// match the lower-case AssetExtension names.
    /// </summary>
    static Helper()
    {

        prefabStr = "prefab";
        txtStr = "txt";
        fbxStr = "fbx";
        controllerStr = "controller";
        unityStr = "unity";
        mp3Str = "mp3";
        wavStr = "wav";
        matStr = "mat";
        pngStr = "png";
        oggStr = "ogg";
        animStr = "anim";
        effectStr = "Effect";

        effectCutStr = "EffectCut";
        shardStr = "Shard";
        monsterStr = "Monster";
        playerStr = "Player";
        sceneStr = "Scene";
        audioStr = "Audio";
        atlasStr = "Atlas";
        atlasCutStr = "AtlasCut";
        mainSceneUIStr = "MainSceneUI";
        mainSceneCutUIStr = "MainSceneUICut";
        fightUiStr = "FightUi";
        fightCutUiStr = "FightUiCut";
        texturesStr = "Textures";
        commonUIStr = "CommonUI";
        commonCutUIStr = "CommonUICut";
        newcomerUIStr = "NewcomerUI";
        newcomerCutUIStr = "NewcomerUICut";
        dataTableStr = "DataTabel";

    }

    /// <summary>
    /// 获取AssetType的字符串表示形式
    /// </summary>
    /// <param name="assetType">资源类型.</param>
    public static string GetAssetTypeString(AssetType assetType)
    {
        // Effect, Atlas, MainSceneUI, FightUi and CommonUI return their full folder only when
        // Config.useHightAsset is set and _SystemInfo.CheckMemory is true, otherwise their Cut
        // folder. Cut members such as AssetType.EffectCut have no case and reach the exception.
        switch (assetType)
        {
            case AssetType.Effect:
                if (!Config.useHightAsset)
                    return effectCutStr;
                return _SystemInfo.CheckMemory ? effectStr : effectCutStr;
            case AssetType.Shard:
                return shardStr;
            case AssetType.Monster:
                return monsterStr;
            case AssetType.Player:
                return playerStr;
            case AssetType.Scene:
                return sceneStr;
            case AssetType.Audio:
                return audioStr;
            case AssetType.Atlas:
                if (!Config.useHightAsset)
                     return atlasCutStr;
                return _SystemInfo.CheckMemory ? atlasStr : atlasCutStr;
            case AssetType.MainSceneUI:
                if (!Config.useHightAsset)
                    return mainSceneCutUIStr;
                return _SystemInfo.CheckMemory ? mainSceneUIStr: mainSceneCutUIStr;
            case AssetType.FightUi:
                if (!Config.useHightAsset)
                    return fightCutUiStr;
                return _SystemInfo.CheckMemory ? fightUiStr: fightCutUiStr;
            case AssetType.Textures:
                return texturesStr;
            case AssetType.CommonUI:
                if (!Config.useHightAsset)
                    return commonCutUIStr;
                return _SystemInfo.CheckMemory ? commonUIStr: commonCutUIStr;
            case AssetType.NewcomerUI:
                return newcomerUIStr;
            case AssetType.DataTabel:
                return dataTableStr;
            default:
                throw new Exception("无效的AssetType.");
        }
    }

    /// <summary>
    /// Returns the extension without a dot, as in prefab or anim; any member not listed throws.
    /// </summary>
    public static string GetAssetExtensionString(AssetExtension extension)
    {
        switch (extension)
        {
            case AssetExtension.prefab:
                return prefabStr;
            case AssetExtension.txt:
                return txtStr;
            case AssetExtension.fbx:
                return fbxStr;
            case AssetExtension.controller:
                return controllerStr;
            case AssetExtension.unity:
                return unityStr;
            case AssetExtension.mp3:
                return mp3Str;
            case AssetExtension.wav:
                return wavStr;
            case AssetExtension.mat:
                return matStr;
            case AssetExtension.png:
                return pngStr;
            case AssetExtension.ogg:
                return oggStr;
            case AssetExtension.anim:
                return animStr;
            default:
                throw new Exception("无效的AssetExtension.");
        }
    }

    public static void safeRelease(ref GameObject obj)
    {

        // GameObject.Destroy takes effect at the end of the frame, but the caller's variable is
        // cleared at once through ref.
        if (obj != null)
        {
             GameObject.Destroy(obj);
            obj = null;
        }
    }

    /// <summary>
    /// Signs the unsigned angle by the y of the cross product of the vectors laid in the XZ plane:
    /// from (1,0) to (0,1) the angle is 90 and the cross product is (0,-1,0), so the result is -90.
    /// </summary>
    public static float getSignedAngle(Vector2 vfrom, Vector2 vTo)
    {
        float angle = Vector2.Angle(vfrom, vTo);
        Vector3 cross = Vector3.Cross(new Vector3(vfrom.x, 0, vfrom.y), new Vector3(vTo.x, 0, vTo.y));
        angle = cross.y > 0 ? angle : -angle;

        return angle;
    }

    public static int getRandomInclusive(int nLowBound, int nHighBound)
    {
        // Random.Range with ints excludes its upper bound, hence the plus one: (1, 6) calls
        // Range(1, 7) and returns 1 to 6.
        int rand = UnityEngine.Random.Range(nLowBound, nHighBound + 1);
        return rand;
    }
    public static Color getColor(int r, int g, int b)
    {
        // Converts 0 to 255 channels to Unity's 0 to 1 floats, so 255 gives 1 and 51 gives 0.2;
        // alpha stays 1.
        float R = (float)r / 255.0f;
        float G = (float)g / 255.0f;
        float B = (float)b / 255.0f;
        return new Color(R, G, B);
    }

    public static Vector2 pos3DTo2D(Vector3 v3D)
    {
        // Drops height and maps world z to 2D y; pos2DTo3D reverses it, so (1,5,3) becomes (1,3)
        // and, with height 5, (1,5,3) again.
        return new Vector2(v3D.x, v3D.z);
    }
    public static Vector3 pos2DTo3D(Vector2 v2D, float fHeight)
    {
        return new Vector3(v2D.x, fHeight, v2D.y);
    }

}
