/*
 * Puts a 300 by 200 Call button on screen that replaces two named panels with
 * panelTreasureCombine.
 */
using UnityEngine;

public class TempCallUi : MonoBehaviour {
    void Start()
    {
        // Keeps the button alive across scene loads.
        DontDestroyOnLoad(gameObject);
        
    }

    void OnGUI()
    {
        if (GUILayout.Button("Call",GUILayout.Width(300),GUILayout.Height(200)))
        {
            ioo.uiManager.DestroyUIPanel("panelInfoTitle");
            ioo.uiManager.DestroyUIPanel("panelMain");
            ioo.uiManager.showUIPanel("panelTreasureCombine");
        }
    }

    void Update()
    {
    }
}
