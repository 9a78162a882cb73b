/*
 * Drives the 3D prayer-draw scene. On load it plays an opening camera path and places an animated
 * NPC. For each draw it plays a camera flight with shake, animator and particle effects, then
 * hands the received items to the Lua panel code. LotterySuccess_Animation starts a draw and
 * schedules the award display; setting the public isSkip flag makes Update jump to the end and
 * schedule the display sooner. The isShow flag lets the award UI open only once per draw, even
 * though both the normal timer and the skip timer fire. ItemList must be filled before the award
 * is shown, and DestoryEffect and ResetAnimation restore the scene afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PanelLottery3D : Singleton<PanelLottery3D> {

    const string LOTTERY_ANIMATION_NPC_NAME = "Scene_XN_qifu_prefab";
    const string LOTTERY_ANIMATION_GOLDEFFECT_NAME = "Effect_SP_Scene_XN_qifu01";
    const string LOTTERY_ANIMATION_DIAMONDEFFECT_NAME = "Effect_SP_Scene_XN_qifu";
    const string LOTTERY_ANIMATION_NORMALEFFECT_NAME = "Effect_SP_Scene_XN_qifu_chest";
    const string LOTTERY_ANIMATION_SKIPGOLDEFFECT_NAME = "Effect_SP_Scene_XN_qifu01_X";
    const string LOTTERY_ANIMATION_SKIPDIAMONDEFFECT_NAME = "Effect_SP_Scene_XN_qifu_X";
    /// <summary>
    /// Local offset and rotation of the NPC under the scene root, applied in Start.
    /// </summary>
    readonly Vector3 LOTTERY_ANIMATION_NPC_POS = new Vector3(-315.4f, 134.35f, -216.65f);
    readonly Vector3 LOTTERY_ANIMATION_NPC_EA = new Vector3(0, -180, 0);
    
    GameObject scene;
    GameObject scene_jitai;

    CameraPathBezierAnimator cameraPath_Lottery;
    CameraPathBezierAnimator cameraPath_Start;
    CameraPathBezierAnimator cameraPath_Back;

    GameObject lottery_Animation_NPC;
    Animator lottery_Animation;

    bool bStartCheckAniProgress = false;

    [HideInInspector]
    public bool isSkip = false;
    /// <summary>
    /// Draw type passed to LotterySuccess_Animation. Values 1 and 3 select the gold effects; any
    /// other value, including the initial -1, selects the diamond ones.
    /// </summary>
    int prayType = -1;

    GameObject effect;
    GameObject effectGold;
    GameObject effectDiamond;
    GameObject effectSkipGold;
    GameObject effectSkipDiamond;
    TweenPosition ShakeObj;

    /// <summary>
    /// Items of the current draw. showLotteryAwardUI passes them to Lua only when there are exactly
    /// 1 or 10.
    /// </summary>
    public List<msg_class.items> ItemList = new List<msg_class.items>();

    /// <summary>
    /// Guards showLotteryAwardUI so it acts once per draw; it is reset at the start of each draw.
    /// </summary>
    bool isShow = false;

	// Use this for initialization
	void Awake () {
        _instance = this;

        // Awake needs the scene instance named "Scene_qifu(Clone)" to exist already. The altar and
        // the three camera paths are found by child path under it.
        scene = GameObject.Find("Scene_qifu(Clone)");
        scene_jitai = scene.transform.Find("Scene_XN_qifu/jitai").gameObject;
        cameraPath_Start = scene.transform.Find("CameraPath_qifu_chushi").GetComponent<CameraPathBezierAnimator>();
        cameraPath_Lottery = scene.transform.Find("CameraPath01/CameraPath_qifu").GetComponent<CameraPathBezierAnimator>();
        cameraPath_Back = scene.transform.Find("CameraPath_qifu_guiwei").GetComponent<CameraPathBezierAnimator>();

        // The shake tween lives on the lottery camera path object.
        ShakeObj = cameraPath_Lottery.GetComponent<TweenPosition>();
	}

    void Start()
    {
        cameraPath_Start.animationTarget = Camera.main.transform;
        cameraPath_Start.Play();

        Object npc;
        // With Config.bModelAssetbundleDebug set, the NPC prefab comes from the resource manager's
        // asset bundles. Otherwise it is loaded from the Resources folder under
        // DebugPrefab/Monster.
        if (Config.bModelAssetbundleDebug)
        {
            npc = ioo.resourcesManager.AddAssetOnMainThread(LOTTERY_ANIMATION_NPC_NAME, AssetType.Monster, AssetExtension.prefab).mainAsset;
        }
        else
        {
            npc = Resources.Load("DebugPrefab/Monster/" + LOTTERY_ANIMATION_NPC_NAME);
        }
        
        lottery_Animation_NPC = GameObject.Instantiate(npc) as GameObject;
        lottery_Animation_NPC.transform.parent = scene.transform;
        lottery_Animation_NPC.transform.localScale = Vector3.one;
        lottery_Animation_NPC.transform.localPosition = LOTTERY_ANIMATION_NPC_POS;
        lottery_Animation_NPC.transform.localEulerAngles = LOTTERY_ANIMATION_NPC_EA;

        lottery_Animation = lottery_Animation_NPC.GetComponent<Animator>();
    }

    public void LotterySuccess_Animation(int type)
    {
        // Cancels a pending award timer from an earlier draw before isShow is reset, so that draw
        // cannot open the award UI for this one.
        StopAllCoroutines();
        isShow = false;

        // Rewinds the shake tween so it replays from its start on every draw.
        ShakeObj.ResetToBeginning();
        ShakeObj.enabled = true;

        prayType = type;

        scene_jitai.SetActive(false);
        // Animator float "run" set to 1 plays the draw. showLotteryAwardUI and SkipAnimation set
        // it back to 0.
        lottery_Animation.SetFloat("run", 1);

        effect = ioo.efectManager.GetInstance(LOTTERY_ANIMATION_NORMALEFFECT_NAME);
        // The chest effect is attached to the NPC's "tag_chest" child at zero local offset.
        effect.transform.parent = lottery_Animation_NPC.transform.Find("tag_chest").transform;
        effect.transform.localScale = Vector3.one;
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localRotation = Quaternion.identity;

        if (type == 1 || type == 3)
        {
            effectGold = ioo.efectManager.GetInstance(LOTTERY_ANIMATION_GOLDEFFECT_NAME);
            effectGold.transform.parent = lottery_Animation_NPC.transform;
            effectGold.transform.localScale = Vector3.one;
            effectGold.transform.localPosition = Vector3.zero;
            effectGold.transform.localRotation = Quaternion.identity;
            effectGold.SetActive(true);
        }
        else
        {
            effectDiamond = ioo.efectManager.GetInstance(LOTTERY_ANIMATION_DIAMONDEFFECT_NAME);
            effectDiamond.transform.parent = lottery_Animation_NPC.transform;
            effectDiamond.transform.localScale = Vector3.one;
            effectDiamond.transform.localPosition = Vector3.zero;
            effectDiamond.transform.localRotation = Quaternion.identity;
            effectDiamond.SetActive(true);
        }
        
        cameraPath_Lottery.animationTarget = Camera.main.transform;
        // Stopping before Play restarts the camera path even if it is still running from a
        // previous draw.
        cameraPath_Lottery.Stop();
        cameraPath_Lottery.Play();

        ioo.LuaNanager.CallMethodLua("SetTitleAndCloseBtn", "panelLottery", false);
        ioo.LuaNanager.CallMethodLua("SetBtnSkipState", "panelLottery", true);
        // The award UI opens after 5 seconds unless a skip schedules it sooner.
        StartCoroutine(delayShowLotteryAwardUI(5));
    }

    void SkipAnimation()
    {
        // Seek(1f) moves the camera straight to the end of the path.
        cameraPath_Lottery.Seek(1f);
        ShakeObj.enabled = false;
        lottery_Animation.SetFloat("run", 0);

        // Unity's overloaded equality treats destroyed objects as null, so these checks also pass
        // over effects destroyed earlier.
        if (effectGold != null)
        {
            Destroy(effectGold);
        }

        if (effectDiamond != null)
        {
            Destroy(effectDiamond);
        }

        if (effect != null)
        {
            Destroy(effect);
        }

        // Replaces the running effects with their skip variants, choosing gold or diamond by the
        // same prayType rule.
        if (prayType == 1 || prayType == 3)
        {
            effectSkipGold = ioo.efectManager.GetInstance(LOTTERY_ANIMATION_SKIPGOLDEFFECT_NAME);
            effectSkipGold.transform.parent = lottery_Animation_NPC.transform;
            effectSkipGold.transform.localScale = Vector3.one;
            effectSkipGold.transform.localPosition = Vector3.zero;
            effectSkipGold.transform.localRotation = Quaternion.identity;
            effectSkipGold.SetActive(true);
        }
        else
        {
            effectSkipDiamond = ioo.efectManager.GetInstance(LOTTERY_ANIMATION_SKIPDIAMONDEFFECT_NAME);
            effectSkipDiamond.transform.parent = lottery_Animation_NPC.transform;
            effectSkipDiamond.transform.localScale = Vector3.one;
            effectSkipDiamond.transform.localPosition = Vector3.zero;
            effectSkipDiamond.transform.localRotation = Quaternion.identity;
            effectSkipDiamond.SetActive(true);
        }

        isSkip = false;
        ioo.LuaNanager.CallMethodLua("SetBtnSkipState", "panelLottery", false);
        // The 5-second timer from LotterySuccess_Animation is still pending here; isShow makes
        // whichever timer fires second return early.
        StartCoroutine(delayShowLotteryAwardUI(1.2f));
    }

    void checkAniProgress_Update()
    {
        if (bStartCheckAniProgress == false)
        {
            return;
        }
    }

    IEnumerator delayShowLotteryAwardUI(float time)
    {
        yield return new WaitForSeconds(time);
        showLotteryAwardUI();
    }

    void showLotteryAwardUI()
    {
        // The shake is stopped before the isShow check, so the later of the two timers also leaves
        // it off.
        ShakeObj.enabled = false;

        if (isShow)
        {
            return;
        }

        isShow = true;

        // Any other count opens no award panel, but the animator and the skip button are still
        // reset below.
        if (ItemList.Count == 1)
        {
            LuaManager._instance.CallMethodLua("Success_Once", "panelLottery", ItemList);
        }
        else if (ItemList.Count == 10)
        {
            LuaManager._instance.CallMethodLua("Success_TenTimes", "panelLottery", ItemList);
        }
        
        lottery_Animation.SetFloat("run", 0);
        ioo.LuaNanager.CallMethodLua("SetBtnSkipState", "panelLottery", false);
        
    }

    public void ResetAnimation()
    {
        // Only plays the return camera path on the main camera; DestoryEffect removes the effects
        // and shows the altar again.
        cameraPath_Back.animationTarget = Camera.main.transform;
        cameraPath_Back.Stop();
        cameraPath_Back.Play();
    }

    public void DestoryEffect()
    {
        if (effectGold != null)
        {
            Destroy(effectGold);
        }

        if (effectDiamond != null)
        {
            Destroy(effectDiamond);
        }

        if (effectSkipGold != null)
        {
            Destroy(effectSkipGold);
        }

        if (effectSkipDiamond != null)
        {
            Destroy(effectSkipDiamond);
        }

        if (effect != null)
        {
            Destroy(effect);
        }

        // Shows again the altar that was hidden at the start of the draw.
        scene_jitai.SetActive(true);
    }

	void Update () {
        // SkipAnimation clears isSkip, so each request triggers one skip.
        if (isSkip)
        {
            SkipAnimation();
        }
	}
}
