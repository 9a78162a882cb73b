// Stand-in for NGUI 3.x helpers (NGUITools, NGUIText, NGUIDebug, Localization): object helpers act on the Unity
// stand-in's objects, NGUIDebug.Log writes to the log, text size is an estimate (half an em per ASCII character,
// one em otherwise, at NGUIText.finalSize), Localization reads "key = value" lines.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj) { if (obj != null) Object.DestroyImmediate(obj); }

    public static T AddMissingComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        return comp != null ? comp : go.AddComponent<T>();
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.layer = parent.layer;
        }
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }

    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        UISprite sprite = AddChild(go, null).AddComponent<UISprite>();
        sprite.name = "Sprite";
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        return sprite;
    }

    /// <summary>
    /// Adds a BoxCollider only if one is missing and leaves its size as created, whereas NGUI sizes
    /// the collider to the widget's bounds.
    /// </summary>
    public static void AddWidgetCollider(GameObject go) { AddMissingComponent<BoxCollider>(go); }
}

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }
    public static int finalSize = 16;

    public static Vector2 CalculatePrintedSize(string text, int maxWidth)
    {
        float width = 0f;
        foreach (char c in text) width += c < 128 ? finalSize * 0.5f : finalSize;
        return new Vector2(width, finalSize);
    }
}

public static class NGUIDebug
{
    public static void Log(params object[] objs) { Debug.Log(string.Join(", ", objs)); }
}

public static class Localization
{
    static readonly Dictionary<string, string> mDict = new Dictionary<string, string>();

    public static void Load(TextAsset asset)
    {
        mDict.Clear();
        foreach (string line in asset.text.Split('\n'))
        {
            int eq = line.IndexOf('=');
            if (eq > 0) mDict[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
        }
    }

    public static string Get(string key) { string v; return mDict.TryGetValue(key, out v) ? v : key; }
}
