/*
 * A scene component that holds several lighting presets (lightmap textures, fog, ambient light,
 * skybox, halo and flare) and applies one of them to the global LightmapSettings and
 * RenderSettings. Awake publishes the instance statically. Start merges every child whose name
 * contains "_static" into a static batch and subscribes Clear to SceneManager.onSceneClear.
 * SetLightMap rebuilds the LightmapData of every preset, then copies the chosen preset onto the
 * global settings.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangeLightMapModle
{
    public Texture2D[] LihtMaps;
    public bool isUserFog;
    public FogMode fogMode = FogMode.Linear;
    public Color fogColor;
    [Range(0, 1)] public float fogDensity;

    public float linearFogStart;
    public float linearFogEnd;
    public Color ambientLight;

    public Material skyBoxMaterial;
    [Range(0, 1)] public float haloStrength;
    [Range(0, 1)] public float flareStrength;
    public float flareFadeSpeed;
    /// <summary>
    /// Filled by Initial from LihtMaps, not set in the inspector.
    /// </summary>
    [HideInInspector] public LightmapData[] lightData;
}

public class ChangeLightMap : MonoBehaviour
{
    public static ChangeLightMap instance;
    public ChangeLightMapModle[] modes;

    int index = 0;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        Transform[] trans = GetComponentsInChildren<Transform>();
        for (int i = 0; i < trans.Length; i++)
        {
            // ToLower makes the match case-insensitive, so a child named "Wall_Static" is batched
            // too.
            if (trans[i].name.ToLower().Contains("_static"))
            {
                StaticBatchingUtility.Combine(trans[i].gameObject);
            }
        }

      SceneManager.onSceneClear += Clear;
    }

    void Load(int sceneid)
    {
        if (sceneid == 90101)
        {
            Camera.main.farClipPlane = 2000;
        }
        else
        {
            Camera.main.farClipPlane = 500;
        }
    }


    // Update is called once per frame
    void Update()
    {
    }

    void ChangeFog(float percentage)
    {
        // Blends linearly between far fog (start 100, end 300) at 0 and close fog (start 3.3, end
        // 14) at 1; at 0.5 the start is 51.65 and the end is 157.
        RenderSettings.fogStartDistance = (1 - percentage) * 100f + percentage * 3.3f;
        RenderSettings.fogEndDistance = (1 - percentage) * 300f + percentage * 14f;
    }

    void Clear(int sceneid, int chunkid)
    {
    }

    void Initial()
    {
        for (int i = 0; i < modes.Length; ++i)
        {
            // Builds one LightmapData per texture, with that texture as lightmapFar. This runs for
            // every preset on every switch, so the arrays are recreated each time.
            modes[i].lightData = new LightmapData[modes[i].LihtMaps.Length];

            for (int j = 0; j < modes[i].lightData.Length; j++)
            {
                modes[i].lightData[j] = new LightmapData();
                modes[i].lightData[j].lightmapFar = modes[i].LihtMaps[j];
            }
        }
    }

    /// <summary>
    /// 切换参数
    /// </summary>
    public void SetLightMap(int i)
    {
        BeginChangeLightMap(i);
    }


    void BeginChangeLightMap(int i)
    {
        Initial();
        // i must be a valid index into modes. The whole preset is applied, so fields left at their
        // defaults still overwrite the current settings.
        LightmapSettings.lightmaps = modes[i].lightData;
        RenderSettings.fog = modes[i].isUserFog;
        RenderSettings.fogColor = modes[i].fogColor;
        RenderSettings.fogMode = modes[i].fogMode;
        RenderSettings.fogDensity = modes[i].fogDensity;
        RenderSettings.fogStartDistance = modes[i].linearFogStart;
        RenderSettings.fogEndDistance = modes[i].linearFogEnd;
        RenderSettings.ambientLight = modes[i].ambientLight;
        RenderSettings.skybox = modes[i].skyBoxMaterial;
        RenderSettings.haloStrength = modes[i].haloStrength;
        RenderSettings.flareStrength = modes[i].flareStrength;
        RenderSettings.flareFadeSpeed = modes[i].flareFadeSpeed;
    }


    public void OnClickChange()
    {
        // Goes through SceneManager instead of calling SetLightMap directly.
        Singleton<SceneManager>.instance.ChangeLightMap(index);
    }
}
