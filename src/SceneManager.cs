/*
 * Loads game scenes by id and tracks the objects, assets and progress that go with them.
 * InitializeMessage has to finish first: it groups the level, NPC and refresh-box prototype tables
 * into one CreateObjectInfo per level id. LoadScene then clears the old scene through Begin and
 * ClearSene and records the new scene and chunk ids. It starts BeginLoadScene, either directly or
 * once ResourceManager has loaded the level bundle. That coroutine waits for the level, plays the
 * story mask on the first load, and then either sets up the main scene or builds refresh boxes and
 * NPCs before raising onSceneOver. Progress counters shared by these coroutines feed
 * GetPercentage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 场景信息
/// </summary>
public class SceneInfo
{
    public UnityEngine.Object scene_Prefab;

    public string scene_Prefab_Name;
    /// <summary>
    /// 场景位置
    /// </summary>
    public Vector3 scene_Prefab_Position;
    /// <summary>
    /// 场景旋转
    /// </summary>
    public Vector3 scene_Prefab_Rotation;
    /// <summary>
    /// 缩放
    /// </summary>
    public Vector3 scene_Prefab_Scale;
    /// <summary>
    /// 灯光贴图控制脚本
    /// </summary>
    public ChangeLightMap lightMap;

}
/// <summary>
/// Everything one level needs to be populated: its level prototype, its NPC object entries and its
/// monster refresh boxes, built by CategoryMessage and read by Begin.
/// </summary>
public class CreateObjectInfo
{
    public Protoinstance_level levelInfo;
    public List<Protonpc_object> npcInfo = new List<Protonpc_object>();
    public List<Protonpc_Refresh> refreshInfo = new List<Protonpc_Refresh>();

    public Dictionary<int, int> pathFidningInfo = new Dictionary<int, int>();
}
public class SceneManager : Singleton<SceneManager>, IManagerBase
{
    /// <summary>
    /// Scene id with its own branch in BeginLoadScene (no refresh boxes or NPCs) and in
    /// clearScene_After (fight UI bundles are unloaded instead of main-scene UI).
    /// </summary>
    public const int MAINSCENEID = 90101;

    /// <summary>
    /// Load progress: maxPercentage is set per load and currentPercentage counts finished steps
    /// toward it.
    /// </summary>
    float maxPercentage = 0;
    float currentPercentage = 0;
    
    /// <summary>
    /// Clear progress: ClearSene sets both of these to 1, so a clear always counts as one finished
    /// step.
    /// </summary>
    float ClearCurrentPercentage = 0;
    float maxClearPercentage = 0;

    #region Property
    /// <summary>
    /// Combines clear and load progress into one ratio. For example, entering the main scene gives
    /// (1 + 0) / (1 + 1) = 0.5 until the level is loaded, then (1 + 1) / (1 + 1) = 1. Right after
    /// ResetPercent both sums are 0, so the float division 0f / 0f gives NaN.
    /// </summary>
    public float GetPercentage
    {
        get
        {
            float temp1 = ClearCurrentPercentage + currentPercentage;
            float temp2 = maxClearPercentage + maxPercentage;
            return temp1 / temp2;
        }
    }
    #endregion

    #region 全局变量
    //场景Monster信息
    Dictionary<string, GameObject> commonGameObject = new Dictionary<string, GameObject>();
    /// <summary>
    /// Scene prefabs keyed by prefab name; a key maps to null while AddScenePrefab is still loading
    /// that prefab.
    /// </summary>
    Dictionary<string, GameObject> commonSceneObject = new Dictionary<string, GameObject>();
    /// <summary>
    /// Emptied by DestoryNpc on every scene clear.
    /// </summary>
    Dictionary<string, GameObject> commonNPC = new Dictionary<string, GameObject>();

    /// <summary>
    /// Per-level data keyed by level id, filled by CategoryMessage; Begin indexes it directly, so
    /// an id not loaded here throws KeyNotFoundException inside LoadScene.
    /// </summary>
    Dictionary<int, CreateObjectInfo> objectInfo = new Dictionary<int, CreateObjectInfo>();

    /// <summary>
    /// Set in Begin only after ClearSene has run, so the clear still sees the previous scene's ids.
    /// </summary>
    public int currentSceneId = 0;
    /// <summary>
    /// Starts at 1 in Awake; BeginLoadScene treats main scene plus lastSceneId 1 as the first
    /// arrival and places the player specially.
    /// </summary>
    public int lastSceneId = 1;
    public int nextSceneId = 0;

    public bool isSituReborn = false;

    /// <summary>
    /// First area id of the level; its string form is the Unity level name to load and the name
    /// passed to ResourceManager.Loadlevel. Zero means no chunk has been loaded, which ClearSene
    /// checks.
    /// </summary>
    public int currentChunkId = 0;

    public Vector3 situPositiotn = new Vector3();

    /// <summary>
    /// 猎魔模式随机选取区号
    /// </summary>
    public int randomSet = 0;
    public int curDoorID = 0; //主场景门的id；

    /// <summary>
    /// Found by type after each load's onSceneOver setup; ChangeLightMap does nothing while it is
    /// null.
    /// </summary>
    private ChangeLightMap lightMapControl;    //灯光贴图 脚本引用
    #endregion


    AsyncOperation asyncLoadScene;
	
    /// <summary>
    /// Every scene event passes (currentSceneId, currentChunkId); onSceneLoad fires before loading
    /// starts, onSceneClear during ClearSene, onSceneOver when setup ends.
    /// </summary>
    public static Action<int,int> onSceneLoad;
    public static Action<int,int> onSceneOver;
    public static Action<int,int> onSceneClear;
    //场景的对象创建完成时调用
    public static Action<int, int> onSceneCreate;

    public static Action onFirstLoad;

    /// <summary>
    /// While isFirstLoad is false, BeginLoadScene activates the UI mask and plays the story mask
    /// once, then sets the flag.
    /// </summary>
    private bool isLoadOver;
    private ResIndex cuurSceneResIndex;
    private bool isFirstLoad = false; //相应情况下第一次加载场景， 播放剧情片
	/// <summary>
	/// Registers this component as the singleton instance and resets the first-load state and
	/// previous-scene id.
	/// </summary>
	void Awake()
	{
		_instance = this;
        isFirstLoad = false;
        lastSceneId = 1;
    }
	void Update()
	{

    }

    /// <summary>
    /// 清掉进度编译
    /// </summary>
    public void ResetPercent()
	{
		ClearCurrentPercentage = 0f;
		currentPercentage = 0f;
		maxClearPercentage = 0f;
		maxPercentage = 0f;
	}
    /// <summary>
    /// Order matters: ClearSene must run while currentChunkId still holds the old chunk, so that it
    /// unloads the old scene bundle and reports onSceneClear with the old ids. Only afterwards are
    /// the new ids set, and clearScene_After picks UI bundles by the new id. An empty area_id list
    /// throws here.
    /// </summary>
    private CreateObjectInfo Begin(int sceneId)
    {
		//释放中场景的加载资源
		ClearSene ();
		CreateObjectInfo currSceneInfo = objectInfo[sceneId];
        //清除完所有资源后再设置当前场景id
		currentSceneId = currSceneInfo.levelInfo.id;
		currentChunkId = currSceneInfo.levelInfo.area_id[0];


		clearScene_After();


		return currSceneInfo;
    }
    //外部调用函数
    public void LoadScene(int sceneId)
    {
        Singleton<UnitManager>.instance.DestoryAllUnitEntity();
        // Expects a GameObject named _GlobalInstance with an AudioSource; its audio is switched
        // off for the load.
        var _masklight = GameObject.Find("_GlobalInstance");
        _masklight.GetComponent<AudioSource>().enabled = false;
        try
        {
	        CreateObjectInfo currSceneInfo = Begin(sceneId);
	        if (onSceneLoad != null)
	            onSceneLoad(currentSceneId, currentChunkId);
			// With the debug flag, the level is loaded by name from the built scenes; otherwise
			// the chunk bundle is loaded first and the coroutine starts in its callback with the
			// returned ResIndex.
			if (Config.bSceneAssetbundleDebug) {
				StartCoroutine (BeginLoadScene (currSceneInfo ,null));
			}
			else {
				Singleton<ResourceManager>.instance.Loadlevel (currentChunkId.ToString (), (ResIndex _resindex) =>{
					StartCoroutine(BeginLoadScene(currSceneInfo , _resindex));
				});
			}

			// Runs before the loading coroutine has finished, because the coroutine yields in its
			// wait loop and the bundle path starts it only in a later callback.
			Singleton<UnitManager>.instance.InitPlayerData();
        }
        catch (Exception ex)
        {
            throw new Exception("场景管理器 Error ： " + ex.Message);
        }
    }

    /// <summary>
    /// Needs UIManager.mask; polls every frame until the mask reports skipEnd, then shows the
    /// joystick panel with its sprite hidden if none exists yet.
    /// </summary>
    IEnumerator PlayStoryMask()
    {
        if (!UIManager.instance.mask)
        {
            Debug.LogError("StoryMask Missing！");
            yield break;
        }
        StoryMask sm = UIManager.instance.mask.GetComponent<StoryMask>();
        sm.BeginPlay();
        while (sm.GetPlayType != StoryMask.PlayType.skipEnd)
        {
            yield return 0;
        }
        if (!panelJoystick.instance)
        {
            UIManager.instance.showJoyStickPanel();
            panelJoystick.instance.isShowSprite(false);
        }
    }
    /// <summary>
    /// Drives one scene load after Begin has set the ids; _resindex is only used when the debug
    /// flag is off.
    /// </summary>
    IEnumerator BeginLoadScene(CreateObjectInfo currsceneinfo , ResIndex _resindex)
    {
        if(!isFirstLoad)
            UIManager.instance.mask.gameObject.SetActive(true);
        if (currentSceneId == MAINSCENEID)
        {
            // The main scene counts as a single progress step.
            maxPercentage = 1;
            AsyncOperation loadScene = null;
			if (Config.bSceneAssetbundleDebug) {
				loadScene = Application.LoadLevelAsync (currentChunkId.ToString ());
			}
			else {
				loadScene = _resindex.LoadLevelByAsync(currentChunkId.ToString());
			}

            // Waits both for the active level name to match the chunk and for the async operation
            // to report done.
            while (Application.loadedLevelName != currentChunkId.ToString() || loadScene.isDone == false)
            {
                yield return 0;
            }
            currentPercentage++;
			//场景加载结束后调用
            if (onSceneCreate != null)
                onSceneCreate (currentSceneId, currentChunkId);
            if (!isFirstLoad)
            {
                isFirstLoad = true;
                yield return StartCoroutine(PlayStoryMask());
            }
            //加载主场景
            MainSceneManager.instance.Initialize();
            currentPercentage = 1;
			// UI and player setup happens only when something listens to onSceneOver.
			if(onSceneOver != null)
			{
				lightMapControl = FindObjectOfType(typeof(ChangeLightMap)) as ChangeLightMap;
				UIManager.instance.showUIPanel("panelFight1",1,9);
                panelFight.instance.SetCameraParent();
                onSceneOver(currentSceneId, currentChunkId);
                if (ioo.uiManager.getUIPanelState("panelChangeScene_1"))
                {
                    ioo.uiManager.DestroyUIPanel("panelChangeScene_1");
                }
                UIManager.instance.showJoyStickPanel();
                panelJoystick.instance.openBagBtn.SetActive(true);

                // First entry into the main scene: the player is placed at one of two fixed poses
                // depending on role type and whether scene 301011 is in KB_OpenScenIdList, and in
                // the second case the camera is also repositioned.
                if (currentSceneId == MAINSCENEID && lastSceneId == 1)
                {
                    if (Singleton<UnitManager>.instance.roleTypeId == 2 && !DataManager.instance.KB_OpenScenIdList.Contains(301011))
                    {
                        Singleton<UnitManager>.instance._mainPlayer.transform.localRotation = Quaternion.Euler(0, 45, 0);
                        Vector3 firstPos = new Vector3(-6.6f, -3, -10.1f);
                        Singleton<UnitManager>.instance._mainPlayer.transform.localPosition = firstPos;
                        if (panelFight.instance != null)
                        {
                            panelFight.instance.SetCameraParent();
                        }
                        PlayerAnimController.instance.ShowUpHpBtn(false);
                    }
                    else
                    {
                        Singleton<UnitManager>.instance._mainPlayer.transform.localRotation = Quaternion.Euler(0, 90, 0);
                        Vector3 pos = new Vector3(-1.68f, 0.27f, 9.2f);
                        Singleton<UnitManager>.instance._mainPlayer.transform.localPosition = pos;
                        Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().ChangeState(PlayerFightState.PlayerfightState_lay, true);

                        Singleton<UnitManager>.instance._mainPlayer.GetComponent<PlayerAiController>().selfController.PlayAnimationByTrigger("lay_idle");

                        PlayerAnimController.instance.ShowUpHpBtn(false);
                        if (panelFight.instance != null)
                        {
                            panelFight.instance.SetCameraParent();
                        }

                        PlayerAnimController.instance.ChangeCameraTriggerState(true);
                        CameraController.instance.isLookAtNull = true;

                        CameraController.instance.offset = new Vector3(24.2f, -108.8f, 0f);
                        CameraController.instance.setPosition = new Vector3(1.19f, 3.18f, 10.7f);
                    }
                   
                  
                }
                // Keeps the transition panel up for a second before removing it.
                yield return new WaitForSeconds(1f);
                UIManager.instance.DestroyUIPanel("panelChangeScene");
            }
        }
        else
        {
			// One step for the level load plus one per refresh box and per NPC; for example, 3
			// boxes and 10 NPCs give 14.
			maxPercentage = currsceneinfo.refreshInfo.Count + currsceneinfo.npcInfo.Count + 1;
			AsyncOperation loadScene = null;
			if (Config.bSceneAssetbundleDebug) {
				loadScene = Application.LoadLevelAsync (currentChunkId.ToString ());
			}
			else {
				loadScene = _resindex.LoadLevelByAsync(currentChunkId.ToString());
			}
            while (Application.loadedLevelName != currentChunkId.ToString() || loadScene.isDone == false)
			{
				yield return 0;
			}

            // Skipped for the main scene and for scene 90102.
            if(currentSceneId!=MAINSCENEID && currentSceneId!= 90102)
            {
                ioo.uiManager.InitKBBood();
            }
			currentPercentage++;
            //场景加载结束后调用
			if (onSceneCreate != null)
				onSceneCreate (currentSceneId, currentChunkId);
            if (!isFirstLoad)
            {
                isFirstLoad = true;
                yield return StartCoroutine(PlayStoryMask());
            }

            #region 创建刷怪器
            // Counter used only to number box names.
            int boxId = 0;
            foreach(Protonpc_Refresh refresh in currsceneinfo.refreshInfo)
            {
                // Each refresh box becomes a kinematic, gravity-free trigger collider carrying a
                // RefreshMonsterBox, initialised from its prototype and placed with the
                // prototype's position, rotation and scale.
                GameObject insBox = new GameObject();
                insBox.AddComponent<BoxCollider>();
                insBox.AddComponent<Rigidbody>();
                insBox.rigidbody.useGravity = false;
                insBox.rigidbody.isKinematic = true;
                insBox.AddComponent<RefreshMonsterBox>();
                insBox.collider.isTrigger = true;
                insBox.GetComponent<RefreshMonsterBox>().Initialize(refresh);
                insBox.transform.position = refresh.boxPosition;
                insBox.transform.rotation = Quaternion.Euler(refresh.boxRotation);
                insBox.transform.localScale = refresh.boxScale;
                // Numbering starts at 1; for example, the second box of scene 2001 is named
                // MonsterRefreshBox_2001_2. Names are unique because the dictionary is emptied on
                // every clear.
                insBox.name = "MonsterRefreshBox_" + currentSceneId + "_" + (boxId + 1);
                commonGameObject.Add(insBox.name, insBox);
                boxId++;
                currentPercentage++;
            }
            #endregion
            ioo.unitManager.npcNameMap.Clear();
            ioo.unitManager.AllSceneItemNum = 0 ;//获取本场景物体数量
            // randomSet 0 skips NPC creation entirely; ClearSene resets it to 0.
            randomSet = Convert.ToInt32(Singleton<GameLevelManager>.instance.CurrentRandSelect);
            if (randomSet != 0)
            {
                #region  创建Npc
                foreach (Protonpc_object npcinfo in currsceneinfo.npcInfo)
                {
                    ioo.unitManager.InitNpcName(npcinfo.id);
                    // Only NPC entries with isRefresh equal to 0 are spawned here; every entry
                    // still registers its name and counts one progress step.
                    if (npcinfo.isRefresh == 0)
                    {
                        // Takes the sixth digit of the entity id; for example, id 1234567 gives 6.
                        // Ids shorter than six digits throw.
                        int currRandomSet = int.Parse(npcinfo.id.ToString().Substring(5, 1));
                        Protonpc npc = ioo.protoManager.ProtoNpcMgrTable.get(npcinfo.protoid);

                        bool israndommonster = false; // 随机产生怪物的标志
                        for(int i=0;i < DatabaleSet.RANDOM_TYPE.Length;i++)
                        {
                            if (npc.type == DatabaleSet.RANDOM_TYPE[i])
                            {
                                israndommonster = true;
                                break;
                            }
                        }
                        if (israndommonster)
                        {
                            // Random-type monsters spawn only when that digit equals the selected
                            // randomSet.
                            if (currRandomSet == randomSet)
                            {
                                ioo.unitManager.CreateNpcByEntityId(npcinfo.id);
                            }

                        }
                        else
                        {
                            // NPCs with canKillBySpecialMoling set go through RefreshTreasure,
                            // which may skip them.
                            if (npc.canKillBySpecialMoling != 0)
                            {
                                RefreshTreasure(npcinfo);
                            }
                            else
                            {
                                ioo.unitManager.CreateNpcByEntityId(npcinfo.id);
                            }
                        }
                    }
                    currentPercentage++;
                    // Yields once per NPC so that creation is spread over frames.
                    yield return 0;
                }
                #endregion
            }
			// Unlike the main-scene branch, onSceneOver fires here before the light map lookup and
			// the fight panel.
			if(onSceneOver != null)
			{
				onSceneOver(currentSceneId, currentChunkId);
				lightMapControl = FindObjectOfType(typeof(ChangeLightMap)) as ChangeLightMap;

				UIManager.instance.showUIPanel("panelFight1",1,9);
                panelFight.instance.SetCameraParent();
                #region 转场结束模糊效果
                //模糊效果
                Camera.main.GetComponent<ViewColor>().Play(Color.white, 0.5f, 0.8f, 0);
                #endregion
                //前一个场景为训练大厅时不创建场景界面
                if (currentSceneId == 90102)
                {
                    // Hands control to GameLevelManager with the previous scene id instead of
                    // waiting and removing the transition panel.
                    Singleton<GameLevelManager>.instance.NewLoadSecen(lastSceneId);
                }
                else
                {
                    yield return new WaitForSeconds(2f); //展示清剿界面的时间
                    UIManager.instance.DestroyUIPanel("panelChangeScene");
                }
			}
            AudioManager.instance.PlayBackGround("BGM_Common", true);
        }
        // Final one-second pause after either branch, before the coroutine ends.
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Spawns the NPC only if the camera's current level has at least 3 puzzle entries or the
    /// current level prototype has insTreasure above 0.
    /// </summary>
    private void RefreshTreasure(Protonpc_object npcinfo)
    {
        Protoinstance_level temp = ioo.protoManager.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
        if((ioo.cameraController.changeLeveCamera.currentLevel!=null && ioo.cameraController.changeLeveCamera.currentLevel.puzzle.Count >= 3 )
            || temp.insTreasure >0){
            ioo.unitManager.CreateNpcByEntityId(npcinfo.id);
        }
    }
    /// <summary>
    /// After the Lua bundle arrives, initialises message data, the Lua manager (with that bundle)
    /// and UI asset bundles in that order, then raises onFirstLoad.
    /// </summary>
    public void OnFirstLoad()
    {
        Singleton<ResourceManager>.instance.GetLua((ResIndex _lua) =>
        {
            Global.instance._initMsgDataManager();
            Global.instance._initLuaManager();
            LuaManager._instance.Initial(_lua);
            UIManager.instance.AssetBundleInit();
            if (onFirstLoad != null)
                onFirstLoad();
        });

    }
	/// <summary>
	/// 增加一个场景预设。
	/// </summary>
	/// <param name="prefabname">张景预设名。.</param>
	/// <param name="callBack">回调。.</param>
	public void AddScenePrefab(string prefabName, AssetType atype, AssetExtension aexten, Action<GameObject> callBack = null)
	{
		// A name already present, even one still loading, is ignored, so a prefab is never
		// requested twice; the null entry reserves the name until the instance exists.
		if(commonSceneObject.ContainsKey(prefabName))
			return;
		commonSceneObject.Add(prefabName, null);
		ioo.resourcesManager.AddAsset(prefabName,atype,aexten,(AssetBundle _bundle, UnityEngine.Object _object) => 
				{
					StartCoroutine(AddScenePrefabCoroutin(prefabName,_object,callBack));
				});
	}
	/// <summary>
	/// Instantiates the loaded asset, stores the instance under its prefab name and hands it to
	/// callBack.
	/// </summary>
	IEnumerator AddScenePrefabCoroutin(string prefabName, UnityEngine.Object _object ,Action<GameObject> callBack = null)
	{
		GameObject obj = UnityEngine.Object.Instantiate (_object)as GameObject;
		while (obj == null)
		{
			yield return 0;
		}
		commonSceneObject[prefabName] = obj;
		if (callBack != null)
			callBack(obj);
	}
	/// <summary>
	/// 移除一个场景预设
	/// </summary>
	/// <param name="prefabName">Prefab name.</param>
	/// <param name="callBack">Call back.</param>
	public void RemoveScenePrefab(string prefabName , Action callBack = null)
	{
        // Unknown names are ignored; otherwise the instance is destroyed at once, its key removed
        // and its Scene prefab asset released.
        if (!commonSceneObject.ContainsKey(prefabName))
		{
			return;
		}
        GameObject obj = commonSceneObject[prefabName];
        UnityEngine.Object.DestroyImmediate(obj);
		commonSceneObject.Remove(prefabName);
		ioo.resourcesManager.DestoryAsset(prefabName,AssetType.Scene,AssetExtension.prefab,callBack);
	}
    /// <summary>
    /// Must complete before LoadScene, since Begin reads the objectInfo entries this builds.
    /// </summary>
    public void InitializeMessage()
    {
        StartCoroutine(CategoryMessage());
    }
    /// <summary>
    /// Scans all NPC objects and refresh boxes once per level and matches them by level id,
    /// yielding one frame per level. Each level id is added to objectInfo with Add, so entries are
    /// unique per id.
    /// </summary>
    IEnumerator CategoryMessage()
    {
        Dictionary<int, Protonpc_pathFinding> pathFidingTable = ioo.protoManager.Protonpc_pathFindingTable.get();
        Dictionary<int, Protoinstance_level> levelTable = ioo.protoManager.Protoinstance_levelMgrTable.get();
        Dictionary<int, Protonpc_Refresh> npcRefresh = ioo.protoManager.Protonpc_RefreshMgrTable.get();
        Dictionary<long, Protonpc_object> npcTable = ioo.protoManager.ProtoNpc_ObjcetMgrTable.get();
        maxPercentage = npcTable.Count;
        foreach (KeyValuePair<int,Protoinstance_level> level in levelTable)
        {
            List<Protonpc_object> npcList = new List<Protonpc_object>();
            Dictionary<int, int> npcPathFinding = new Dictionary<int, int>();
            foreach(KeyValuePair<long, Protonpc_object> npc in npcTable)
            {
                if(level.Value.id == npc.Value.instance_level_id)
                {
                    npcList.Add(npc.Value);
                    if (pathFidingTable.ContainsKey(npc.Value.npc_pathID))
                    {
                        //group 的 寻路没有加进来，现在不需要
                    }
                }
            }
            List<Protonpc_Refresh> refreshNpcBoxList = new List<Protonpc_Refresh>();
            foreach (KeyValuePair<int, Protonpc_Refresh> refreshNpcBox in npcRefresh)
            {
                if (refreshNpcBox.Value.sceneID == level.Value.id)
                {
                    refreshNpcBoxList.Add(refreshNpcBox.Value);
                }
            }
            CreateObjectInfo objInfo = new CreateObjectInfo();
            objInfo.levelInfo = level.Value;
            objInfo.npcInfo = npcList;
            objInfo.pathFidningInfo = npcPathFinding;
            objInfo.refreshInfo = refreshNpcBoxList;
            objectInfo.Add(level.Value.id, objInfo);
            currentPercentage++;
            yield return 0;
        }
    }
	/// <summary>
	/// 释放场景预设。
	/// </summary>
	private void ExitMainScene()
	{
		ClearList(ref commonSceneObject);
		ClearResIndex (AssetType.Scene, AssetExtension.prefab);
		Singleton<MainSceneManager>.instance.ExitMainScene();
	}
	/// <summary>
	///  释放 NPC资源。
	/// </summary>
	private void DestoryNpc()
	{
		ClearList(ref commonNPC);
		ClearResIndex (AssetType.Monster,AssetExtension.prefab,AssetExtension.fbx,AssetExtension.controller);
	}
	/// <summary>
	/// 释放Inksta 资源。
	/// </summary>
	private void DestoryInstanceObect()
	{
		ClearList(ref commonGameObject);
		ClearResIndex (AssetType.Player,AssetExtension.prefab,AssetExtension.fbx,AssetExtension.controller);
	}
	#region 清掉场景
	/// <summary>
	/// 清场景
	/// </summary>
	public void ClearSene()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(player)
			Destroy(player);
		

		maxClearPercentage = 1;
		ClearCurrentPercentage = 1;
        asyncLoadScene = null;
		ExitMainScene();
		DestoryNpc();
		DestoryInstanceObect();

        if (currentChunkId != 0)
        {
            //移除加载的ab包
            Singleton<ResourceManager>.instance.DestoryScene(null);
            if (onSceneClear != null)
                onSceneClear(currentSceneId, currentChunkId);
        }
		Singleton<PathFindingManager>.instance.Clear ();
		Singleton<UnitManager>.instance.DestoryAllUnitEntity ();
		Singleton<UIManager>.instance.DeleteAllBillboardPanel();
		Singleton<UIManager>.instance.ClearAllSubPanel();
		if(Singleton<UnitManager>.instance.mainPlayer != null)
			Destroy (Singleton<UnitManager>.instance.mainPlayer.gameObject);
		randomSet = 0;
	}
    /// <summary>
    /// Runs after the new ids are set: entering the main scene unloads fight UI bundles, any other
    /// scene unloads main-scene UI. It then triggers Lua GC and unloads unused Unity assets.
    /// </summary>
    private void clearScene_After()
    {
        if (currentSceneId == MAINSCENEID)
        {
            UIManager.instance.cleanAssetbundleFightUI();
        }
        else
        {
            UIManager.instance.cleanAssetbundleMainSceneUI();
        }
        OrganManager.instance.cleanCurOrganId();

        Singleton<UnitManager>.instance.DestoryAllUnitEntity();


        LuaManager._instance.CallMethodLua("GC", "LuaFunctions");
        Resources.UnloadUnusedAssets();
    }

	/// <summary>
	/// Destroys every non-null value, then replaces the referenced field with a fresh empty
	/// dictionary.
	/// </summary>
	private void ClearList(ref Dictionary<string, GameObject> list)
	{
		foreach(KeyValuePair<string, GameObject> item in list)
        {
            if (item.Value != null)
            {
                Destroy(item.Value.gameObject);
            }
        }
		list.Clear();
		list = new Dictionary<string, GameObject>();
	}

    /// <summary>
    /// Releases assets of type tp for each given extension; a null array does nothing.
    /// </summary>
    private void ClearResIndex(AssetType tp, params AssetExtension[] aexten)
    {
		if (aexten == null)
			return;

        for (int i = 0; i < aexten.Length; i++)
        {
			ioo.resourcesManager.DestoryAsset(tp, aexten[i]);
        }
    }
    #endregion

	public void reset() {
	}

    /// <summary>
    /// Forwards to the light map script found during the last load; it has no effect before that.
    /// </summary>
    public void ChangeLightMap(int num)
    {
        if (lightMapControl != null)
            lightMapControl.SetLightMap(num);
    }
}
