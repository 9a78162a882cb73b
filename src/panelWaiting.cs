/*
 * Acts as a waiting overlay that counts unscaled time while bStartCountTime is set. It shows
 * UIAnimation after one second, and after Destroy_Panel_Time seconds it runs the network timeout
 * callback once and destroys itself.
 */
using UnityEngine;


public class panelWaiting : MonoBehaviour
{
    private const float _SHOW_SPRITE_TIME = 1f;
    private static panelWaiting _instance;
    public static panelWaiting instance
    {
        get
        {
            return _instance;
        }
    }    
    public GameObject UIAnimation;
    private float _timeCount;


    public UISprite circle;
    public UISprite load;

    public UISprite bgMask;

    [HideInInspector]
    public float Destroy_Panel_Time = 10f;
    [HideInInspector]
    public bool bStartCountTime = true;

    void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
        _timeCount = 0f;
    }

    
    // Update is called once per frame
    void Update()
    {
        if (!bStartCountTime)
            return;
         // Unscaled time keeps the count running while Time.timeScale is 0.
         _timeCount += Time.unscaledDeltaTime;
        if (_timeCount > _SHOW_SPRITE_TIME && !UIAnimation.activeSelf)
            UIAnimation.SetActive(true);


        if (_timeCount > Destroy_Panel_Time)
        {
            NGUIDebug.Log("--------------------Time UP");
            bStartCountTime = false;
            // The message box appears only if the UI manager flag was already set; otherwise this
            // timeout only sets the flag.
            if (ioo.uiManager.bPanelWaitingShowMsgBox)
                ioo.uiManager.showLocalMessageBox(15);
            else
                ioo.uiManager.bPanelWaitingShowMsgBox = true;

            if (ioo.networkManager.WaitingOutTime != null)
            {
                // The callback is cleared after the call so it runs once.
                ioo.networkManager.WaitingOutTime();
                ioo.networkManager.WaitingOutTime = null;
            }

            // Only the timeout path resets Destroy_Panel_Time to its default; OnEnable and
            // OnDisable leave it as set.
            Destroy_Panel_Time = 10f;//还原 默认值
            ioo.uiManager.DestroyUIPanel("panelWaiting");
        }

    }

    void OnEnable()
    {
        // Enabling and disabling both restart the count, so showing the panel again starts a fresh
        // timeout.
        _timeCount = 0f;
    }
    void OnDisable()
    {
        _timeCount = 0f;
    }
}
