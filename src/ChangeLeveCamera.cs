/*
 * Builds and drives a level-select scene: chapter and level records come from the level table and
 * the player's level list, effects mark wards, locks, nodes and lines, and the main camera moves
 * between chapters. InitializeData is the entry point; it clears caches, _InitializeDatata fills
 * infos and allChapter, then Initial picks a chapter, places the camera, fires Lua events and
 * subscribes to input. InitCustomsPass is a second path that fills AllLevel for one chapter and
 * hands it to a LeveObject in the scene. CameraState gates which swipes and enter or exit calls
 * act, and each transition stops running coroutines first. Chapter and level indices persist in
 * PlayerPrefs per world id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
/// <summary>
/// 摄像机状态，NEAR为近看某个章节，FAR为远看全部章节，SELECTLEVEL为选择关卡
/// </summary>
public class ChangeLeveCamera : MonoBehaviour
{
    /// <summary>
    /// Filled by _InitCustomsPass through InitializenNewLevelData and cleared at the start of each
    /// such call; GetEnterLevel and GetNewLevelInfo search it by table level id.
    /// </summary>
    public List<NewLevelInfo> AllLevel = new List<NewLevelInfo>();
    /// <summary>
    /// selectLevelRotX wraps and selectLevelRotY clamps against ChangeLevelInfo limits in On_Swipe.
    /// changeChapterTime scales the per-frame Lerp factor in ChangeChapterCorotine: at 60 fps the
    /// factor is 4/60, about 0.067 of the remaining gap per frame.
    /// </summary>
    private float selectLevelRotY = 10f, changeChapterTime = 4f, selectLevelRotX = 90;
    /// <summary>
    /// NONE is set while the enter and exit coroutines run, so EnterChapter, ExectChapter and the
    /// swipe handlers ignore input until the coroutine sets SELECTLEVEL or NEAR.
    /// </summary>
    public enum CameraState
    {
        NONE,
        NEAR,
        FAR,
        SELECTLEVEL
    }

    public delegate void newcomergulid(GameObject _obj);

    private string EffectName = "Effect_SP_guanka";
    //普通关卡已经有属性的
    private string Effect00 = "Effect_SP_guanka_suzhi00";
    private string Effect01 = "Effect_SP_guanka_suzhi01";
    private string Effect02 = "Effect_SP_guanka_suzhi02";
    private string Effect03 = "Effect_SP_guanka_suzhi03";
    private string Effect04 = "Effect_SP_guanka_suzhi04";
    private string Effect05 = "Effect_SP_guanka_suzhi05";
    private string Effect06 = "Effect_SP_guanka_suzhi06";
    private string Effect07 = "Effect_SP_guanka_suzhi07";
    private string Effect08 = "Effect_SP_guanka_suzhi08";
    //神技章节
    private string Effect = "Effect_SP_guanka_wenhao";

    //当前关卡特效
    private string CurrentEffect = "Effect_SP_guankaB";

    //解锁特效
    private string JieSuoEffect = "Effect_SP_guanka_jiesuo";

    //打开关卡的特效
    private string EffectOpenName = "Effect_SP_guanka_Y01";

    //关闭关卡的特效
    private string EffectCloseName = "Effect_SP_guanka_W01";
    /// <summary>
    /// CurrentLeveId is set by SetDataLevel and NewSetData: a level with isNewOpen wins, otherwise
    /// the level matched to the last scene object is used, and it is reset to 0 by InitCustomsPass.
    /// </summary>
    public int GetCurrentlevelId()
    {
        return CurrentLeveId;
    }
    /// <summary>
    /// The world table row loaded by the most recent _InitializeDatata call.
    /// </summary>
    public Protoselectlevel_Data LastWorld { get { return lastWorld; } }

    private Protoselectlevel_Data lastWorld;
    private int _currChapterID = -1;
    /// <summary>
    /// Starts true and is set false once _InitializeDatata has built the chapter records, just
    /// before Initial runs.
    /// </summary>
    public bool initi = true;

    /// <summary>
    /// 当前章节id，可进入特殊章节时为0
    /// </summary>
    public int currChapterID
    {
        // Returns 0 when SpecialSceneEnter reports enterable special chapters left over after the
        // ordinary ones; otherwise it reads the index stored under the world id string, with -1
        // meaning nothing stored yet, which Initial treats as "choose a chapter". worldTabel must
        // be loaded before this is read.
        get
        {
            if (SpecialSceneEnter())
            {
                return 0;
            }
            else {
                return PlayerPrefs.GetInt(worldTabel.id.ToString(), -1);
            }
        }
        // Persists the chapter index per world, so reopening the same world restores the chapter
        // the player last viewed.
        set{
            PlayerPrefs.SetInt(worldTabel.id.ToString(), value);
            _currChapterID = value;
        }
    }
    /// <summary>
    /// 当前章节中的关卡索引
    /// </summary>
    public int currLevelID {
        // The PlayerPrefs key joins world id and chapter index, e.g. world 3, chapter 2 gives
        // "3_2", with 0 as the default. The value therefore depends on whichever chapter
        // currChapterID reports at the moment of the call.
        get
        {
            return PlayerPrefs.GetInt(string.Format("{0}_{1}",worldTabel.id,currChapterID),0);
        }
        // Writes under the same world_chapter key as the getter, so the chapter must be selected
        // before the level index is saved.
        set
        {
            PlayerPrefs.SetInt(string.Format("{0}_{1}",worldTabel.id, currChapterID),value);
            _currChapterID = value;
        }
    }

    /// <summary>
    /// 关卡进度 
    /// </summary>
    public float GetLoadLevelProgress
    {
        // maxloadValue grows by one per SetLevelVisible call and both values are reset to 0 in
        // EnterShow and InitializeData; with both at 0 the float division gives NaN rather than
        // throwing.
        get { return currloadValue / maxloadValue; }
    }

    private float maxloadValue;
    private float currloadValue;

    /// <summary>
    /// World table row for the current world; the PlayerPrefs keys, the chapter filter in
    /// InitializeTableData and most effect names are read from it.
    /// </summary>
    Protoselectlevel_Data worldTabel;
    /// <summary>
    /// Scene component taken from the object passed to InitializeData; it supplies per-chapter
    /// islands, camera paths, level node positions, FOV and swipe limits.
    /// </summary>
    ChangeLevelInfo changeLevelInfo;
    int CurrentLeveId;

    /// <summary>
    /// Read once by CreateJieSuoEffect, which clears it, so the unlock effect is attached at most
    /// once per time this is set.
    /// </summary>
    public bool isNewOpenObj;//是否是新开章节的英雄开启的数据

    /// <summary>
    /// Level node remembered by SetData for the newly opened level; CreateJieSuoEffect parents the
    /// unlock effect under it and then sets it back to null.
    /// </summary>
    GameObject JiesuoObj;

    /// <summary>
    /// The LeveObject found in the scene by _InitCustomsPass; SetScenePosition and PitchOnMove
    /// forward to it, so it must have been found before they are called.
    /// </summary>
    public LeveObject LeveObj;
    #region Muldle

    Protoinstance_level[] ordinaryLevelList;
    Protoinstance_level[] heroLevelList;
    Protoinstance_level[] specialLevelList;
    /// <summary>
    /// Set true by Initial and false at the start of each InitializeLevelData; the currentChapterID
    /// setter only writes while it is false.
    /// </summary>
    private bool isInitialize = false;
    private Camera uiCamera;
    private Camera mainCamera;
    /// <summary>
    /// infos maps a chapter island's GameObject name to its ChapterInfo, and allChapter maps the
    /// slot index in changeLevelInfo.chapterInfo to that name, so index to record takes two
    /// lookups. Slots skipped in _InitializeDatata leave gaps in allChapter's keys.
    /// </summary>
    private Dictionary<string, ChapterInfo> infos;
    private Dictionary<int, string> allChapter;
    private ChapterInfo currChapter;
    private LevelInfo currLevel;
    private NewLevelInfo currnewLevel;
    /// <summary>
    /// Start index into the player's level list for the scans in SpecialLevel and OtherLevel.
    /// </summary>
    private int enterLength;
    /// <summary>
    /// Created hidden in _InitializeDatata; Initial and ExitChapterCoroutine show it, EnterShow and
    /// VisibleAllChapter(false) hide it.
    /// </summary>
    private GameObject chapterLine;
    private GameObject levelSelectEffectObject;
    /// <summary>
    /// Set true by OnSceneClear and false by EnterInitilizeLevel; while true and currLevel is still
    /// set, Initial reopens the level view at once instead of flying to the chapter.
    /// </summary>
    private bool whetherEnterLevel;
    /// <summary>
    /// Key "&lt;roleid&gt;_OpenWorld"; its PlayerPrefs int is used as a bitmask where bit n-1 marks
    /// world n as opened.
    /// </summary>
    private string openWorldKey;
    /// <summary>
    /// Captured by LoadLevel when a level can actually be started, and checked by Initial the next
    /// time the scene is initialised.
    /// </summary>
    private int getNextOpenWorldID;
    private bool stopTrigger3DEvent;
    public static Action Newcomeragulid;
    private CameraState _currState = CameraState.NONE;
    /// <summary>
    /// Set to 60 in Initial and restored by RevertCameraFOV and OnDisable.
    /// </summary>
    private float srcFov;
    public CameraState currState
    {
        get { return _currState; }
        set { _currState = value; }
    }
    /// <summary>
    /// Exposes the state as its enum ordinal: NONE 0, NEAR 1, FAR 2, SELECTLEVEL 3. The enum cast
    /// in the setter does not range-check, so any int is stored as given.
    /// </summary>
    public int currStateToInt
    {
        get { return (int)_currState; }
        set { _currState = (CameraState)value; }
    }
    public bool initialize { get { return isInitialize; } }
    public ChapterInfo currentChapterinfo { get { return currChapter; } set { currChapter = value; } }
    public LevelInfo currentLevel { get { return currLevel; } set { currLevel = value; } }

    private bool isOpenHero = false;
    /// <summary>
    /// The setter only writes while isInitialize is false, i.e. before Initial runs or after
    /// InitializeLevelData resets it; otherwise the value is dropped.
    /// </summary>
    public int currentChapterID
    {
        get
        {
            return currChapterID;
        }
        set
        {
            if (!isInitialize)
            {
                currChapterID = value;
            }
        }
    }
    private int _currLevelID=0;
    private int _curlevelID;
    /// <summary>
    /// Holds a table level id, compared with ordinary.id in GetNewLevelInfo, unlike currLevelID,
    /// which is an index within the chapter.
    /// </summary>
    public int currentLevelID
    {
        get { return _curlevelID; }
        set { _curlevelID = value; }
    }
    private bool isRotate;
    public bool IsRotate
    {
        get { return isRotate; }
        set { isRotate = value; }
    }
    /// <summary>
    /// When true, SetChapterActive leaves wards hidden for non-special chapters, ShowLevel places
    /// no level nodes, and LoadLevel and GetTabChapterID use the hero level rows.
    /// </summary>
    private bool isHero;
    public bool IsHero
    {
        get { return isHero; }
        set { isHero = value; }
    }
    public Protoselectlevel_Data getWorldTabel
    {
        get { return worldTabel; }
    }

    #endregion
    /// <summary>
    /// Requires _InitializeDatata to have filled worldTabel, infos, allChapter and chapterLine. It
    /// picks and selects the chapter, either reopens the level view or flies the camera in, then
    /// registers and fires Lua events, runs the callback, and only then subscribes to input.
    /// </summary>
    public void Initial(Action callBack)
    {

        #region Muldle
        // The active camera path is hidden during setup and shown again after EnterInitilizeLevel
        // or at the end of ChangeNear.
        if (ioo.cameraController.camPath._currCameraPath != null)
            ioo.cameraController.camPath._currCameraPath.gameObject.SetActive(false);

        uiCamera = ioo.uiManager.uiCamera;
        mainCamera = ioo.uiManager.mainCamera;
        mainCamera.transform.position = Vector3.zero;
        srcFov = 60;
        if (uiCamera == null || mainCamera == null)
        {
            GlobalAssetBundlePath.Log(" <b> ChangeLeveCamera --> Initial: UICamera or mainCamera is Null </b> ");
        }
        isInitialize = true;
        mainCamera.fieldOfView = changeLevelInfo.nearFov;
        // With no stored chapter, the loop keeps the last chapter in GetAllChapter order that is
        // both enterable and level-sufficient, e.g. chapters 0, 1, 2 with 0 and 1 qualifying
        // selects 1. If none qualify the value stays -1 and SelectChapte clamps it to 0.
        if (currChapterID == -1)
        {
            foreach (var info in GetAllChapter)
            {
                if (info.isInsufficient && info.canEnter)
                { currChapterID = info.ID; }
            }
        }
        openWorldKey = ioo.roleAttrManager.roleid + "_OpenWorld";
        
        // Tests the bit for the pending world: world 3 gives mask 1<<2 = 4. The default 1 counts
        // world 1 as already opened. Once OpenNextWorld sets the bit, this branch is skipped on
        // later entries, so the unlock runs once per world.
        if (getNextOpenWorldID!=0&&(PlayerPrefs.GetInt(openWorldKey, 1) & (1 << (getNextOpenWorldID - 1))) == 0)
        {
            // The `as bool?` cast makes a null or non-bool Lua result compare unequal to true, so
            // the world is then not opened.
            if ((LuaManager._instance.CallMethodLua("HaveDonePasstLastLevel", "PanelSelectLevel", getNextOpenWorldID)[0] as bool?) == true)
            {
                OpenNextWorld();
            }
        }
        // A stored index at or beyond the chapter count falls back to the first chapter.
        if (currChapterID >= allChapter.Count)
        {
            currChapterID = 0;
        }
        // SelectChapte sets currChapter, switches to NEAR and saves the index; its result supplies
        // the island used for camera placement below.
        ChapterInfo c = SelectChapte(currChapterID);
        chapterLine.SetActive(true);
        // Direct path back into the level view used after a scene clear while a level was
        // selected.
        if (currLevel != null && whetherEnterLevel)
        {
            EnterInitilizeLevel();
            if (ioo.cameraController.camPath._currCameraPath != null)
                ioo.cameraController.camPath._currCameraPath.gameObject.SetActive(true);
        }
        else
        {
            // Starts the camera 10 units toward -z from the island; ChangeNear then moves it
            // toward the chapter's camera path control point.
            mainCamera.transform.position = c.chapterObjece.transform.position + (Vector3.back * 10);
            mainCamera.transform.LookAt(mainCamera.transform.position);
            StartCoroutine(ChangeNear(c));
        }
        ioo.audioManager.PlayBackGround(worldTabel.backGroundAudioName, true);
        #endregion
        // The events must be registered before GetEvent is called on them; these three calls
        // depend on that order.
        InstanceLuaEvent();
        LuaManager._instance.LuaEventSystem.GetEvent(LUA_CHANGE_CHAPTER).CallLuaFunc();
        LuaManager._instance.LuaEventSystem.GetEvent(LUA_ON_INITIAL_OVER).CallLuaFunc();
        LuaManager._instance.LuaEventSystem.GetEvent(LUA_ON_REFRESH_CHAPTER).CallLuaFunc(currChapter);
        // The callback runs before RegisterEvents, so touch and click handlers are attached only
        // after the caller's setup.
        if (callBack != null)
        {
            callBack();
        }
        RegisterEvents();
    }
    /// <summary>
    /// Reads the mask with default 1, fires the Lua event, then sets the bit for
    /// getNextOpenWorldID. `&amp; 0x1F` keeps the shift between 0 and 31, e.g. world 33 gives (32
    /// &amp; 31) = 0, which sets bit 0.
    /// </summary>
    public void OpenNextWorld()
    {
        int openWorldValue = PlayerPrefs.GetInt(openWorldKey, 1);
        LuaManager._instance.LuaEventSystem.GetEvent(LUA_OPEN_NEXTWORLD).CallLuaFunc();
        openWorldValue |= (1 << ((getNextOpenWorldID - 1) & 0x1F));
        PlayerPrefs.SetInt(openWorldKey, openWorldValue);
    }
    public static event newcomergulid comergulide;
    /// <summary>
    /// Each += adds another invocation, so every call must be matched by ClearEvents; Reset,
    /// DestorySelectLevel and OnDisable do that.
    /// </summary>
    public void RegisterEvents()
    {
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
        UICamera.onClick += On_Click;
        NetworkManager.ClearPlayerData += ClearPlayerData;
    }
    /// <summary>
    /// Dropping currLevel makes the next Initial fly to the chapter instead of reopening the level
    /// view.
    /// </summary>
    void ClearPlayerData()
    {
        currLevel = null;
    }
    public void ClearEvents()
    {
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
        UICamera.onClick -= On_Click;
        NetworkManager.ClearPlayerData -= ClearPlayerData;
    }
    /// <summary>
    /// Returns true at the first non-special chapter that can be entered, and false when there is
    /// none, including an empty list.
    /// </summary>
    public bool ALLHero_CharpterOpean()
    {
        for (int i = 0; i < GetAllChapter.Count; i++)
        {
            if (GetAllChapter[i].canEnter && GetAllChapter[i].special == false)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Projects a world point to screen space with Camera.main, then back into world space with the
    /// UI camera; the screen point's z, its depth from the main camera, is reused as the UI depth.
    /// </summary>
    public Vector3 UI2WorldPosition(Vector3 to)
    {
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(to);
        return UICamera.currentCamera.ScreenToWorldPoint(screenPoint);
    }
    /// <summary>
    /// Opens the level view without the fly-in animation and clears the flag, so this happens once
    /// per scene clear.
    /// </summary>
    void EnterInitilizeLevel()
    {
        EnterShow(false);
        whetherEnterLevel = false;
    }

    public void InstanceEffect()
    {}

    /// <summary>
    /// Clears both entry flags, then scans the player's level records from enterLength; a record
    /// with the same id makes the ordinary level enterable, and one with a positive score marks it
    /// passed. passOrdinaryLevel is only ever set true here.
    /// </summary>
    void SpecialLevel(LevelInfo level, ChapterInfo info, List<msg_class.instance_level> enterLevel)
    {
        level.canEnterHeroLevel = false;
        level.canEnterOrdinaryLevel = false;
        for (int i = enterLength; i < enterLevel.Count; i++)
        {
            if ((uint)enterLevel[i].levelid == level.ordinary.id)
            {
                level.canEnterOrdinaryLevel = true;
                if (enterLevel[i].score > 0)
                {
                    level.passOrdinaryLevel = true;
                }
            }
        }
    }
    /// <summary>
    /// Same scan as SpecialLevel: a matching record means enterable and a positive score means
    /// passed; InitializeLevelData chooses between the two by the chapter's special flags.
    /// </summary>
    void OtherLevel(LevelInfo level, ChapterInfo info, List<msg_class.instance_level> enterLevel)
    {
        level.canEnterHeroLevel = false;
        level.canEnterOrdinaryLevel = false;
        for (int j = enterLength; j < enterLevel.Count; j++)
        {
            if ((uint)enterLevel[j].levelid == level.ordinary.id)
            {
                level.canEnterOrdinaryLevel = true;
                if (enterLevel[j].score > 0)
                {
                    level.passOrdinaryLevel = true;
                }
            }
        }
    }


    /// <summary>
    /// Creates one LevelInfo per level slot in the chapter's scene layout, taking levels[i] in list
    /// order, so levels needs at least as many entries as there are slots. It then derives canEnter
    /// and isInsufficient for the chapter.
    /// </summary>
    private void InitializeLevelData(ChapterInfo info, List<msg_class.instance_level> enterLevel, List<Protoinstance_level> levels)
    {
        isInitialize = false;
        int canEnterTimes = 0;
        // The first digit of the first level id is its type, e.g. id 30105 gives 3; the chapter is
        // special when that equals the world's guid_levelType.
        info.special = int.Parse(levels[0].id.ToString().Substring(0, 1)) == worldTabel.guid_levelType;

        //关卡数据
        for (int i = 0; i < changeLevelInfo.chapterInfo[info.ID].infos.Length; i++)
        {
            LevelInfo level = new LevelInfo();
            level.ordinary = levels[i];

            // The player's record for this level, if any; the star count comes from it and is 0
            // when there is no record.
            var _info = ioo.gameLevelMgr.GetLevelInfo(level.ordinary.id);
            level.startCount = _info == null ? 0 : _info.stars.Count;
            if (changeLevelInfo.chapterInfo[info.ID].specialLevel || info.special)
            {
                SpecialLevel(level, info, enterLevel);
            }
            else
            {
                OtherLevel(level, info, enterLevel);
            }
            if (level.canEnterOrdinaryLevel)
            {
                canEnterTimes++;
            }
            // Without a record the existing puzzle list is cleared in place, so LevelInfo must
            // start with a non-null list.
            if (_info == null)
            {
                level.puzzle.Clear();
                level.treasureCount = 0;
                level.clear_boss = false;
            }
            else
            {
                // The record's fragment list is assigned by reference, not copied.
                level.puzzle = _info.map_fragment;
                level.treasureCount = _info.stone_num;
                level.clear_boss = _info.black_state > 0;
            }
            info.level.Add(level);
        }
        // A chapter is enterable when at least one of its levels is; zero enterable levels locks
        // it.
        if (canEnterTimes == 0)
        {
            info.canEnter = false;
        }
        else
        {
            info.canEnter = true;
        }
        // isInsufficient ends true when the role level is at least the first level's level_limit,
        // e.g. limit 20 with role level 20 gives true and role level 19 gives false.
        if (info.level[0].ordinary.level_limit > ioo.roleAttrManager.level)
        {
            info.isInsufficient = false;
        }
        else
        {
            info.isInsufficient = true;
        }
    }
    /// <summary>
    /// Registers all seven Lua event ids; Initial calls this before it fires any of them.
    /// </summary>
    public void InstanceLuaEvent()
    {
        LuaManager._instance.LuaEventSystem.RegisterLuaEvent(LUA_CLICK_LEVEL);
        LuaManager._instance.LuaEventSystem.RegisterLuaEvent(LUA_CLICK_CHAPTER);
        LuaManager._instance.LuaEventSystem.RegisterLuaEvent(LUA_CHANGE_CHAPTER);
        LuaManager._instance.LuaEventSystem.RegisterLuaEvent(LUA_ON_INITIAL_OVER);
        LuaManager._instance.LuaEventSystem.RegisterLuaEvent(LUA_ON_REFRESH_CHAPTER);
        LuaManager._instance.LuaEventSystem.RegisterLuaEvent(LUA_EVENT_ONCLICK);
        LuaManager._instance.LuaEventSystem.RegisterLuaEvent(LUA_OPEN_NEXTWORLD);
    }
    /// <summary>
    /// Groups table rows by chapter_id. A row is kept when its type digit equals chapterType and
    /// its chapter is in the world's list, or when its type equals guid_levelType whatever the
    /// world. Within each list, rows follow the table's enumeration order, and that order is what
    /// InitializeLevelData indexes by slot.
    /// </summary>
    private Dictionary<int, List<Protoinstance_level>> InitializeTableData(int chapterType)
    {
        var _allLevel = ioo.protoManager.Protoinstance_levelMgrTable.get();
        Dictionary<int, List<Protoinstance_level>> chapters = new Dictionary<int, List<Protoinstance_level>>();
        foreach (var info in _allLevel)
        {
            int _type = int.Parse(info.Value.id.ToString().Substring(0, 1));
            if ((_type == chapterType && worldTabel.chaapter_id.Contains(info.Value.chapter_id)) || _type == worldTabel.guid_levelType)
            {
                // The row with key 90101 is excluded from the grouping.
                if (info.Key != 90101)
                {
                    if (!chapters.ContainsKey(info.Value.chapter_id))
                    {
                        chapters.Add(info.Value.chapter_id, new List<Protoinstance_level>());
                    }
                    chapters[info.Value.chapter_id].Add(info.Value);
                }
            }
        }
        return chapters;
    }

    /// <summary>
    /// Collects one chapter's rows keyed by level id; ContainsKey keeps the first row when an id
    /// repeats. Key 90101 is excluded here too.
    /// </summary>
    private Dictionary<int, Protoinstance_level> InitializeTableDataByChapterID(int chapterID)
    {
        var _allLevel = ioo.protoManager.Protoinstance_levelMgrTable.get();
        Dictionary<int, Protoinstance_level> chapters = new Dictionary<int, Protoinstance_level>();
        foreach (var info in _allLevel)
        {
            if (info.Key != 90101)
            {
                if (info.Value.chapter_id == chapterID && !chapters.ContainsKey(info.Value.id))
                {
                    chapters.Add(info.Value.id, info.Value);
                }
            }
        }
        return chapters;
    }

    /// <summary>
    /// 选择关卡界面的初始化数据
    /// </summary>
    /// <param name="worldID">世界id.</param>
    /// <param name="ChapterID">章节id.</param>
    void _InitCustomsPass(int worldID, int ChapterID, Action callBack)
    {
        // AllLevel is cleared first, so GetEnterLevel and GetNewLevelInfo see only this chapter.
        AllLevel.Clear();
        Dictionary<int, Protoinstance_level> tabs = InitializeTableDataByChapterID(ChapterID);
        var _enterLevel = ioo.gameLevelMgr.listGameLevel;
        InitializenNewLevelData(AllLevel, _enterLevel, tabs);
        //根据章节找到通关场景
        string _scenename = ioo.protoManager.ProtochaapterMgrTable.get(ChapterID).scencename;
        // Instantiated copies carry Unity's "(Clone)" suffix, so the scene object is found by its
        // chapter scene name plus that suffix.
        GameObject _pobj = GameObject.Find(_scenename + "(Clone)");
        if (_pobj != null)
        {
            // Order matters: CreatEffect gets the filled AllLevel, SetDataLevel sets
            // CurrentLeveId, and only then does SetScenePosition use that id.
            LeveObject _leveobj = _pobj.transform.GetComponent<LeveObject>();
            _leveobj.SetChapterId(ChapterID);
            LeveObj = _leveobj;
            _leveobj.CreatEffect(AllLevel);
            SetDataLevel(_leveobj.LevelObj, AllLevel, _leveobj.OutLineObj);
            SetScenePosition(CurrentLeveId);
        }
        else
        {
            Debug.LogWarning("没有找到" + _scenename);
        }
        // The callback runs whether or not the scene object was found.
        if (callBack != null)
            callBack();
    }
    /// <summary>
    /// 根据最后一关刚通关下一关未开启，设置当前关卡的id视角一直在这个关卡
    /// </summary>
    /// <param name="levelid"></param>
    void SetScenePosition(int levelid)
    {
        // Forwards the chosen level id to the scene object, so the view starts on that level.
        LeveObj.SetInitPosition(levelid);
    }
    public void PitchOnMove(int levelid)
    {
        LeveObj.MoveToCenter(levelid);
    }
    /// <summary>
    /// 根据英雄打出成功的消息特效挂在章节上
    /// </summary>
    public void CreateJieSuoEffect()
    {
        // The unlock effect is added only when both the flag and the remembered node are set; it
        // is parented under the node at scale one and local origin, and both are then cleared.
        if (isNewOpenObj)
        {
            isNewOpenObj = false;
            if (JiesuoObj != null)
            {
                var _obj1 = ioo.efectManager.GetInstance(JieSuoEffect);
                _obj1.transform.parent = JiesuoObj.transform;
                _obj1.transform.localScale = Vector3.one;
                _obj1.transform.localPosition = Vector3.zero;
                JiesuoObj = null;
            }
        }
    }

    /// <summary>
    /// Pairs each scene object with the first level whose id string occurs in the object's name, a
    /// substring match. When the last object is matched and no isNewOpen level has set
    /// CurrentLeveId, that object's level id is used. If the last object matches nothing,
    /// CurrentLeveId can stay 0. A count mismatch is only logged.
    /// </summary>
    void SetDataLevel(List<GameObject> objs, List<NewLevelInfo> infos, Dictionary<int, GameObject> lineoutobjs)
    {
        if (objs.Count != infos.Count)
        {
            Debug.LogWarning("场景关卡数目和表格不一致");
        }
        for (int No = 0; No < objs.Count; No++)
        {
            for (int j = 0; j < infos.Count; j++)
            {
                if (objs[No].name.Contains(infos[j].ordinary.id.ToString()))
                {
                    NewSetData(objs[No], infos[j], No);
                    if (No == objs.Count - 1)
                    {
                        if (CurrentLeveId == 0)
                        {
                            CurrentLeveId = infos[j].ordinary.id;
                        }
                    }
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Find returns null if the child "GameObject" is missing, and .gameObject then throws. The
    /// visible effect comes from ChapterParticle, open or closed by isShow.
    /// </summary>
    public void ChangeChapterMaterial(bool isShow, GameObject obj, int level, NewLevelInfo info)
    {
        GameObject _obj = obj.transform.Find("GameObject").gameObject;

        ChapterParticle(obj, isShow);
    }

    /// <summary>
    /// Records a newly opened level; with several, the last one in scene object order wins.
    /// </summary>
    void NewSetData(GameObject obj, NewLevelInfo info, int level)
    {
        if (info.isNewOpen)
        {
            CurrentLeveId = info.ordinary.id;
        }
    }

    /// <summary>
    /// Stars map in reverse: star condition 0 lights xing03, 1 lights xing02 and 2 lights xing01,
    /// and entries beyond three change nothing. A star is lit when the player's record lists that
    /// condition id. A zero star count hides the whole "GameObject" child.
    /// </summary>
    void SetData(GameObject obj, NewLevelInfo info, int level, Dictionary<int, GameObject> lineoutobjs)
    {
        //设置章节特效
        GameObject _obj = obj.transform.Find("GameObject").gameObject;
        GameObject _obj2 = obj.transform.Find("GameObject").gameObject;
        GameObject _xingobj1 = obj.transform.Find("GameObject/xing01").gameObject;
        GameObject _xingobj2 = obj.transform.Find("GameObject/xing02").gameObject;
        GameObject _xingobj3 = obj.transform.Find("GameObject/xing03").gameObject;

        if (info.canEnterOrdinaryLevel)
        {
            ChangeChapterMaterial(true, obj, level, info);
        }
        else
        {
            ChangeChapterMaterial(false, obj, level, info);
        }
        if (info.startCount == 0)
        {
            _obj2.gameObject.SetActive(false);
        }
        else
        {
            // With no player record, isHave stays false for every condition and each star shows
            // its unlit material.
            msg_class.instance_level l = ioo.gameLevelMgr.GetLevelInfo(info.ordinary.id);
            for (int i = 0; i < info.ordinary.star_id.Count; i++)
            {
                bool isHave = false;
                var _szhi = ioo.protoManager.ProtoInstance_StarConMgrTable.get(info.ordinary.star_id[i]);

                if (l != null)
                {
                    for (int j = 0; j < l.stars.Count; j++)
                    {
                        if ((uint)l.stars[j] == _szhi.id)
                        {
                            isHave = true;
                            break;
                        }
                    }

                }
                if (isHave)
                {
                    if (i == 0)
                    {
                        ChapterMaterial(_xingobj3, true);
                    }
                    else if (i == 1)
                    {
                        ChapterMaterial(_xingobj2, true);
                    }
                    else if (i == 2)
                    {
                        ChapterMaterial(_xingobj1, true);
                    }
                }
                else
                {
                    if (i == 0)
                    {
                        ChapterMaterial(_xingobj3, false);
                    }
                    else if (i == 1)
                    {
                        ChapterMaterial(_xingobj2, false);
                    }
                    else if (i == 2)
                    {
                        ChapterMaterial(_xingobj1, false);
                    }
                }
            }
        }

        // A newly opened level becomes the current level, is remembered for the unlock effect, and
        // gets the current-level effect at its local origin.
        if (info.isNewOpen)
        {
            CurrentLeveId = info.ordinary.id;
            JiesuoObj = obj;
            GameObject _obj1 = ioo.efectManager.GetInstance(CurrentEffect);
            _obj1.transform.parent = obj.transform;
            _obj1.transform.localScale = Vector3.one;
            _obj1.transform.localPosition = Vector3.zero;
            _obj1.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }
    /// <summary>
    /// 更新连线的材质
    /// </summary>
    /// <param name="chapterid">Chapterid.</param>
    /// <param name="outlineobjs">Outlineobjs.</param>
    /// <param name="isHight">If set to <c>true</c> is hight.</param>
    void OutLineMaterial(int chapterid, Dictionary<int, GameObject> outlineobjs, bool isHight)
    {
        // Each renderer's materials are replaced by a single one: index 1 when highlighted,
        // otherwise 0. A renderer with too few materials throws inside the try and only logs. The
        // `materials` getter returns per-renderer instances, which are gathered and then indexed.
        if (outlineobjs.ContainsKey(chapterid))
        {
            int _song = 0;
            if (isHight)
            {
                _song = 1;
            }
            GameObject _objline = outlineobjs[chapterid];
            MeshRenderer[] _objlines = _objline.GetComponentsInChildren<MeshRenderer>(true);
            if (_objlines.Length != 0)
            {

                List<Material> _listmaterial = new List<Material>();
                for (int i = 0; i < _objlines.Length; i++)
                {
                    for (int j = 0; j < _objlines[i].materials.Length; j++)
                    {
                        _listmaterial.Add(_objlines[i].materials[j]);
                    }

                    try
                    {
                        _objlines[i].materials = new Material[1];
                        _objlines[i].material = _listmaterial[_song];
                        _listmaterial.Clear();
                    }
                    catch (Exception)
                    {
                        Debug.LogError("连线换材质出错!!!");
                    }
                }
            }
        }
    }

    /// <summary>
    ///给起点特效
    /// </summary>
    /// <param name="obj">起点obj.</param>
    /// <param name="isOpen">是否开启.</param>
    void ChapterParticle(GameObject obj, bool isOpen)
    {
        // The effect from Get is cloned with Instantiate and parented at the node's local origin;
        // if Get returns null, nothing is created.
        string _str = EffectCloseName;
        if (isOpen)
        {
            _str = EffectOpenName;
        }

        GameObject _effect = ioo.efectManager.Get(_str);
        if (_effect != null)
        {
            GameObject _effect1 = UnityEngine.Object.Instantiate(_effect) as GameObject;

            _effect1.transform.parent = obj.transform;
            _effect1.transform.localPosition = Vector3.zero;
            _effect1.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }

    /// <summary>
    /// Keeps one material per renderer, index 0 when highlighted and 1 otherwise, the opposite of
    /// OutLineMaterial. Renderers with fewer than two materials are skipped, so index 1 exists for
    /// each renderer that is changed.
    /// </summary>
    void ChapterMaterial(GameObject obj, bool isHight)
    {
        int _song = 1;
        if (isHight)
        {
            _song = 0;
        }
        MeshRenderer[] _objs = obj.GetComponentsInChildren<MeshRenderer>(true);
        if (_objs.Length != 0)
        {

            List<Material> _listmaterial = new List<Material>();
            for (int i = 0; i < _objs.Length; i++)
            {
                if (_objs[i].materials.Length < 2)
                {
                    continue;
                }
                for (int j = 0; j < _objs[i].materials.Length; j++)
                {
                    _listmaterial.Add(_objs[i].materials[j]);
                }
                try
                {
                    _objs[i].materials = new Material[1];
                    _objs[i].material = _listmaterial[_song];
                    _listmaterial.Clear();
                }
                catch (Exception)
                {
                    Debug.LogError("关卡换材质出错!!!");
                }

            }
        }
    }

    void CreateNewLevel(GameObject pobj)
    {
        string _effect = string.Empty;
        GameObject effectObj = ioo.efectManager.GetInstance(_effect);
        effectObj.transform.parent = pobj.transform;
        effectObj.transform.localScale = Vector3.one;
        effectObj.transform.localPosition = Vector3.zero;
    }
    /// <summary>
    /// A closed level gets the Effect name; an open one gets Effect00 to Effect08 by effectNumber 0
    /// to 8, while any other number leaves the name null before GetInstance.
    /// </summary>
    void CreateEffect(bool isOpen, int effectNumber, GameObject pobj, NewLevelInfo info)
    {
        string _effect = null;
        if (isOpen == false)
        {
            _effect = Effect;
        }
        else
        {
            switch (effectNumber)
            {
                case 1: _effect = Effect01; break;
                case 2: _effect = Effect02; break;
                case 3: _effect = Effect03; break;
                case 4: _effect = Effect04; break;
                case 5: _effect = Effect05; break;
                case 6: _effect = Effect06; break;
                case 7: _effect = Effect07; break;
                case 8: _effect = Effect08; break;
                case 0: _effect = Effect00; break;
            }
        }
        GameObject effectObj = ioo.efectManager.GetInstance(_effect);
        effectObj.transform.parent = pobj.transform;
        effectObj.transform.localScale = Vector3.one;
        effectObj.transform.localPosition = Vector3.zero;
        effectObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }
    /// <summary>
    /// Copies the dictionary values into a list so they can be indexed; the order follows
    /// dictionary enumeration, not level id.
    /// </summary>
    void InitializenNewLevelData(List<NewLevelInfo> allLevel, List<msg_class.instance_level> enterLevel, Dictionary<int, Protoinstance_level> tabs)
    {
        List<Protoinstance_level> tab = new List<Protoinstance_level>();
        foreach (var t in tabs.Values)
        {
            tab.Add(t);
        }
        for (int i = 0; i < tabs.Count; i++)
        {
            NewLevelInfo level = new NewLevelInfo();
            level.ordinary = tab[i];

            var _info = ioo.gameLevelMgr.GetLevelInfo(level.ordinary.id);
            level.startCount = _info == null ? 0 : _info.stars.Count;

            OtherNewLevel(ref level, enterLevel);
            if (_info == null)
            {
                level.puzzle.Clear();
                level.treasureCount = 0;
                level.clear_boss = false;
            }
            else
            {
                level.puzzle = _info.map_fragment;
                level.treasureCount = _info.stone_num;
                level.clear_boss = _info.black_state > 0;
            }
            allLevel.Add(level);
        }
    }
    /// <summary>
    /// Scans the whole player list. A matching record makes the level enterable; a positive score
    /// marks it passed, and a score of exactly 0 marks it newly opened. If ids repeat, the last
    /// matching record decides isNewOpen.
    /// </summary>
    void OtherNewLevel(ref NewLevelInfo level, List<msg_class.instance_level> enterLevel)
    {
        level.canEnterOrdinaryLevel = false;
        for (int j = 0; j < enterLevel.Count; j++)
        {
            if ((uint)enterLevel[j].levelid == level.ordinary.id)
            {
                level.canEnterOrdinaryLevel = true;
                if (enterLevel[j].score > 0)
                {
                    level.passOrdinaryLevel = true;
                }
                if (enterLevel[j].score == 0)
                {
                    level.isNewOpen = true;
                }
                else
                {
                    level.isNewOpen = false;
                }
            }
        }
    }



    /// <summary>
    /// Stores the chapter id in chaID and returns it; InitCustomsPass calls it after the level data
    /// is built.
    /// </summary>
    public int GetChapterID(int chapterid)
    {
        chaID = chapterid;
        return chaID;
    }

    public int chaID;


    /// <summary>
    /// A cached list of infos' values, filled lazily by GetAllChapter and cleared by
    /// InitializeData.
    /// </summary>
    private List<ChapterInfo> m_allChapter = new List<ChapterInfo>();
    /// <summary>
    /// Loads the world row, creates the world effects, then one ChapterInfo per scene chapter slot
    /// with its wards, lock, paths and island, stores each in infos and allChapter, and finally
    /// calls Initial synchronously.
    /// </summary>
    void _InitializeDatata(Action callBack, int worldID, int chapterType)
    {
        //世界数据
        worldTabel = ioo.protoManager.Protoselectlevel_Data.get(worldID);
        lastWorld = worldTabel;

        //世界的特效
        GetEffect(ref levelSelectEffectObject, worldTabel.levelSelectEffectName, Vector3.zero, changeLevelInfo.transform, 0, false);
        GetEffect(ref chapterLine, worldTabel.chapterLineParentName, Vector3.zero, changeLevelInfo.chapterLineParentPosition.transform, 0, false);
        //重置章节
        if (infos == null || allChapter == null)
        {
            infos = new Dictionary<string, ChapterInfo>();
            allChapter = new Dictionary<int, string>();
        }

        //天空盒材质
        changeLevelInfo.skyBox.renderer.material = changeLevelInfo.skyBoxMatera[changeLevelInfo.ordinarySkyBoxMat];
        Dictionary<int, List<Protoinstance_level>> chapterTable = InitializeTableData(chapterType);
        var enterLevel = ioo.gameLevelMgr.listGameLevel;

        var chapterPositions = changeLevelInfo.chapterInfo;
        // The slot index also indexes worldTabel.chaapter_id, so the world list needs at least as
        // many entries as there are slots. A slot whose chapter has no table rows is skipped
        // without an entry, leaving a gap in allChapter.
        for (int index = 0; index < chapterPositions.Length; index++)
        {
            var chapter = chapterPositions[index];
            ChapterInfo info = new ChapterInfo();
            info.ID = index;
            info.chapterID = worldTabel.chaapter_id[index];
            info.level = new List<LevelInfo>();

            if (!chapterTable.ContainsKey(info.chapterID))
            {
                continue;
            }

            InitializeLevelData(info, enterLevel, chapterTable[info.chapterID]);
            GetEffect(ref info.ordinaryWardObject, worldTabel.wardName, chapter.wardObjectPoint.transform.position, chapter.wardObjectPoint.transform, index);
            GetEffect(ref info.ordinaryActiveWardObject, worldTabel.activeWardName, chapter.wardObjectPoint.transform.position, chapter.wardObjectPoint.transform, index);

            info.lastCameraPath = chapter.lastCameraPath;
            info.nextCameraPath = chapter.nextCameraPath;
            info.chapterObjece = chapter.island;
            // The child is looked up by the path "GameObject/" plus the world's name; a missing
            // child makes .gameObject throw and stops the build.
            info.enterChapter = info.chapterObjece.transform.Find("GameObject/" + worldTabel.enterChapterShowHide).gameObject;
            info.levelPoint = chapter.levelRotPoint;
            info.rotObject = changeLevelInfo.chapterInfo[index].rotObject;
            // The island's rotation component is turned off while building; ExitChapterCoroutine
            // enables it again.
            info.rotObject.enabled = false;
            info.enterChapter.SetActive(false);

            //章节的特效-> 锁
            GetEffect(ref info.lockObject, worldTabel.chapterLockName, info.chapterObjece.transform.position, info.chapterObjece.transform, index);
            info.lockObject.gameObject.SetActive(true);
            // The world offset is rotated by the lock's own rotation, e.g. excursion (0,1,0) with
            // an identity rotation moves the lock one unit up.
            info.lockObject.transform.position += info.lockObject.transform.rotation * worldTabel.chapterLockExcursion;

            //根据顺序更新一个cache

            if (infos.ContainsKey(info.chapterObjece.name) || allChapter.ContainsKey(index))
            {
                infos[info.chapterObjece.name] = info;
                allChapter[index] = info.chapterObjece.name;
            }
            else
            {
                infos.Add(info.chapterObjece.name, info);
                allChapter.Add(index, info.chapterObjece.name);
            }
            SetChapterActive(info);
        }

        initi = false;
        Initial(callBack);
    }
    /// <summary>
    /// Finds the chapter whose last level belongs to the given table chapter_id, reading hero or
    /// ordinary rows, from m_allChapter when filled and from infos otherwise; returns null when
    /// nothing matches. Each chapter needs at least one level, or the index throws.
    /// </summary>
    public ChapterInfo GetChapter(int chapterID, bool hero)
    {
        if (m_allChapter.Count > 0)
        {
            for (int i = 0; i < m_allChapter.Count; i++)
            {
                if (hero)
                {
                    if (m_allChapter[i].level[m_allChapter[i].level.Count - 1].hero.chapter_id == chapterID)
                    {
                        return m_allChapter[i];
                    }
                }
                else
                {
                    if (m_allChapter[i].level[m_allChapter[i].level.Count - 1].ordinary.chapter_id == chapterID)
                    {
                        return m_allChapter[i];
                    }
                }
            }
        }
        else {
            foreach (var c in infos)
            {
                 if (hero)
                {
                    if (c.Value.level[c.Value.level.Count - 1].hero.chapter_id == chapterID)
                    {
                        return c.Value;
                    }
                }
                else
                {
                    if (c.Value.level[c.Value.level.Count - 1].ordinary.chapter_id == chapterID)
                    {
                        return c.Value;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Entry point for a world: stores the ChangeLevelInfo, clears the chapter caches and load
    /// counters, then builds everything and ends in Initial, which runs the callback.
    /// </summary>
    public void InitializeData(GameObject selectObj, Action callBack, int worldID, int chapterType)
    {
        changeLevelInfo = selectObj.GetComponent<ChangeLevelInfo>();
        ioo.uiManager.SelectLevelScene = selectObj;
        if (allChapter != null && allChapter != null)
        {
            allChapter.Clear();
            infos.Clear();
        }
        m_allChapter.Clear();
        maxloadValue = 0;
        currloadValue = 0;
        _InitializeDatata(callBack, worldID, chapterType);
    }
    /// <summary>
    /// Filled from infos only when empty, so it keeps the old entries until InitializeData clears
    /// it.
    /// </summary>
    public List<ChapterInfo> GetAllChapter
    {
        get
        {
            if (m_allChapter.Count == 0)
            {
                foreach (var c in infos)
                {
                    m_allChapter.Add(c.Value);
                }
            }
            return m_allChapter;
        }
    }

    /// <summary>
    /// Returns the first world id, in table enumeration order, for which the Lua check returns
    /// exactly false; 0 when every result is true or not a bool.
    /// </summary>
    public int GetNextOpenWorldID
    {
        get {
            var dic =ioo.protoManager.Protoselectlevel_Data.get();
            int openWord = 0;
            foreach (var kv in dic)
            {
                if ((LuaManager._instance.CallMethodLua("HaveDonePasstLastLevel", "PanelSelectLevel", kv.Key)[0] as bool?) == false)
                {
                     openWord = kv.Key;
                     break;
                }
            }
           return openWord;
        }
    }

    /// <summary>
    /// A negative chapterID, the default -1, returns every row; a non-negative one returns only
    /// that chapter's rows; a null dictionary returns an empty list.
    /// </summary>
    public List<Protoinstance_level> GetDictionaryAllLevel(Dictionary<int, Protoinstance_level> dic, int chapterID = -1)
    {
        List<Protoinstance_level> _levelobj = new List<Protoinstance_level>();
        if (dic != null)
        {
            foreach (var item in dic)
            {
                if (chapterID >= 0 && chapterID == item.Value.chapter_id)
                {
                    _levelobj.Add(item.Value);
                }
                else if (chapterID < 0)
                {
                    _levelobj.Add(item.Value);
                }
            }
        }
        return _levelobj;
    }


    /// <summary>
    /// While any of these panels is open and active, CheckCanClick3dObject blocks swipes on the 3D
    /// scene.
    /// </summary>
    private string[] cantClick3DOnShowPanel = new string[] { "PanelLevelInfo", "panelGetAward", "PanelSeniority", "PanelSeniority", "panelFunctionOpanel" };

    private List<Protochapter_star_reward> _getChapterStarReward;
    /// <summary>
    /// Built once from the reward table and then reused; later table changes are not picked up.
    /// </summary>
    public List<Protochapter_star_reward> GetChapterStarReward
    {
        get { if (_getChapterStarReward == null) {
                var _chapterStarReward = ioo.protoManager.Protochapter_starRewardMgrTable.get();
                List<Protochapter_star_reward> _cStarReward = new List<Protochapter_star_reward>();
                foreach (var item in _chapterStarReward)
                {
                    _cStarReward.Add(item.Value);
                }
                _getChapterStarReward = _cStarReward;
            }
            return _getChapterStarReward; }
    }
    public void ClearList(IList list)
    {
        if (list != null)
        {
            list.Clear();
        }
    }
    /// <summary>
    /// 停止触发事件
    /// </summary>
    public bool StopTrigger3DEvent
    {
        get { return stopTrigger3DEvent; }
        set { stopTrigger3DEvent = value; }
    }
    bool isClick3dObject = true;

    /// <summary>
    /// Returns every reward row with the given type and table chapter id, in cached order; empty
    /// when none match.
    /// </summary>
    public List<Protochapter_star_reward> GetChapter_Star_Reward_ByChapterID(int table_chapter_ID, int awardType)
    {
        List<Protochapter_star_reward> _result = new List<Protochapter_star_reward>();
        for (int i = 0; i < GetChapterStarReward.Count; i++)
        {
            if (GetChapterStarReward[i].type == awardType && GetChapterStarReward[i].chapter_id == table_chapter_ID)
            {
                _result.Add(GetChapterStarReward[i]);
            }
        }

        return _result;
    }

    /// <summary>
    /// Returns the first reward row for that chapter and exact star count, or null.
    /// </summary>
    public Protochapter_star_reward GetChapter_Star_Reward_ByStarCount(int table_chapter_ID, int star_count)
    {
        List<Protochapter_star_reward> _result = new List<Protochapter_star_reward>();
        for (int i = 0; i < GetChapterStarReward.Count; i++)
        {
            if (GetChapterStarReward[i].chapter_id == table_chapter_ID && GetChapterStarReward[i].star_count == star_count)
            {
                return GetChapterStarReward[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Linear search of AllLevel by table id; null when absent or before InitCustomsPass has run.
    /// </summary>
    public NewLevelInfo GetEnterLevel(int levelid)
    {
        for (int i = 0; i < AllLevel.Count; i++)
        {
            if (AllLevel[i].ordinary.id == levelid)
            {
                return AllLevel[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 初始化选择关卡界面
    /// </summary>
    /// <param name="worldID"></param>
    /// <param name="chapterId"></param>
    public void InitCustomsPass(int worldID, int chapterId, Action callBack)
    {
        // Cleared so that SetDataLevel can fall back to the last scene object's level when no
        // level is newly opened.
        CurrentLeveId = 0;
        _InitCustomsPass(worldID, chapterId, callBack);
        GetChapterID(chapterId);
    }

    /// <summary>
    /// The parent is set only when it converts to true, which for a Unity object means not null and
    /// not destroyed. The name gets "_" plus id, e.g. "x" with id 2 becomes "x_2". The result is
    /// left inactive for the caller to show.
    /// </summary>
    private void GetEffect(ref GameObject target, string effectName, Vector3 pos, Transform parentObj, int id, bool setPosition = true)
    {
        GameObject go = ioo.efectManager.GetInstance(effectName);
        if (setPosition)
            go.transform.position = pos;
        if ((bool)parentObj)
            go.transform.parent = parentObj;
        target = go;
        target.name += "_" + id;
        target.SetActive(false);
    }

    /// <summary>
    /// Other chapter islands are shown or hidden whole; the current chapter keeps its island and
    /// only its wards change. Hiding also hides chapterLine; showing re-applies each chapter's ward
    /// state.
    /// </summary>
    private void VisibleAllChapter(bool b)
    {
        foreach (var item in infos)
        {
            if (item.Value.ID != currChapter.ID)
            {
                item.Value.chapterObjece.SetActive(b);
            }
            else
            {
                item.Value.SetWardVisble(b);
            }
            if (b)
            {
                SetChapterActive(item.Value);
            }
            else
            {
                chapterLine.SetActive(b);
            }
        }
    }

    public void ChangeHero(bool b)
    {
    }
    /// <summary>
    /// All four ward objects are hidden first. In hero mode a non-special chapter then stays bare,
    /// as does a chapter missing either ordinary ward. An enterable, level-sufficient chapter shows
    /// the active ward without the lock; any other shows the plain ward with the lock.
    /// </summary>
    private void SetChapterActive(ChapterInfo chapter)
    {
        if (chapter.ordinaryWardObject != null)
        {
            chapter.ordinaryWardObject.SetActive(false);
        }
        if (chapter.heroWardObject != null)
        {
            chapter.heroWardObject.SetActive(false);
        }

        if (chapter.ordinaryActiveWardObject != null)
        {
            chapter.ordinaryActiveWardObject.SetActive(false);
        }
        if (chapter.heroActiveWardObject != null)
        {
            chapter.heroActiveWardObject.SetActive(false);
        }
        if (isHero && !chapter.special)
        {
            return;
        }
        if (chapter.ordinaryActiveWardObject == null || chapter.ordinaryWardObject == null)
        {
            return;
        }
        if (chapter.canEnter && chapter.isInsufficient)
        {
            chapter.ordinaryActiveWardObject.SetActive(true);
            if (chapter.lockObject != null)
            {
                chapter.lockObject.SetActive(false);
            }
        }
        else
        {
            chapter.ordinaryWardObject.SetActive(true);
            if (chapter.lockObject != null)
            {
                chapter.lockObject.SetActive(true);
            }
        }
    }

    private void SetLevelActive(LevelInfo level, GameObject chpterObject, int id, bool b)
    {
        ShowLevel(level, chpterObject, id, b);
    }
    /// <summary>
    /// Sets the click tag, adds a Rigidbody and SphereCollider when missing so raycasts can hit the
    /// node, keeps the body kinematic without gravity, and sets the layer named in ChangeLevelInfo.
    /// </summary>
    private void SetLevelClick(GameObject level, int id, bool b)
    {
        level.tag = changeLevelInfo.clickLevelTagName;
        if (!level.rigidbody)
            level.gameObject.AddComponent<Rigidbody>();
        if (!level.collider)
            level.gameObject.AddComponent<SphereCollider>();
        level.rigidbody.useGravity = false;
        level.rigidbody.isKinematic = true;
        level.layer = LayerMask.NameToLayer(changeLevelInfo.notClickLevelLayerName);
    }
    /// <summary>
    /// Each call adds one to maxloadValue, so after EnterShow it equals the number of level nodes
    /// shown.
    /// </summary>
    void SetLevelVisible(GameObject lObject, GameObject[] lines, LevelInfo level, int id, bool b)
    {
        maxloadValue++;
        lObject.SetActive(true);
        SetLevelClick(lObject, id, b);
        level.SetLineObjectActive(true);
    }
    /// <summary>
    /// Creates the node effect at the slot's node position under the node's parent, left hidden
    /// until SetLevelVisible activates it.
    /// </summary>
    GameObject GetLevelPoint(string pname, int id)
    {
        GameObject _obj = null;
        var data = changeLevelInfo.chapterInfo[currChapterID].infos[id];
        GetEffect(ref _obj, pname, data.nodePosition.transform.position, data.nodePosition.transform.parent, id);
        return _obj;
    }

    /// <summary>
    /// GetComponentsInChildren includes the root at index 0, which is skipped, e.g. a root with
    /// three children gives three line objects. Returns null when the slot has no line anchor.
    /// </summary>
    GameObject[] GetLevelLine(string lname, int id)
    {
        GameObject[] _line = null;
        var data = changeLevelInfo.chapterInfo[currChapterID].infos[id];
        if (data.nextLinePosition != null)
        {
            var transforms = data.nextLinePosition.GetComponentsInChildren<Transform>();
            _line = new GameObject[transforms.Length - 1];
            for (int i = 1; i < transforms.Length; i++)
            {
                GetEffect(ref _line[i - 1], lname, transforms[i].position, transforms[i].parent, currLevelID);
            }
        }
        return _line;
    }
    /// <summary>
    /// Hides what the level showed before and the chapter's lock. An enterable level gets a number
    /// effect unless its node is a big-level node, and the active node and line; others get the
    /// inactive ones. Node and line objects are created once and cached on the LevelInfo.
    /// </summary>
    private void ShowLevel(LevelInfo level, GameObject chpterObject, int id, bool b)
    {
        level.HideAll();
        currChapter.lockObject.SetActive(false);
        var data = changeLevelInfo.chapterInfo[currChapterID].infos[id];
        if (isHero)
        {
        }
        else
        {
            if (level.canEnterOrdinaryLevel)
            {
                if (!data.nodePosition.name.Contains(worldTabel.bigLevelEffectName))
                {
                    //添加文字特效
                    GameObject levelNumberObj = ioo.efectManager.GetInstance(worldTabel.levelNumber + (id + 1).ToString("d2"));
                    levelNumberObj.transform.parent = changeLevelInfo.transform;
                    level.numObj.Add(levelNumberObj);
                    levelNumberObj.transform.position = data.nodePosition.transform.position;
                }
                if (level.levelActiveObject == null)
                {
                    var _name = worldTabel.levelActiveEffectName;
                    if (data.nodePosition.name.Contains(worldTabel.bigLevelEffectName))
                        _name = worldTabel.bigLevelActiveEffectName;
                    level.levelActiveObject = GetLevelPoint(_name, id);
                }
                if (level.nexLevelActiveLineObject == null)
                {
                    level.nexLevelActiveLineObject = GetLevelLine(worldTabel.levelActiveObjectLineName, id);
                }
                SetLevelVisible(level.levelActiveObject, level.nexLevelActiveLineObject, level, id, b);
                // Each enterable level overwrites the saved index, so after EnterShow's loop it
                // holds the last enterable slot.
                currLevelID = id;
            }
            else
            {
                if (level.levelObject == null)
                {
                    var _name = worldTabel.levelNotActiveEffectName;
                    if (data.nodePosition.name.Contains(worldTabel.bigLevelEffectName))
                        _name = worldTabel.bigLevelNotActiveEffectName;
                    level.levelObject = GetLevelPoint(_name, id);
                }
                if (level.nextLevelLineObject == null)
                {
                    level.nextLevelLineObject = GetLevelLine(worldTabel.levelObjectLineName, id);
                }

                SetLevelVisible(level.levelObject, level.nextLevelLineObject, level, id, b);
            }
        }
        // Turns the level's objects toward the chapter island after they are placed.
        level.ObjLookAtPoint(chpterObject.transform);
    }
    /// <summary>
    /// Reads the table chapter id from the chapter's first level, hero or ordinary by isHero; the
    /// chapter needs at least one level.
    /// </summary>
    public int GetTabChapterID(ChapterInfo c)
    {
        if (isHero)
        {
            return c.level[0].hero.chapter_id;
        }
        return c.level[0].ordinary.chapter_id;
    }

    /// <summary>
    /// Pads single digits, e.g. 7 gives "07" and 12 gives "12"; any value of 9 or less gets the
    /// zero, so -5 gives "0-5".
    /// </summary>
    public string AddZero(int num)
    {
        return num > 9 ? num.ToString() : "0" + num;
    }
    /// <summary>
    /// Unsubscribes input, stops coroutines, drops to NONE and sets Camera.main to 60; the chapter
    /// data is kept.
    /// </summary>
    public void Reset()
    {
        ClearEvents();
        StopAllCoroutines();
        currState = CameraState.NONE;
        Camera.main.fieldOfView = 60;
    }
    /// <summary>
    /// Same as Reset, but also hides the selected level's objects and clears both chapter
    /// dictionaries, which must already exist.
    /// </summary>
    public void DestorySelectLevel()
    {
        ClearEvents();
        StopAllCoroutines();
        currState = CameraState.NONE;
        Camera.main.fieldOfView = 60;
        if (currLevel != null)
        {
            currLevel.HideAll();

        }
        allChapter.Clear();
        infos.Clear();
    }
    public void RevertCameraFOV()
    {
        mainCamera.fieldOfView = srcFov;
    }
    /// <summary>
    /// Subscribes to scene clears and UI presses; OnDisable removes the same handlers.
    /// </summary>
    void OnEnable()
    {
        SceneManager.onSceneClear += OnSceneClear;
        UICamera.onPress += On_Press;
    }

    /// <summary>
    /// isClick3dObject is true only when the pressed object's name contains "__UI Root"; any other
    /// press leaves it false.
    /// </summary>
    void On_Press(GameObject go, bool state)
    {
        if (go.name.Contains("__UI Root"))
        {
            isClick3dObject = true;
        }
        else
        {
            isClick3dObject = false;
        }
    }

    /// <summary>
    /// Stops coroutines, unsubscribes everything, restores the FOV saved in srcFov, hides the
    /// selected level and empties the chapter dictionaries.
    /// </summary>
    public void OnDisable()
    {
        StopAllCoroutines();
        ClearEvents();
        SceneManager.onSceneClear -= OnSceneClear;
        UICamera.onPress -= On_Press;
        if (mainCamera != null)
        {
            mainCamera.fieldOfView = srcFov;
        }
        if (currLevel != null)
        {
            currLevel.HideAll();
        }
        if (allChapter != null)
        {
            allChapter.Clear();
        }
        if (infos != null)
        {
            infos.Clear();
        }
    }
    /// <summary>
    /// Flags whetherEnterLevel so the next Initial reopens the level view if currLevel survives,
    /// and empties the chapter caches.
    /// </summary>
    private void OnSceneClear(int sceneID, int chunkID)
    {
        currState = CameraState.NONE;
        whetherEnterLevel = true;
        if (allChapter != null)
        {
            allChapter.Clear();
        }
        if (infos != null)
        {
            infos.Clear();
        }
        StopAllCoroutines();
    }
    /// <summary>
    /// 判断当前点击是否可以3D场景进行点击
    /// </summary>
    private bool CheckCanClick3dObject()
    {
        if (!isClick3dObject)
            return !isClick3dObject;
        for (int i = 0; i < cantClick3DOnShowPanel.Length; i++)
        {
            if (ioo.uiManager.getUIPanelState(cantClick3DOnShowPanel[i]) && ioo.uiManager.getUIPanel(cantClick3DOnShowPanel[i]).obj.activeSelf)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Acts only while PanelSelectLevel or PanelEnterLevel is open and in SELECTLEVEL. Left and
    /// right wrap X: with step 30 and limits 0 to 360, a left swipe at 10 gives -20, which jumps to
    /// 360. Up and down clamp Y at its limits instead.
    /// </summary>
    void On_Swipe(Gesture gesture)
    {
        if (!ioo.uiManager.getUIPanelState("PanelSelectLevel") && !ioo.uiManager.getUIPanelState("PanelEnterLevel"))
        {
            return;
        }
        if (CheckCanClick3dObject())
        {
            return;
        }
        if (currState == CameraState.FAR)
        {
        }
        else if (currState == CameraState.SELECTLEVEL)
        {
            if (gesture.swipe == EasyTouch.SwipeType.Left)
            {
                selectLevelRotX -= changeLevelInfo.selectLevelAddRotX;
                selectLevelRotX = selectLevelRotX < changeLevelInfo.selectLevelMinLimitRotX ? changeLevelInfo.selectLevelMaxLimitRotX : selectLevelRotX;
            }
            else if (gesture.swipe == EasyTouch.SwipeType.Right)
            {
                selectLevelRotX += changeLevelInfo.selectLevelAddRotX;
                selectLevelRotX = selectLevelRotX > changeLevelInfo.selectLevelMaxLimitRotX ? changeLevelInfo.selectLevelMinLimitRotX : selectLevelRotX;
            }
            else if (gesture.swipe == EasyTouch.SwipeType.Down)
            {
                selectLevelRotY += changeLevelInfo.selectLevelAddRotY;
                selectLevelRotY = selectLevelRotY > changeLevelInfo.selectLevelMaxLimitRotY ? changeLevelInfo.selectLevelMaxLimitRotY : selectLevelRotY;
            }
            else if (gesture.swipe == EasyTouch.SwipeType.Up)
            {
                selectLevelRotY -= changeLevelInfo.selectLevelAddRotY;
                selectLevelRotY = selectLevelRotY < changeLevelInfo.selectLevelMinLimitRotY ? changeLevelInfo.selectLevelMinLimitRotY : selectLevelRotY;
            }
        }

    }
    // lua的event ID
    public const string LUA_CLICK_CHAPTER = "LUA_CLICK_CHAPTER";
    public const string LUA_CHANGE_CHAPTER = "LUA_CHANGE_CHAPTER";
    public const string LUA_CLICK_LEVEL = "LUA_CLICK_LEVEL";
    public const string LUA_ON_INITIAL_OVER = "LUA_ON_INITIAL_OVER";
    public const string LUA_ON_REFRESH_CHAPTER = "LUA_ON_REFRESH_CHAPTER";
    public const string LUA_EVENT_ONCLICK = "LUA_EVENT_ONCLICK";
    public const string LUA_OPEN_NEXTWORLD = "LUA_OPEN_NEXTWORLD";
    /// <summary>
    /// Walks infos in dictionary order, adding one per enterable special chapter and subtracting
    /// one, floored at 0, per enterable ordinary one, so order matters. [ordinary, special] gives 0
    /// then 1 and returns true, while [special, ordinary] gives 1 then 0 and returns false.
    /// </summary>
    bool SpecialSceneEnter()
    {
        int _maxChapterReduce;
        _maxChapterReduce = 0;
        foreach (var c in infos)
        {
            if (c.Value.special && c.Value.canEnter)
            {
                _maxChapterReduce++;
            }
            else if (!c.Value.special && c.Value.canEnter)
            {
                _maxChapterReduce--;
                _maxChapterReduce = Mathf.Max(_maxChapterReduce, 0);
            }
        }
        if (_maxChapterReduce == 0)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// In NEAR only: left swipe goes to the next chapter, right swipe to the previous one, and both
    /// are ignored when SpecialSceneEnter is true.
    /// </summary>
    void On_SwipeEnd(Gesture gesture)
    {
        if (!ioo.uiManager.getUIPanelState("PanelSelectLevel") && !ioo.uiManager.getUIPanelState("PanelEnterLevel"))
        {
            return;
        }
        if (CheckCanClick3dObject())
        {
            return;
        }

        if (_currState == CameraState.NEAR)
        {
            if (SpecialSceneEnter())
            {
                return;
            }
            if (gesture.swipe == EasyTouch.SwipeType.Left)
            {
                NextChapter();
            }
            else if (gesture.swipe == EasyTouch.SwipeType.Right)
            {
                LastChapter();
            }
        }
    }
    void On_Click(GameObject go)
    {}
    /// <summary>
    /// Returns "-100" for a closed ordinary level or "-200" for a closed hero level, whatever the
    /// stamina. An open level with enough stamina returns its id and caches the next world to open;
    /// with too little, e.g. physical 10 against cost 12, it returns "0". currLevel must be set.
    /// </summary>
    public string LoadLevel()
    {
        int _levelID = 0;
        Protoinstance_level _level = null;
        if (isHero)
        {
            _level = currLevel.hero;
            if (!currLevel.canEnterHeroLevel)
            {
                _levelID = -200;
            }
        }
        else
        {
            _level = currLevel.ordinary;
            if (!currLevel.canEnterOrdinaryLevel)
            {
                _levelID = -100;
            }
        }
        int _pValue = ioo.roleAttrManager.physical;
        int _pConsume = _level.physical_lost;
        int _residual = _pValue - _pConsume;
        if (_residual >= 0 && _levelID >= 0)
        {
            _levelID = _level.id;
            getNextOpenWorldID = GetNextOpenWorldID;
        }
        else if (_residual<0&&_levelID>=0)
        {
            _levelID = 0;
        }
        return _levelID.ToString();
    }
    /// <summary>
    /// A negative index becomes 0, and an index missing from allChapter throws
    /// KeyNotFoundException. A special chapter triggers the guide before the index is saved.
    /// </summary>
    private ChapterInfo SelectChapte(int chapterId)
    {
        chapterId = Mathf.Max(chapterId, 0);
        ChapterInfo info = infos[allChapter[chapterId]];
        currChapter = info;
        currState = CameraState.NEAR;
        if (currChapter.special)
        {
            ComerGulid();
        }
        currChapterID = chapterId;
        return info;
    }

    /// <summary>
    /// Checks the guide steps in order and runs only the first branch that matches. The first
    /// branch also requires panelNewHand not already showing, and the last requires
    /// PanelSelectLevel to be open.
    /// </summary>
    private void ComerGulid()
    {
        if (ioo.roleAttrManager.RightOperationMove((int)NewHand.SENSASION_STAR_B) == 0)
        {
            if (!ioo.uiManager.getUIPanelState("panelNewHand"))
            {
                LuaManager._instance.CallMethodLua("TypeInfo", "panelNewHand", 3);
                LuaManager._instance.CallMethodLua("ChangeMianDescribe", "panelNewHand", 8, new Vector3(281, 789, 5), 12225, true);
                LuaManager._instance.CallMethodLua("OneNewEffent", "panelNewHand", new Vector3(-27.7f, 9.6f, 0f), new Vector3(0f, 180f, 0f));
                ioo.uiManager.showNewcomerPanel("panelNewHand", 4);
            }
        }
        else if (ioo.roleAttrManager.RightOperationMove((int)NewHand.SENSASION_STAR_C) == 0)
        {
            LuaManager._instance.CallMethodLua("TypeInfo", "panelNewHand", 0);
            ioo.uiManager.showNewcomerPanel("panelNewHand", 2);
        }
        else if (ioo.roleAttrManager.RightOperationMove((int)NewHand.SENSASION_STAR_C) == 1 && ioo.roleAttrManager.RightOperationMove((int)NewHand.CHECK_POWERLIMIT) == 0)
        {
            LuaManager._instance.CallMethodLua("TypeInfo", "panelNewHand", 0);
            ioo.uiManager.showNewcomerPanel("panelNewHand", 2);
        }
        else if (ioo.roleAttrManager.RightOperationMove((int)NewHand.CHECK_POWERLIMIT) == 1 && ioo.roleAttrManager.RightOperationMove((int)NewHand.CHECK_POWERLIMIT_B) == 0 && ioo.uiManager.getUIPanelState("PanelSelectLevel"))
        {
            LuaManager._instance.CallMethodLua("NewcomerPositionSenecd", "panelNewHand", 9, new Vector3(820, 426, 0), 0.3f, 0.8f);
            LuaManager._instance.CallMethodLua("MYNextC", "panelNewHand", 9, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f));
            LuaManager._instance.CallMethodLua("TypeInfo", "panelNewHand", 4);
            ioo.uiManager.showNewcomerPanel("panelNewHand", 2);
        }
    }

    /// <summary>
    /// Acts only in SELECTLEVEL with an index inside the chapter's levels; it aligns
    /// selectLevelRotX with the active object's yaw and plays the select sound.
    /// </summary>
    public void SelectLevel(int index)
    {
        if (currState == CameraState.SELECTLEVEL && index >= 0 && index < currChapter.level.Count)
        {
            currLevel = currChapter.level[index];
            currLevelID = index;
            selectLevelRotX = currLevel.GetCurrentActiveObject(isHero).transform.rotation.eulerAngles.y;
            ioo.audioManager.PlayShort(worldTabel.selectLevelAudioName, false, false);
        }
    }

    /// <summary>
    /// 获取当前章节第一个关卡的信息
    /// </summary>
    public Protoinstance_level GetCurrChapterInfo
    {
        // Needs currChapter with at least one level.
        get
        {
           return currChapter.level[0].ordinary;
        }
    }

    /// <summary>
    /// Looks up currentLevelID only while currnewLevel is null; once found it stays cached even if
    /// currentLevelID changes, and with no match the null result throws here.
    /// </summary>
    public Protoinstance_level GetCurrLevelInfo
    {
        get {
            if (currnewLevel == null)
            {
                GetNewLevelInfo(currentLevelID);
            }
            return currnewLevel.ordinary;
        }
    }
    /// <summary>
    /// 获取关卡信息
    /// </summary>
    public void GetNewLevelInfo(int levelid)
    {
        foreach (var item in AllLevel)
        {
            if (item.ordinary.id == levelid)
            {
                currnewLevel = item;
            }
        }
    }

    /// <summary>
    /// Takes sorted control point 0 of the next path, or point 1 of the previous path when there is
    /// no next path. The comparison swaps when the right name's final digit is smaller, so "p2",
    /// "p0", "p1" sort to p0, p1, p2. Only the last character is read, so "p10" sorts as 0, and a
    /// non-digit throws FormatException.
    /// </summary>
    CameraPathBezierControlPoint GetCurrChapterNextCameraPathBezierControlPoint()
    {
        int index = currChapter.nextCameraPath == null ? 1 : 0;
        CameraPathBezierAnimator CameraPathBezier = currChapter.nextCameraPath == null ? currChapter.lastCameraPath : currChapter.nextCameraPath;

        CameraPathBezierControlPoint[] arrays = CameraPathBezier.GetComponentsInChildren<CameraPathBezierControlPoint>();
        Sort(arrays, delegate (CameraPathBezierControlPoint left, CameraPathBezierControlPoint right)
        {
            int leftOrder = int.Parse(left.name[left.name.Length - 1].ToString());
            int rightOrder = int.Parse(right.name[right.name.Length - 1].ToString());

            return rightOrder < leftOrder;
        });
        return arrays[index];
    }

    /// <summary>
    /// After stopping the path it waits a frame, sets the camera 2 units toward -z from the point,
    /// and waits again. For about one second each frame then moves deltaTime/2 of the remaining
    /// gap, leaving the camera about 1.2 units short, since 2·e^-0.5 ≈ 1.2. Finally it enters NEAR,
    /// stores each chapter's UI position and shows the path.
    /// </summary>
    IEnumerator ChangeNear(ChapterInfo info)
    {
        CameraPathBezierControlPoint currCamPoint = GetCurrChapterNextCameraPathBezierControlPoint();

        CameraController.instance.camPath.StopPlayCameraPath();
        yield return 0;
        mainCamera.transform.position = currCamPoint.transform.position + (Vector3.back * 2f);

        yield return 0;

        Vector3 targetPoint = currCamPoint.transform.position;
        float speed = 1f;
        float unitVec = 1f / Vector3.Distance(mainCamera.transform.position, targetPoint);
        float tempTime = speed;
        while (tempTime > 0f)
        {
            mainCamera.transform.position += (targetPoint - mainCamera.transform.position) * unitVec * Time.deltaTime;
            mainCamera.transform.rotation = currCamPoint.transform.rotation;
            tempTime -= Time.deltaTime;
            yield return 0;
        }
        currChapter = info;
        currState = CameraState.NEAR;
        var _chapter = GetAllChapter;
        for (int i = 0; i < _chapter.Count; i++)
        {
            if (_chapter[i].chapterObjece != null)
            {
                var _uipos = UI2WorldPosition(_chapter[i].chapterObjece.transform.position);
                _chapter[i].chapterUIposition = _uipos;
            }
        }

        if (ioo.cameraController.camPath._currCameraPath != null)
            ioo.cameraController.camPath._currCameraPath.gameObject.SetActive(true);

    }

    /// <summary>
    /// Fires the Lua events for currChapter, which the caller has already switched. It then lerps
    /// position and rotation by deltaTime*4 per frame until within 0.01 units, and snaps exactly
    /// onto the target.
    /// </summary>
    IEnumerator ChangeChapterCorotine(ChapterInfo info)
    {
        LuaManager._instance.LuaEventSystem.GetEvent(LUA_CHANGE_CHAPTER).CallLuaFunc();
        LuaManager._instance.LuaEventSystem.GetEvent(LUA_ON_REFRESH_CHAPTER).CallLuaFunc(currChapter);

        CameraPathBezierControlPoint currCamPoint = GetCurrChapterNextCameraPathBezierControlPoint();
        Transform target = currCamPoint.transform;
        while (Vector3.Distance(target.position, mainCamera.transform.position) > 0.01f)
        {
            mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, target.position, Time.deltaTime * changeChapterTime);
            mainCamera.transform.rotation = Quaternion.Lerp(mainCamera.transform.rotation, target.rotation, Time.deltaTime * changeChapterTime);
            yield return 0;
        }
        mainCamera.transform.position = target.position;
        mainCamera.transform.rotation = target.rotation;
    }
    /// <summary>
    /// 下一个章节
    /// </summary>
    void NextChapter()
    {
        if (currChapter.nextCameraPath != null)
        {
            ChapterInfo next = GetChapter(1);
            StopAllCoroutines();
            currChapter.rotObject.enabled = false;
            currChapter = next;

            bool isValidateShow = ioo.uiManager.getUIPanelState("panelNewHand");
            if (isValidateShow && ioo.roleAttrManager.RightOperationMove((int)NewHand.CHECK_POWERLIMIT_B) == 0 && ioo.roleAttrManager.RightOperationMove((int)NewHand.CHECK_POWERLIMIT) == 1)
            {
                msg_class.role_guide_c2s.Data serverReq = new msg_class.role_guide_c2s.Data();
                serverReq.guide = (ushort)ioo.roleAttrManager.LeftOperationMove((int)NewHand.CHECK_POWERLIMIT_B);
                ioo.roleAttrManager.newhand = serverReq.guide;
                ioo.networkManager.Send(serverReq.msgid, serverReq);
                ioo.uiManager.DestroyUIPanel("panelNewHand");
            }
            StartCoroutine(ChangeChapterCorotine(next));
        }
    }
    /// <summary>
    /// 上一个章节
    /// </summary>
    void LastChapter()
    {
        // Mirror of NextChapter using the previous path and GetChapter(-1), without the guide
        // step.
        if (currChapter.lastCameraPath != null)
        {
            ChapterInfo previous = GetChapter(-1);
            StopAllCoroutines();
            currChapter.rotObject.enabled = false;
            currChapter = previous;
            StartCoroutine(ChangeChapterCorotine(previous));
        }
    }
    /// <summary>
    /// Reads the chapter number from the island name's fourth '_' part, e.g. "a_b_c_gk03" gives 3,
    /// adds the offset and clamps it to 0 through infos.Count, then rebuilds "a_b_c_gk04". Names
    /// with fewer than four parts or a non-numeric suffix throw, as does a rebuilt name absent from
    /// infos.
    /// </summary>
    ChapterInfo GetChapter(int add)
    {
        string[] strs = currChapter.chapterObjece.name.Split('_');
        int chapterInt = int.Parse(strs[3].ToLower().Replace("gk", string.Empty));
        chapterInt += add;
        if (worldTabel.chaapter_id.Count > 0)
        {
            chapterInt = Mathf.Clamp(chapterInt, 0, infos.Count);
        }
        string chapterName = strs[0] + "_" + strs[1] + "_" + strs[2] + "_gk" + AddZero(chapterInt);
        ChapterInfo info = infos[chapterName];
        currChapterID = info.ID;
        return info;
    }

    /// <summary>
    /// Only NEAR can enter; NONE blocks repeat input until EnterShow sets SELECTLEVEL.
    /// </summary>
    public void EnterChapter()
    {
        if (currState == CameraState.NEAR)
        {
            StopAllCoroutines();
            currState = CameraState.NONE;
            StartCoroutine(EnterChapterCoroutine());
        }
    }
    /// <summary>
    /// distance is the length of Vector3.forward, 1, so the loop lasts about one second and each
    /// frame closes deltaTime of the remaining gap to the island before EnterShow(true) runs.
    /// </summary>
    IEnumerator EnterChapterCoroutine()
    {
        ChapterInfo current = currChapter;
        currChapter.rotObject.enabled = false;
        float distance = Vector3.Distance(mainCamera.transform.position, mainCamera.transform.position + Vector3.forward);
        float speed = 1;
        float unitDis = distance / speed;

        float temp = speed;
        while (temp > 0)
        {
            Vector3 unitVector = ((current.chapterObjece.transform.position - mainCamera.transform.position) * unitDis) * Time.deltaTime;
            mainCamera.transform.position += unitVector;
            temp -= unitDis * Time.deltaTime;
            yield return temp;
        }
        EnterShow(true);
    }
    /// <summary>
    /// Resets vertical rotation to its maximum, disables the island's collider, hides other
    /// chapters, resets load counters and enters SELECTLEVEL, then shows each level. Any exception
    /// there returns before SelectLevel and before enterChapter is shown.
    /// </summary>
    void EnterShow(bool b)
    {
        chapterLine.SetActive(false);
        selectLevelRotY = changeLevelInfo.selectLevelMaxLimitRotY;
        currChapter.chapterObjece.GetComponent<Collider>().enabled = false;
        VisibleAllChapter(false);
        maxloadValue = 0;
        currloadValue = 0;
        currState = CameraState.SELECTLEVEL;
        try
        {
            for (int i = 0; i < currChapter.level.Count; i++)
            {
                SetLevelActive(currChapter.level[i], changeLevelInfo.chapterInfo[currChapterID].island, i, b);
            }
        }
        catch
        {
            return;
        }
        SelectLevel(currLevelID);
        currentChapterinfo.enterChapter.SetActive(true);
    }
    /// <summary>
    /// 关闭关卡选择界面
    /// </summary>
    public void ExectChapter()
    {
        if (currState == CameraState.SELECTLEVEL)
        {
            StopAllCoroutines();
            currState = CameraState.NONE;
            StartCoroutine(ExitChapterCoroutine());

            currentChapterinfo.enterChapter.SetActive(false);
        }
    }
    /// <summary>
    /// Moves the camera away by the same per-frame rule as entering. It then re-enables the island
    /// collider and snaps the camera onto the chapter path, at its start on the next path or its
    /// end on the previous one, before NEAR resumes and ExitShow restores the chapters.
    /// </summary>
    IEnumerator ExitChapterCoroutine()
    {
        ChapterInfo current = currChapter;
        float distance = Vector3.Distance(mainCamera.transform.position, mainCamera.transform.position + Vector3.forward);
        float speed = 1;
        float unitDis = distance / speed;

        float temp = speed;
        while (temp > 0)
        {
            Vector3 unitVector = ((current.chapterObjece.transform.position - mainCamera.transform.position) * unitDis) * Time.deltaTime;
            mainCamera.transform.position -= unitVector;
            temp -= unitDis * Time.deltaTime;
            yield return temp;
        }

        currChapter.chapterObjece.GetComponent<Collider>().enabled = true;
        if (currChapter.nextCameraPath != null)
        {
            currChapter.nextCameraPath.animationTarget = mainCamera.transform;
            currChapter.nextCameraPath.Seek(0f);
        }
        else
        {
            currChapter.lastCameraPath.animationTarget = mainCamera.transform;
            currChapter.lastCameraPath.Seek(1f);
        }
        chapterLine.SetActive(true);
        currState = CameraState.NEAR;
        currChapter.rotObject.enabled = true;
        ExitShow();
    }



    /// <summary>
    /// Shows every chapter again, hides all level objects of the current chapter, then re-applies
    /// each chapter's ward and lock state.
    /// </summary>
    public void ExitShow()
    {
        VisibleAllChapter(true);
        for (int i = 0; i < currChapter.level.Count; i++)
        {
            currChapter.level[i].HideAll();
        }
        foreach (var item in infos)
        {
            SetChapterActive(item.Value);
        }
    }

    /// <summary>
    /// Builds a new "TempCameraPath" object with animator and Bezier components and one control
    /// point per position. Rotations apply only when both lists have equal length. A look-at target
    /// overrides the Bezier view mode.
    /// </summary>
    CameraPathBezierAnimator CreateCameraPath(CreateCameraPathInfo createInfo)
    {
        GameObject temp = new GameObject("TempCameraPath");
        CameraPathBezierAnimator path = temp.AddComponent<CameraPathBezierAnimator>();
        CameraPathBezier bezier = temp.AddComponent<CameraPathBezier>();

        List<Vector3> ps = createInfo.points;
        bool isRots = createInfo.pointsRotation.Count == createInfo.points.Count;

        for (int i = 0; i < ps.Count; i++)
        {
            CameraPathBezierControlPoint point = bezier.AddNewPoint();
            point.transform.position = ps[i];

            if (isRots)
            {
                point.transform.rotation = Quaternion.Euler(createInfo.pointsRotation[i]);
            }
        }

        path.mode = createInfo.aniModes;
        path.isCamera = createInfo.isCamera;
        path.animationTarget = createInfo.animationTarget;
        path.playOnStart = createInfo.playOnStar;

        if (createInfo.lookAtObject)
        {
            bezier.mode = CameraPathBezier.viewmodes.target;
            bezier.target = createInfo.lookObject;
        }
        else
        {
            bezier.mode = createInfo.bezierModes;
        }

        return path;
    }
    /// <summary>
    /// In-place exchange sort, O(n²): for every pair i &lt; j the items swap when order(i, j) is
    /// true; a null or empty array returns unchanged.
    /// </summary>
    void Sort<T>(T[] orderList, Func<T, T, bool> order) where T : UnityEngine.Object
    {
        if (orderList == null || orderList.Length < 1)
        {
            return;
        }
        for (int i = 0; i < orderList.Length - 1; i++)
        {
            for (int j = i + 1; j < orderList.Length; j++)
            {
                bool orderVal = order(orderList[i], orderList[j]);
                if (orderVal)
                {
                    var _orderObj = orderList[i];
                    orderList[i] = orderList[j];
                    orderList[j] = _orderObj;
                }
            }
        }
    }

    void Update()
    {
    }

}
