/*
 * On a boss death this switches the fight camera to frame the boss, spawns a second camera from a
 * resource, moves the boss onto a named layer and plays a sound. Start subscribes onBossDie to
 * panelFight's OnBossDie event, and OnDestroy unsubscribes it. Start also loads a RenderTexture
 * resource, releases it and assigns it to TargetTexture. TriggerBossDie stays true from the event
 * until EndBossDieEffect, and while it is true Update copies the main camera's transform and field
 * of view onto the spawned camera every frame. EndBossDieEffect expects onBossDie to have run
 * first, because camera_BossDie is assigned only there.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Panel fight effect.
/// 用于处理战斗UI上的一些遮罩、效果
/// </summary>
public class PanelFightEffect : Singleton<PanelFightEffect> {

    #region constant value
    /// <summary>
    /// 定义特效资源路径.
    /// </summary>
    private const string _PATH_CAMERA_BOSS_DIE = "UI/UILocal/Camera_BossDie";
    private const string _PATH_RENDER_TEXTURE_BOSS_DIE = "UI/UILocal/RenderTexture_BossDie";

    private const string _LAYER_NAME_BOSS_NAME = "SuWuBox";

    /// <summary>
    /// BOSS死亡音效.
    /// </summary>
    private const string _SOUND_BOSS_DIE = "UI_KO_sd";
    #endregion

    #region For Boss die effect
    /// <summary>
    /// Boss die panel.
    /// 进行死亡特效的2d UI.
    /// </summary>
    public GameObject Panel_BossDie;

    public UITexture TargetTexture;

    /// <summary>
    /// Boss die camera.
    /// 进行死亡特效的3D摄像机
    /// </summary>
    private Camera camera_BossDie;

    [HideInInspector]
    public bool TriggerBossDie = false;
    #endregion

    #region system functions
    private void Awake()
    {
        _instance = this;
    }
    #endregion

    private void Start()
    {
        Singleton<panelFight>.instance.OnBossDie += onBossDie;
        
        // 将RenderTexture资源 赋值给UITexture
        RenderTexture rt = Resources.Load(_PATH_RENDER_TEXTURE_BOSS_DIE) as RenderTexture;
        // Release frees the texture's hardware resources, and Unity recreates them the next time
        // the texture is rendered to.
        rt.Release();
        TargetTexture.mainTexture = rt;
    }

    private void OnDestroy()
    {
        Singleton<panelFight>.instance.OnBossDie -= onBossDie;
    }

    /// <summary>
    /// Raises the boss die event.
    /// BOSS死亡时的回调函数
    /// </summary>
    private void onBossDie()
    {
        TriggerBossDie = true;
        showEndLevel_SceneEffect();

        // A new camera instance is created on each boss death, and EndBossDieEffect destroys it.
        GameObject go = Instantiate(Resources.Load(_PATH_CAMERA_BOSS_DIE)) as GameObject;
        camera_BossDie = go.GetComponent<Camera>();
		
		// The first sync places the new camera right away, and Update keeps it in step after that
		// frame.
		syncCameraTransform();
		setLayerData(Singleton<panelFight>.instance.BossController.gameObject);

        StartCoroutine(openRenderTexture());
    }

    /// <summary>
    /// 播放一些延迟特效
    /// </summary>
    private IEnumerator openRenderTexture()
    {
        // Yielding 0 waits one frame, so the sound starts on the frame after the boss-death event.
        yield return 0;
        ioo.audioManager.PlayShort(_SOUND_BOSS_DIE, false, false);
    }

    private void syncCameraTransform()
    {
        if (camera_BossDie != null)
        {
            // Position, rotation, scale and field of view are all copied, so the effect camera
            // sees exactly what the main camera sees while CameraController moves it.
            camera_BossDie.transform.position   = Camera.main.transform.position;
            camera_BossDie.transform.rotation   = Camera.main.transform.rotation;
			camera_BossDie.transform.localScale = Camera.main.transform.localScale;
			camera_BossDie.fieldOfView = Camera.main.fieldOfView;
        }
    }

    private void setLayerData(GameObject obj)
    {
        // 只改变本身的layer
        obj.layer = LayerMask.NameToLayer(_LAYER_NAME_BOSS_NAME);

        // 改变子节点的layer
        for (int i = 0; i < obj.transform.childCount; ++i)
        {
            // Only direct children are changed, so grandchildren and deeper nodes keep their old
            // layer.
            obj.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer(_LAYER_NAME_BOSS_NAME);
        }
    }

    public void EndBossDieEffect()
    {
        TriggerBossDie = false;
        NGUITools.Destroy(camera_BossDie.gameObject);
    }

    #region private functions
    private void showEndLevel_SceneEffect()
    {
        // Transform.Find with a plain name searches only the boss's direct children.
        CameraController.instance.target = Singleton<panelFight>.instance.BossController.transform.Find("tag_chest");
        CameraController.instance.SetModelDataBefore();

        CameraController.instance.Distance   = 3.0f;
        CameraController.instance.Height     = 0;
        CameraController.instance.forward    = 0.0f;
        CameraController.instance.Width      = 0;
        CameraController.instance.rotationY  = 20;
        CameraController.instance.smooth     = 4.0f;
        CameraController.instance.fov        = 45;
        //===special case 
        CameraController.instance.bDisableHeightSetting = true;
    }

    void Update()
    {
        if (TriggerBossDie)
        {
            syncCameraTransform();
        }
    }

    #endregion
}
