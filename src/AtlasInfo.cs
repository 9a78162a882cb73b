using UnityEngine;

/// <summary>An atlas loaded on demand, with the bundle it came from.</summary>
public class AtlasInfo
{
    public AssetBundle ab;
    public UIAtlas atlas;
}
