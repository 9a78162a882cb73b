/*
 * Static settings for building and loading asset bundles: export and output folders, known file
 * extensions, asset directory names and which extensions belong to each directory, plus platform
 * names and null-checked logging. GetAssetType depends on the order of GetAssetDir and of type,
 * since it maps by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobalAssetBundlePath
{
    public static string mainAssetPath = Application.dataPath + "/AssetBundleExport";
    public static string mainAssetBundlePath = Application.dataPath + "/StreamingAssetsSrc";
    public static string mainAssetBundleEnctryptionName = "Assets";
    /// <summary>
    /// Order matters: index 0 is prefab, 1 txt, 4 unity, 5 mp3, 6 wav, 7 mat, 8 png, 9 ogg and 10
    /// anim, as used by GetAssetType.
    /// </summary>
    public static string[] type = new string[]{AssetExtension.prefab.ToString(),AssetExtension.txt.ToString(),AssetExtension.fbx.ToString(),
        AssetExtension.controller.ToString(),AssetExtension.unity.ToString(),AssetExtension.mp3.ToString(),AssetExtension.wav.ToString()
        ,AssetExtension.mat.ToString(),AssetExtension.png.ToString(),AssetExtension.ogg.ToString(),AssetExtension.anim.ToString()};

    private static string[] _platform = new string[]{"Android","iPhone","StandaloneWindows"};

    public static string resourceLoadPath = Config.LOCAL_RES_PATH + "StreamingAssets/";

    public static string[] GetAssetDir()
    {
        string[] strs = new string[]{AssetType.Effect.ToString(),AssetType.Shard.ToString()
            ,AssetType.Monster.ToString(),AssetType.Player.ToString(),AssetType.Scene.ToString()
            ,AssetType.Audio.ToString(),AssetType.Atlas.ToString(),AssetType.MainSceneUI.ToString()
            ,AssetType.FightUi.ToString(),AssetType.Textures.ToString(),AssetType.CommonUI.ToString()
            ,AssetType.NewcomerUI.ToString(),AssetType.DataTabel.ToString(),AssetType.EffectCut.ToString()
            ,AssetType.MainSceneUICut.ToString(),AssetType.FightUiCut.ToString(),AssetType.CommonUICut.ToString()
            ,AssetType.AtlasCut.ToString()};
        return strs;
    }

    public static Dictionary<string, string[]> GetAssetType()
    {
       
        string[] dirs = GetAssetDir();
        // Each directory lists the extensions it may hold, e.g. dirs[5] Audio gets mp3, wav and
        // ogg, dirs[3] Player gets prefab, mat and anim, and dirs[9] Textures gets png; the
        // initializer throws if a directory name repeats.
        Dictionary<string, string[]> dict = new Dictionary<string, string[]>
        {
            {dirs[0],new string[]{type[0]}},
            {dirs[1],new string[]{type[1]}},
            {dirs[2],new string[]{type[0],type[10]}},
            {dirs[3],new string[]{type[0],type[7],type[10]}},
            {dirs[4],new string[]{type[4],type[0]}},
            {dirs[5],new string[]{type[5],type[6],type[9]}},
            {dirs[6],new string[]{type[0]}},
            {dirs[7],new string[]{type[0]}},
            {dirs[8],new string[]{type[0]}},
            {dirs[9],new string[]{type[8]}},
            {dirs[10],new string[]{type[0]}},
            {dirs[11],new string[]{type[0]}},
            {dirs[12],new string[]{type[1]}},
            {dirs[13],new string[]{type[0]}},
            {dirs[14],new string[]{type[0]}},
            {dirs[15],new string[]{type[0]}},
            {dirs[16],new string[]{type[0]}},
            {dirs[17],new string[]{type[0]}}
        };
        return dict;

    }

    public static string[] GetPlatforms()
    {
        // Returns the shared array itself, so changing an entry also changes what GetPlatform
        // returns.
        return _platform;
    }

    public static string GetPlatform(RuntimePlatform platform)
    {
        // Only Android and iPhone are mapped; every other platform, Windows included, gets
        // Android.
        switch (platform)
        {
            case RuntimePlatform.Android: return _platform[0];
            case RuntimePlatform.IPhonePlayer: return _platform[1];
            default:
                return _platform[0];
        }
    }

    public static void LogError(object message)
    {
        if (message != null)
            Debug.LogError(message);
    }

    public static void Log(object message)
    {
        // Null messages are ignored; others go to both the NGUI debug output and the Unity
        // console.
        if (message != null)
        {
            NGUIDebug.Log(message);
			Debug.Log(message);
        }
    }
}
