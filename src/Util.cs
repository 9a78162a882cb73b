using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Small helpers: md5 of data and files, event arguments, and the paths of the packed resources
/// (inside the app) and of their unpacked copies (Config.LOCAL_RES_PATH).
/// </summary>
public static class Util
{
    public static string md5(byte[] data)
    {
        return UtilString.CalculateMd5Str(data, true);
    }

    public static string md5(string text)
    {
        return md5(Encoding.UTF8.GetBytes(text));
    }

    public static string md5file(string file)
    {
        return File.Exists(file) ? md5(File.ReadAllBytes(file)) : string.Empty;
    }

    /// <summary>Argument index of an event's object[] as T (default when missing).</summary>
    public static T GetArgs<T>(object[] args, int index)
    {
        if (args == null || index >= args.Length || args[index] == null) return default(T);
        return (T)args[index];
    }

    public static string GetInnerAssetPath()
    {
        return Application.streamingAssetsPath + "/";
    }

    public static string GetExternalAssetPath()
    {
        return Config.LOCAL_RES_PATH;
    }

    public static string GetInnerTextPath()
    {
        return Application.streamingAssetsPath + "/";
    }

    public static string GetExternalTextPath()
    {
        return Config.LOCAL_RES_PATH;
    }

    /// <summary>URL of the comma-separated list of packed text files.</summary>
    public static string GetTextInfoPath()
    {
        return "file://" + Application.streamingAssetsPath + "/textinfo.txt";
    }

    /// <summary>File names of the asset bundles packed with the app.</summary>
    public static string[] GetBundleNames()
    {
        string dir = GetInnerAssetPath();
        if (!Directory.Exists(dir)) return new string[0];
        return Array.ConvertAll(Directory.GetFiles(dir), f => Path.GetFileName(f));
    }
}

public static class UtilString
{
    /// <summary>Hex md5 of the bytes, lower case unless upper.</summary>
    public static string CalculateMd5Str(byte[] data, bool lower)
    {
        byte[] hash = MD5.HashData(data);
        StringBuilder sb = new StringBuilder();
        foreach (byte b in hash) sb.Append(b.ToString(lower ? "x2" : "X2"));
        return sb.ToString();
    }
}
