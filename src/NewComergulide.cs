/*
 * Connects intro-sequence events to Lua. While enabled, it subscribes to the static
 * NewcomerGuideAnimation callbacks and to EasyTouch swipes, and registers three Lua event names so
 * each camera callback can fire the matching Lua function. The story callbacks load a story group
 * into panelStory and show that panel. Once swiping has built up enough time in one of four
 * levels, a swipe runs a fixed series of panelNewHand Lua calls one time, then the component
 * ignores later swipes.
 */
using UnityEngine;
using LuaInterface;

public class NewComergulide : BaseLua
{
    #region 事件----------------------------------------
    /// <summary>
    ///播放animation
    /// </summary>
    public const string LUA_PLAY_ANIMATION = "LUA_PLAY_ANIMATION";
    //所有剧情播放完毕
    public const string LUA_FIRST_STORY_PLAYOVER = "LUA_FIRST_STORY_PLAYOVER";
    //所有动画播完
    public const string LUA_END = "LUA_END";
    #endregion

    static int Passid=0;

    private bool firstplay;

    public GameObject HandEffent;

    /// <summary>
    /// Builds up only on frames that report a swipe; JoyMove compares it with nexttime.
    /// </summary>
    private float time;
    private bool Close;
    private float closetime;
    private bool First;
    private float nexttime = 1f;
    /// <summary>
    /// Latch that JoyMove clears after its one-time Lua sequence.
    /// </summary>
    private bool move = true;
    private float finishtime = 1f;

    /// <summary>
    /// 注册引导事件
    /// </summary>
    void OnEnable()
    {
        // OnDisable removes every handler attached here.
        EasyTouch.On_Swipe += JoyMove;
        NewcomerGuideAnimation.PLOT_EVENT += StoryPlay;
        NewcomerGuideAnimation.END_PLAYANIMATION += End_PlayAnimation;
        NewcomerGuideAnimation.FIRST_STORY_PLAYOVER += FirstStoryPlayOver;
        NewcomerGuideAnimation.ENTER_ANIMATION += Enter_Anaimation;
        NewcomerGuideAnimation.END_EVENT += End_Eevent;
        // These registrations run on every enable, and OnDisable does not undo them.
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_FIRST_STORY_PLAYOVER);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_PLAY_ANIMATION);
        ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_END);
    }

    void OnDisable()
    {
        EasyTouch.On_Swipe -= JoyMove;
        NewcomerGuideAnimation.PLOT_EVENT -= StoryPlay;
        NewcomerGuideAnimation.END_PLAYANIMATION -= End_PlayAnimation;
        NewcomerGuideAnimation.FIRST_STORY_PLAYOVER -= FirstStoryPlayOver;
        NewcomerGuideAnimation.ENTER_ANIMATION -= Enter_Anaimation;
        NewcomerGuideAnimation.END_EVENT -= End_Eevent;
    }

    void OnDestroy()
    {
        // Removing a delegate that is not subscribed does nothing in C#, so repeating these after
        // OnDisable is harmless. Afterwards the panelNewHand Lua side is told to clean up.
        NewcomerGuideAnimation.PLOT_EVENT -= StoryPlay;
        EasyTouch.On_Swipe -= JoyMove;
        LuaManager._instance.CallMethodLua("OnDestroy", "panelNewHand");
    }

    /// <summary>
    /// 进入摄像头动画
    /// </summary>
    void Enter_Anaimation()
    {
        ioo.LuaNanager.LuaEventSystem.GetEvent(NewComergulide.LUA_PLAY_ANIMATION).CallLuaFunc();
    }

    /// <summary>
    /// 剧情播放完毕 播放摄像头动画
    /// </summary>
    void FirstStoryPlayOver()
    {
        ioo.LuaNanager.LuaEventSystem.GetEvent(NewComergulide.LUA_FIRST_STORY_PLAYOVER).CallLuaFunc();
    }

    /// <summary>
    /// 摄像头播放完毕
    /// </summary>
    void End_Eevent()
    {
        ioo.LuaNanager.LuaEventSystem.GetEvent(NewComergulide.LUA_END).CallLuaFunc();
    }

	/// <summary>
    /// 在进入引导的时候左边移动则放开
	/// </summary>
	private void JoyMove (Gesture gesture)
	{
        ChangeLeveCamera.CameraState eventState = CameraController.instance.changeLeveCamera.currState;
        // Swipes are ignored while the level camera is in its SELECTLEVEL state.
        if (eventState == ChangeLeveCamera.CameraState.SELECTLEVEL) return;
        if(move == true)
        {
            // Time is added only when a swipe is reported, so the threshold measures swiping time,
            // not wall time. At 60 fps, about 60 swipe callbacks reach a nexttime of 1.
            time += Time.deltaTime;
            
            if(time >= nexttime)
            {
                if (ioo.gameLevelMgr.CurrentGameLevelID == 80101 || ioo.gameLevelMgr.CurrentGameLevelID == 80102 || ioo.gameLevelMgr.CurrentGameLevelID == 80103 || ioo.gameLevelMgr.CurrentGameLevelID == 80104)
                {
                    LuaManager._instance.CallMethodLua("NewcomerPositionSenecd", "panelNewHand", 5, new Vector3(-107f, 115, 0),0.4f,0.8f);
                    LuaManager._instance.CallMethodLua("DisPlaygreenhand", "panelNewHand");
                    LuaManager._instance.CallMethodLua("ChangeMianDescribe", "panelNewHand", 5, new Vector3(-927, 100f, 0),12202,true);
                    LuaManager._instance.CallMethodLua("WordageMian", "panelNewHand");
                    object[] arr = LuaManager._instance.CallMethodLua("MyPos", "panelNewHand", 2);
                    Singleton<panelFight>.instance.AttckFinish = true;
                    string str = arr[0].ToString();
                    // MyPos must return at least one value, and its text must parse as an integer,
                    // otherwise int.Parse throws.
                    int z = int.Parse(str);
                    Singleton<panelFight>.instance.AttckFinish = true;
                    time = 0;
                    nexttime = -1;
                    // With move false, every later swipe exits before any work.
                    move = false;
                }
            }
        }
	}

    void Bigdoor(GameObject obj)
    {
        if (obj != null)
        {
            LuaManager._instance.CallMethodLua("Instcnec", "panelNewHand", obj, new Vector3(0.2f, -0.05f, 0), new Vector3(0, -90, 0));
        }
    }
    /// <summary>
    /// 进入剧情时打开剧情界面
    /// </summary>
    /// <param name="animation"></param>
	public void StoryPlay(NewcomerGuideAnimation animation)
	{
        // Loads story group 1020001 into panelStory; End_PlayAnimation does the same with group
        // 1000002.
        Protostory_group ProtoGroupStory = Singleton<ProtoManager>.instance.ProtoStory_GroupMgrTabel.get(1020001);
        LuaManager._instance.CallMethodLua("SetGroupData", "panelStory", ProtoGroupStory);
        Singleton<UIManager>.instance.showUIPanel("panelStory", 3, 11);
	}
	private void StroyFinish()
	{
        Singleton<MainSceneManager>.instance.Enter("SelectLevel", 1);
        ioo.uiManager.showUIPanel("PanelSelectLevel");
	}

    //出门前结束剧情
    private void End_PlayAnimation()
    {
        Protostory_group ProtoGroupStory = Singleton<ProtoManager>.instance.ProtoStory_GroupMgrTabel.get(1000002);
        LuaManager._instance.CallMethodLua("SetGroupData", "panelStory", ProtoGroupStory);
        Singleton<UIManager>.instance.showUIPanel("panelStory", 3, 11);
    }

    /// <summary>
    /// 传入进去左右大于0
    /// </summary>
    /// <param name="mint"></param>
    public void Reversal(int mint)
    {
        // HandEffent needs at least one child with a ParticleSystem. When mint is 1 the texture's
        // x scale is set to -1, which mirrors it; any other value restores 1.
        GameObject loID = HandEffent.transform.GetChild(0).gameObject;
        if (mint == 1)
        {
            loID.gameObject.GetComponent("ParticleSystem").renderer.material.SetTextureScale("_MainTex", new Vector2(-1, 1));
        }
        else
        {
            loID.gameObject.GetComponent("ParticleSystem").renderer.material.SetTextureScale("_MainTex", new Vector2(1, 1));
        }
    }
}
