/*
 * Draws a draggable IMGUI window listing the runtime memory size of each asset bundle held by the
 * ResourceManager singleton, with a running total at the bottom. Awake stores the component in the
 * static ins field, and Start keeps its object alive across scene loads. Each OnGUI the toggle in
 * the window sets the height to 420 when expanded or 24 when collapsed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ResourceDebug : MonoBehaviour
{
    ResourceManager manager;
    public static ResourceDebug ins;
    /// <summary>
    /// Its height is overwritten every OnGUI from show, and its position is kept from GUI.Window's
    /// return value.
    /// </summary>
    private Rect windowRect = new Rect(20, 20, 420, 350);

    public class DebugModel
    {
        public string type = string.Empty;
        public string path = string.Empty;
    }

    private static List<string> messages = new List<string>();

    void Awake()
    {
        ins = this;
    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public static void Log(string message)
    {
    }



    private Vector2 scroll = new Vector2(400, 320);
    void OnGUI()
    {
        if (show)
        {
            windowRect.height = 420;
        }
        else
        {
            windowRect.height = 24;
        }
        // Assigning the returned rect back keeps the position the user dragged the window to.
        windowRect = GUI.Window(0, windowRect, DoMyWindow, " Window Debug");
    }
    bool show = true;
    void DoMyWindow(int windowID)
    {
        Show();
    }
    void Show()
    {
        // The toggle sits at x 400 inside the 420-wide window, near its right edge.
        show = GUI.Toggle(new Rect(400, 0, 25, 15), show, string.Empty);
        scroll = GUILayout.BeginScrollView(scroll);
        float allSize = 0;
        // reslist maps each type key to entries whose values hold a single bundle, a scene-bundle
        // dictionary and a main-asset dictionary.
        if (Singleton<ResourceManager>.instance != null)
        {
            foreach (var typeEntry in Singleton<ResourceManager>.instance.reslist)
            {
                foreach (var extensionEntry in typeEntry.Value)
                {
                    AssetBundle one = extensionEntry.Value._oneBundle;
                    Dictionary<string, AssetBundle> sceneAsset = extensionEntry.Value._sceneBundle;
                    Dictionary<string, AssetBundle> mainAsset = extensionEntry.Value._mainAssets;
                    // Any exception while listing one entry, such as a null _mainAssets or a
                    // bundle without mainAsset, is swallowed; that entry's remaining labels are
                    // skipped, but sizes already added stay in the total.
                    try
                    {
                        if (one != null)
                        {
                            GUI.color = Color.green;
                            // The profiler size is divided by 1024 both for the label and for the
                            // running total.
                            GUILayout.Label(typeEntry.Key + " ---Size :  " + Profiler.GetRuntimeMemorySize(one) / 1024f + " MB", "box");
                            allSize += Profiler.GetRuntimeMemorySize(one) / 1024f;
                            GUI.color = Color.white;

                        }

                        if (sceneAsset != null && sceneAsset.Count > 0)
                        {
                            foreach (KeyValuePair<string, AssetBundle> bundleEntry in sceneAsset)
                            {
                                GUI.color = Color.green;
                                GUILayout.Label(bundleEntry.Value.mainAsset.name + " ---Size :  " + Profiler.GetRuntimeMemorySize(bundleEntry.Value) / 1024f + " MB", "box");
                                allSize += Profiler.GetRuntimeMemorySize(bundleEntry.Value) / 1024f;
                                GUI.color = Color.white;
                            }

                        }
                        foreach (KeyValuePair<string, AssetBundle> bundleEntry in mainAsset)
                        {
                            if (bundleEntry.Value == null)
                            {
                                continue;
                            }
                            GUI.color = Color.green;
                            GUILayout.Label(bundleEntry.Value.mainAsset.name + " ---Size :  " + Profiler.GetRuntimeMemorySize(bundleEntry.Value) / 1024f + " MB", "box");
                            allSize += Profiler.GetRuntimeMemorySize(bundleEntry.Value) / 1024f;
                            GUI.color = Color.white;
                        }

                    }
                    catch (Exception)
                    {
                    }


                }
            }
        }
        GUILayout.EndScrollView();
       // Drawn after the scroll view ends, so the total stays visible however far the list is
       // scrolled.
       GUILayout.Label(" AllSize :  " + allSize, "Box");
        // Called last and with no rect, so the whole window is draggable while the toggle above
        // still receives its clicks first.
        GUI.DragWindow();
    }
}
