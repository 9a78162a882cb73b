/*
 * Creates, tracks and destroys every kind of unit in the scene: the main player, preview and
 * remote players, NPCs, scene items, skill bullets, pets, partners, scene NPCs and furniture. Most
 * factory methods follow one pattern. They load a prefab through Resources or
 * ioo.resourcesManager, instantiate it, add a controller, call init, and register the controller
 * in the matching dictionary. The Destroy methods walk those dictionaries, destroy each GameObject
 * and clear the entries. Scene events hooked in OnEnable reset per-scene state, and Update drives
 * the furniture fade and switches the background music from allInRangeNpc. Asset IDs recorded
 * during model creation are released later by the ClearModelAsset and ClearFurnitureAssets
 * methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnitManager : Singleton<UnitManager>, IManagerBase
{
	public int roleTypeId;
	public int curClothId;
	public int curStoryID;
	public int curExp;
	public int expLevel = 1;
	/// <summary>
	/// Starts with 101011 already present. SetLevelMessage appends further IDs parsed from
	/// PlayerPrefs and skips any that are already in the list.
	/// </summary>
	public List<int> openID = new List<int>() { 101011 };
	/// <summary>
	/// Created once by CreateMainPlayer, which does nothing while this is non-null.
	/// changePlayerProfession reuses the same controller and swaps its equipment and entity ID
	/// instead of creating a new player.
	/// </summary>
	public PlayerController mainPlayer;
	/// <summary>
	/// Destroyed by DestoryAllPlayer and DestoryCopyA04Player. Only DestoryCopyA04Player also sets
	/// the field back to null.
	/// </summary>
	public PlayerController copyA04Player ;
	public bool bMainPlayerVisible = true;
	/// <summary>
	/// Keyed by the server PlayerID passed to ShowOtherPlayer, not by profession.
	/// </summary>
	public Dictionary<ulong, PlayerController> otherPlayer = new Dictionary<ulong, PlayerController>();
	/// <summary>
	/// The int overload of ShowPlayer keys entries by professionType cast to ulong, and the ulong
	/// overload keys them by PlayerID. Both overloads share this dictionary, so an entry created by
	/// one is reused by the other whenever the numbers match.
	/// </summary>
	public Dictionary<ulong, UnitController> showPlayer = new Dictionary<ulong, UnitController>();
	public Dictionary<int, UnitController> TeamPlayer = new Dictionary<int,UnitController>();
	/// <summary>
	/// Keyed by the Protonpc_object entity id. Only the scene-item branch of CreateNpc adds
	/// SceneItemController entries here.
	/// </summary>
	public Dictionary<long, UnitController> SceneItemList = new Dictionary<long,UnitController>();
	/// <summary>
	/// Filled by CreateNpc with NpcController instances. getNpcUnitController and DestroyAllNPC
	/// cast entries back to NpcController.
	/// </summary>
	public Dictionary<long, UnitController> NpcEntityList = new Dictionary<long,UnitController>();
	/// <summary>
	/// Keyed by IDs from getSkillEnitityID. DestoryAllUnitEntity empties the dictionary and resets
	/// the counter, so the IDs start again from 1.
	/// </summary>
	public Dictionary<uint, UnitController> SkillItemList = new Dictionary<uint, UnitController>();
	public bool bChangePlayerBySandFloor=false;
	public bool bChangePlayerByIceFloor = false;
	/// <summary>
	/// Pre-incremented by getSkillEnitityID, so the first bullet gets ID 1, and 0 is never handed
	/// out.
	/// </summary>
	private uint _skillItemEntityId =0;
	public bool isBack = false;
	public UnitController curPet;
	public Dictionary<int, Unit> npcList = new Dictionary<int, Unit>();
	/// <summary>
	/// A non-empty list switches CheckInRangeNpc to the fight music. RemoveNpc and onSceneClear
	/// take entries out.
	/// </summary>
	private List<NpcFsmController> allInRangeNpc = new List<NpcFsmController>();
	public Dictionary<long,string> npcNameMap = new Dictionary<long, string>();
	public int bossCount = 0;
	/// <summary>
	/// NpcController_onDie compares the dying NPC against this reference to finish a capture.
	/// </summary>
	public NpcController CatchedMonster;	//被抓捕的怪物
	/// <summary>
	/// Invoked at the end of firstInitPlayer, after the main player exists, and only when a handler
	/// is attached.
	/// </summary>
	public System.Action FirstInitPlayer;
	/// <summary>
	/// Holds pet GameObjects from CreatePetAtPosition and the wrapper roots from
	/// CreatePartnerAtPosition, both keyed by item id. One item id therefore maps to at most one of
	/// the two.
	/// </summary>
	public  Dictionary<long,GameObject> CreatePet = new Dictionary<long, GameObject>();	//创建的魔灵
	[HideInInspector]
	public GameObject Effect_Suduxian;	 //加速度的特效
	public int Effect_Suduxian_ID = 9999;
	public Player _mainPlayer;
	[HideInInspector]
	public List<long> deleteID = new List<long>();
	[HideInInspector]
	public int AllSceneItemNum = 0;
	/// <summary>
	/// Tracks which music CheckInRangeNpc last started, so the music changes only on a transition.
	/// </summary>
	public bool playerIsFight = false;
	/// <summary>
	/// CreateFurniture adds one entry per renderer whose material swap succeeds, so a prefab name
	/// can appear several times. ClearFurnitureAssets releases every entry.
	/// </summary>
	private List<string> _List_FurnitureName = new List<string>();
	/// <summary>
	/// Materials faded by furnitureEffect_Update. showNewFurnitureEffect clears the whole list when
	/// any one effect ends.
	/// </summary>
	private List<Material> _list_Effect_Material = new List<Material>();
	const string copyA04PlayerPrefabName = "Prefab/PlayerRoot_Copy";
	const string mainPlayerPrefabName = "Prefab/MainPlayerRoot";
	/// <summary>
	/// Proto IDs recorded by CreateModel_Monster, released by ClearModelAsset_Monster with no
	/// argument.
	/// </summary>
	private List<int> _List_MonsterAssetID = new List<int>();
	private List<int> _List_PlayerAssetID = new List<int>();
	private List<int> _List_PetAssetID = new List<int>();
	/// <summary>
	/// Together with the timer and alpha fields below, this forms one shared fade state. Each
	/// showNewFurnitureEffect call resets the timer and rates, so overlapping effects all advance
	/// from the latest start.
	/// </summary>
	private bool _bStartUpdateEffect = false;
	private float _timeCounter;
	private float _furnitureChangeValue;
	private float _effectChangeValue;
	private float _furnitureAlphaValue;
	private float _effectAlphaValue;
	/// <summary>
	/// NPCs that destroy themselves once every id in their ListDestroySelf_NeedKillNPCID has died.
	/// NpcController_onDie empties it as kills arrive, and OnSceneLoad clears it except in scene
	/// 90101.
	/// </summary>
	public Dictionary<long,NpcController> dict_DestroySelfNpc = new Dictionary<long, NpcController> ();

	//进入场景的声音
	private const string _ENTER_SCENE_SOUND_1 = "A1_jinrufuben01_sd";
	private const string _ENTER_SCENE_SOUND_2 = "A1_jinrufuben02_sd";
	/// <summary>
	/// Preloaded together with the boss-area sound by PreLoadAtlasAndSound.
	/// </summary>
	private const string _ENTER_SCENE_SOUND_BG = "UI_Start_sd";
	private const string _BOSS_AREA_SOUND = "UI_Bosswarning_sd";
	private const string _FINISH_LEVEL_SOUND = "UI_TongGuan_sd";			//关卡通关声音

	/// <summary>
	/// Also used as the BoxCollider height in CreatePartnerAtPosition.
	/// </summary>
	private const float _FURNITURE_EFFECT_TOTAL_TIME = 1.5f;				//创建家具的特效的时间
	
	private const string PARTNER_EFFECT_BORN = "Effect_Sp_XLZ_born";	//随从出生特效name
	/// <summary>
	/// createPartnerDelay picks A, B or C from the item's subType and parents the chosen effect
	/// under the partner's "tag_type" child.
	/// </summary>
	private const string PARTNER_EFFECT_TYPE_A = "GA_Effect_SP_type_a";	//随从出生特效typeA
	private const string PARTNER_EFFECT_TYPE_B = "GA_Effect_SP_type_b";	//随从出生特效typeB
	private const string PARTNER_EFFECT_TYPE_C = "GA_Effect_SP_type_c";	//随从出生特效typeC

	/// <summary>
	/// When an NPC with this protoid dies in scene specialSkillGuideSceneID, NpcController_onDie
	/// tells Lua to close the newbie guide panel.
	/// </summary>
	int killedGuideNpcID = 10103015;
	int specialSkillGuideSceneID = 10103;
	
	void Awake ()
	{
		// Assigns the inherited _instance field directly to this component, so singleton lookups
		// return the scene object.
		_instance = this;

	}

	/// <summary>
	/// Subscribes to static events on SceneManager and NpcController. The handlers below reset
	/// per-scene state and react to NPC deaths.
	/// </summary>
	void OnEnable ()
	{
		SceneManager.onSceneLoad += OnSceneLoad;
		NpcController.onDie += NpcController_onDie;
		SceneManager.onSceneOver += SceneOver;
		SceneManager.onSceneClear += onSceneClear;
	}
	 
	public List<NpcFsmController> AllInRangeNpc
	{
		get
		{
			return allInRangeNpc;
		}
		set
		{
			allInRangeNpc = value;
		}
	}
	

	/// <summary>
	/// Runs for every NPC death. In order, it handles the guide close, the end of a capture, and
	/// then the self-destruct bookkeeping in dict_DestroySelfNpc.
	/// </summary>
	void NpcController_onDie (NpcController obj)
	{
		//引导杀怪逻辑
		if(ioo.sceneManager.currentSceneId == specialSkillGuideSceneID && obj.npcInfo.protoid == killedGuideNpcID)
		{
			LuaManager._instance.CallMethodLua ("CloseGuide", "panelNewbieGuide", new object[]{});
		}


		//抓捕成功逻辑
		if (CatchedMonster != null && obj == CatchedMonster) {
			// Returns the main player to IDLE after the captured monster dies, unless it is still
			// in a CATCHED or CATCHING state.
			if(mainPlayer.state != PlayerController.ESTATE.CATCHED && mainPlayer.state != PlayerController.ESTATE.CATCHING)
				{
				mainPlayer.state = PlayerController.ESTATE.IDLE;
			}
              Singleton<panelFight>.instance.SetCatchStateUI(false);	//ui相关处理
			// Turns the CharacterController back on if the capture left it disabled.
			if (!mainPlayer.characterCtrl.enabled)
				mainPlayer.characterCtrl.enabled = true; 
		}
		
		// Nothing waits on kills, so the self-destruct scan is skipped.
		if (dict_DestroySelfNpc.Count == 0)
			return;

		long deathNpcID = obj.npcEntityId;
		
		//存储没有死亡的npc
		List<NpcController> NSv = new List<NpcController> ();
		// Strips the dead entity id from each waiting NPC's kill list. NPCs whose list is now
		// empty are collected in NSv first, because removing from dict_DestroySelfNpc inside this
		// foreach would invalidate the enumerator.
		foreach (KeyValuePair<long,NpcController> ie in dict_DestroySelfNpc) 
		{
			for(int i = 0;i<ie.Value.ListDestroySelf_NeedKillNPCID.Count;i++)
			{
				if(deathNpcID == ie.Value.ListDestroySelf_NeedKillNPCID[i])
					ie.Value.ListDestroySelf_NeedKillNPCID.RemoveAt(i);
			}
			if(ie.Value.ListDestroySelf_NeedKillNPCID.Count == 0)
				NSv.Add(ie.Value);
		}

		//加入销毁队列
		foreach(NpcController np in NSv)
		{
			dict_DestroySelfNpc.Remove(np.npcEntityId);
			// Only NPCs that are still registered play their death effect and switch to
			// DESTROY_SELF. Ones already gone are just dropped from the waiting dictionary.
			if (NpcEntityList.ContainsKey (np.npcEntityId)) 
			{
				np.presenter.SetFloat ("dead", 0f);
				np.fighter.playeSkillEffect (np.npcInfo.dead_effect);
				np.state = NpcController.ESTATE.DESTROY_SELF;
			}
		}
		NSv.Clear ();
	}

	//战斗结束
	void onSceneClear (int arg1,int arg2)
	{
		// Clearing the in-range list makes the next CheckInRangeNpc pass see zero NPCs.
		// playerIsFight is already false here, though, so the music is not switched by that pass.
		playerIsFight = false;
		allInRangeNpc.Clear ();
	}

	void OnSceneLoad (int arg1, int arg2)
	{
		// Scene 90101 keeps its pending self-destruct NPCs across loads. Any other scene id starts
		// with an empty dictionary.
		if (arg1 != 90101) 
			dict_DestroySelfNpc.Clear ();
	}

	void SceneOver (int arg1, int arg2)
	{
		// Scene 90101 leaves bossCount untouched. For other scenes, the count comes from the level
		// table row for the scene id.
		if (arg1 == 90101)
			return;
		Protoinstance_level protoInstance_level = ioo.protoManager.Protoinstance_levelMgrTable.get (arg1);
		bossCount = protoInstance_level.BossIdList.Count;
	}

	/// <summary>
	/// The int id widens to the long key. The method returns null when the id is absent, and the
	/// cast relies on CreateNpc only adding SceneItemController values here.
	/// </summary>
	public SceneItemController getSceneItemController (int SceneItemId)
	{
		UnitController unitController;
		bool isSuccess = SceneItemList.TryGetValue (SceneItemId, out unitController);
		return isSuccess ? (SceneItemController)unitController : null;
	}

	/// <summary>
	/// Returns null when absent. The cast to NpcController matches what CreateNpc stores in
	/// NpcEntityList.
	/// </summary>
	public NpcController getNpcUnitController (long NpcId)
	{
		UnitController unitController;
		bool isSuccess = NpcEntityList.TryGetValue (NpcId, out unitController);
		return isSuccess ? (NpcController)unitController : null;
	}

	/// <summary>
	/// Inserts or overwrites, so registering the same key twice keeps the latest Unit.
	/// </summary>
	public void AddNpc (int key, Unit value)
	{
		if (npcList.ContainsKey (key)) {
			npcList [key] = value;
		} else {
			npcList.Add (key, value);
		}
	}

	public void RemoveNpc (int key)
	{
		if (npcList.ContainsKey (key)) {
			// Also drops the unit's NpcFsmController from the in-range list, so CheckInRangeNpc
			// stops counting it. A key that is not present does nothing.
			allInRangeNpc.Remove(npcList[key].gameObject.GetComponent<NpcFsmController>());
			npcList.Remove (key);
		}
	}

	public void ClearNpc ()
	{
		npcList.Clear ();
	}

	public void InitPlayerData ()
	{
		// For every selected hero, restores HP to hpmax, zeroes anger and clears both asthenia
		// flags.
		foreach (KeyValuePair<int,ulong> pair in Singleton<RoleAtrrMgr>.instance.cur_select_hero_id) {
			HeroData heroData = Singleton<HeroAttrMgr>.instance.getHeroData (pair.Value);
			heroData.curHp = heroData.hpmax;
			heroData.curAnger = 0;
			heroData.bAsthenia = false;
			heroData.bSpikesAsthenia = false;
		}
	}

	public void InitPlayerData (ulong HeroID,float recoverPercent)
	{
		HeroData heroData = Singleton<HeroAttrMgr>.instance.getHeroData (HeroID);

		// The percentage is capped at 1 but has no lower bound. For example, hpmax 1000 with 1.5
		// gives 1000, and with 0.35 gives 350. The int cast truncates, so hpmax 999 with 0.5 gives
		// 499.
		if (recoverPercent >= 1) {
			recoverPercent = 1f;
		}
		heroData.curHp = (int)(heroData.hpmax * recoverPercent);
	}

	//添加英雄HP
	public void AddHeroHP (ulong HeroID,float recoverPercent)
	{
		HeroData heroData = Singleton<HeroAttrMgr>.instance.getHeroData (HeroID);
		// Adds a fraction of hpmax and caps the result at hpmax. For example, hpmax 1000, curHp
		// 900 and 0.2 gives num 200, and since 1100 exceeds 1000, curHp becomes 1000.
		int num = (int)(heroData.hpmax * recoverPercent);
		if (heroData.curHp + num > heroData.hpmax) {
			heroData.curHp = heroData.hpmax;
		} else {
			heroData.curHp = heroData.curHp + num;
		}
	}

	//销毁角色
	public void DestoryAllPlayer ()
	{
		// Destroys the main player, the copy player and every remote player, then asks the
		// resource manager to release all Player-type assets.
		if (mainPlayer != null) {
			NGUITools.Destroy (mainPlayer.gameObject);
		}
		if (copyA04Player != null) {
			NGUITools.Destroy (copyA04Player.gameObject);
		}
		DestroyOtherPlayer ();
		ioo.resourcesManager.DestoryAsset (AssetType.Player);
	}

	//销毁其他连接玩家
	public void DestroyOtherPlayer ()
	{
		// Destroys each non-null remote player and then empties the dictionary. An empty
		// dictionary is left untouched.
		if (otherPlayer.Count != 0) {
			foreach (KeyValuePair<ulong,PlayerController> pair in otherPlayer) {
				if (pair.Value != null) {
					NGUITools.Destroy (pair.Value.gameObject );
				}
			}
			otherPlayer.Clear ();
		}
	}

	public void DestroyOtherPlayer (ulong professionType)
	{
		if (otherPlayer.Count != 0) {
			PlayerController controller;
			// The key is looked up in otherPlayer, whose keys ShowOtherPlayer sets from PlayerID.
			// The entry is removed even if the lookup failed, which has no effect for a missing
			// key.
			bool isSuccess = otherPlayer.TryGetValue (professionType, out controller);
			if (isSuccess) {
				NGUITools.Destroy (controller.gameObject);
			}
			otherPlayer.Remove (professionType);
		}
	}

	//销毁附近连接玩家
	public void DestroyShowPlayer (int professionType)
	{
		if (showPlayer.Count != 0) {
			UnitController controller;
			// The int is cast to ulong to match keys written by the int overload of ShowPlayer.
			bool isSuccess = showPlayer.TryGetValue ((ulong)(professionType), out controller);
			if (isSuccess) {
				NGUITools.Destroy (controller.gameObject);
			}
			showPlayer.Remove ((ulong)(professionType));
		}
	}
	//销毁所有连接玩家
	public void DestroyShowPlayer ()
	{
		if (showPlayer.Count != 0) {
			// Destroys every preview player, whichever ShowPlayer overload created it, then clears
			// the dictionary.
			foreach (KeyValuePair<ulong,UnitController> pair in showPlayer) {
				if (pair.Value  != null) {
					NGUITools.Destroy (pair.Value.gameObject);
				}
			}
			showPlayer.Clear ();
		}
	}

	//销毁所有敌人
	public void DestoryEnemy (bool isPlayEffect = false)
	{
		if (NpcEntityList.Count != 0) {
			foreach (KeyValuePair<long,UnitController> pair in NpcEntityList) {
				// With isPlayEffect set, each rendered NPC spawns its effect_disappear at its
				// position before its GameObject is destroyed. Hidden NPCs are destroyed without
				// the effect.
				if (pair.Value.IsRender && isPlayEffect) {
					GameObject effectObj = ioo.efectManager.GetInstance (((NpcController)(pair.Value)).npcInfo.effect_disappear);
					effectObj.transform.position = pair.Value.transform.position;
				}
				NGUITools.Destroy (pair.Value.gameObject);
			}
			NpcEntityList.Clear ();
		}
	}

	//销毁所有对象
	public void DestorySceneItem ()
	{
		// Destroys every registered scene item and empties the list. An empty list is left as is.
		if (SceneItemList.Count != 0) {
			foreach (KeyValuePair<long,UnitController> pair in SceneItemList) {
				NGUITools.Destroy (pair.Value.gameObject);
			}
			SceneItemList.Clear ();
		}
	}

	//销毁所有单位
	public void DestoryAllUnitEntity ()
	{
		// Tears down every unit category. Resetting _skillItemEntityId afterwards makes the next
		// bullet ID start again at 1.
		DestroyShowPlayer ();
		DestorySceneItem ();
		DestoryAllPlayer ();
		DestoryEnemy (false);
		DestoryCurPet();
		DestroyAllSkillUnit ();
		DestoryCreatePet();
		_skillItemEntityId = 0;
	}

	private void DestroyAllSkillUnit ()
	{
		// Destroys every non-null bullet, then clears the dictionary, including entries whose
		// object was already gone.
		foreach (KeyValuePair<uint,UnitController> pair in SkillItemList) 
		{
			if (pair.Value != null) {
				NGUITools.Destroy (pair.Value.gameObject);
			}
		}
		SkillItemList.Clear ();
	}

	public void DestorySceneItemEntityID (long EntityID)
	{
	}

	public void DestoryNpcByBOSSArea()
	{
		// remainNpc refers to deleteID itself, not a copy. Keys are snapshotted into a new list
		// because DestoryNpcByEntityID removes entries from NpcEntityList during the loop.
		List<long> remainNpc = deleteID;
		List<long> keys = new List<long>(NpcEntityList.Keys);
		for(int i = 0;i < keys.Count;i++)
		{	
			bool cha = remainNpc.Contains(keys[i]);
			if(cha == false)
			{
				DestoryNpcByEntityID(keys[i]);
			}
		}
	}
	public void DestoryNpcByEntityID(long EntityID)
	{	
		// An empty NpcEntityList returns silently. Otherwise, a missing id only logs a warning,
		// and a found id is unregistered before its object is destroyed.
		if(NpcEntityList.Count != 0)
		{
			UnitController unitCtrl;
			bool isSuccess = NpcEntityList.TryGetValue (EntityID, out unitCtrl);
			if (isSuccess) {
				NpcEntityList.Remove(EntityID);
				NGUITools.Destroy (unitCtrl.gameObject);
			} else {
				Debug.LogWarning("无法找到要删除的怪ID:" + EntityID);
			}
		}
	}

	//销毁所有敌人
	public void DestroyAllNPC()
	{
		// Keys are copied because setting DESTROY_SELF may lead to entries being removed. Every
		// NPC except type_detail 5 plays its death effect and is flagged bEndLevelDestroy. Entries
		// stay in NpcEntityList here.
		List<long> deleteList = new List<long> ();
		foreach(long key in NpcEntityList.Keys)
			deleteList.Add(key);

		foreach(long entityID in deleteList)
		{
			NpcController npc = (NpcController)NpcEntityList[entityID];
			if(npc.npcInfo.type_detail != 5)
			{
				npc.bEndLevelDestroy = true;
				npc.presenter.SetFloat("dead",0f);
				npc.fighter.playeSkillEffect(((NpcController)npc).npcInfo.dead_effect);
				npc.state = NpcController.ESTATE.DESTROY_SELF;
			}
		}
	}

	//创建MainScenePlayer
	public PlayerController showMainScenePlayer (Vector3 createPos, Vector3 forward, int professionType, ulong PlayerID)
	{
		// Places a preview player in the main scene in END_SCENE state. It returns null when
		// ShowPlayer fails, because casting null yields null.
		UnitController controller = ShowPlayer (createPos, forward, professionType, PlayerID);
		if (controller != null) {
			((PlayerController)(controller)).nShowPlayerType = PlayerController.ShowPlayerType.MainScene;
			((PlayerController)(controller)).setShowPlayerState (PlayerController.ESTATE.END_SCENE);

		}
		return (PlayerController)controller;
	}
	//创建时装工房的演示玩家
	public PlayerController showFittingRoomPlayer (Vector3 createPos, Vector3 forward, int professionType, ulong PlayerID)
	{
		// Same pattern as showMainScenePlayer, but marks the player as FittingRoom and puts it in
		// EXHIBIT state.
		UnitController controller = ShowPlayer (createPos, forward, professionType, PlayerID);
		if (controller != null) {
			((PlayerController)(controller)).nShowPlayerType = PlayerController.ShowPlayerType.FittingRoom;
			((PlayerController)(controller)).setShowPlayerState (PlayerController.ESTATE.EXHIBIT);
			return (PlayerController)controller;
		}
		return null;
	}
	//创建家园Player
	public void showInHousePlayer (Vector3 createPos, Vector3 forward, int professionType, ulong PlayerID)
	{
		// Looks up the clothes by hero PlayerID and leaves the player in MOVE state.
		UnitController controller = ShowPlayer (createPos, forward, professionType, PlayerID);
		if (controller != null) {
			((PlayerController)(controller)).nShowPlayerType = PlayerController.ShowPlayerType.InHouse;
			((PlayerController)(controller)).setShowPlayerState (PlayerController.ESTATE.MOVE);
		}
	}

	public void showInHousePlayer (Vector3 createPos, Vector3 forward, int professionType, int clothesId)
	{
		// Takes a clothes id directly and passes it to changeEquipment, with no hero lookup.
		UnitController controller = ShowPlayer (createPos, forward, professionType, clothesId);
		if (controller != null) {
			((PlayerController)(controller)).nShowPlayerType = PlayerController.ShowPlayerType.InHouse;
			((PlayerController)(controller)).setShowPlayerState (PlayerController.ESTATE.MOVE);
		}
	}

	//产生部件摆设时的#Player
	public GameObject showStationPlayer(Vector3 createPos, Vector3 forward, int professionType, int itemID)
	{	
		// The item ID is passed as the clothes id, so the station preview wears that item.
		UnitController controller = ShowPlayer(createPos, forward, professionType, itemID);
		if(controller != null)
		{
			((PlayerController)(controller)).nShowPlayerType = PlayerController.ShowPlayerType.Station;
			//摆放的时候不播放待机动作
			((PlayerController)(controller)).setShowPlayerState (PlayerController.ESTATE.EXHIBIT);
			return controller.gameObject;
		}
		return null;
	}

	/// <summary>
	/// Reuses the preview keyed by professionType if one exists, moving it and re-dressing it.
	/// Otherwise it instantiates the main player prefab, initialises it with the profession as its
	/// id, and registers it. Either way the result is marked as a preview with gravity off.
	/// </summary>
	public UnitController ShowPlayer (Vector3 createPos, Vector3 forward, int professionType, int clothesID)
	{
		UnitController controller;
		bool isSuccess = showPlayer.TryGetValue ((ulong)(professionType), out controller);
		if (isSuccess) {
			((PlayerController)(controller)).equipment.changeEquipment (clothesID, professionType);
			((PlayerController)(controller)).Profession = professionType;
			((PlayerController)(controller)).transform.position = createPos;
			((PlayerController)(controller)).transform.forward = forward;
			((PlayerController)(controller)).transform.localScale = Vector3.one;
		} else {
			GameObject playerPrefab = ((GameObject)(Resources.Load (mainPlayerPrefabName)));
			GameObject playerObj = (GameObject)(GameObject.Instantiate (playerPrefab));
			// Root motion is off, so animations play in place and the position set below stays
			// put.
			playerObj.GetComponent<Animator> ().applyRootMotion = false;
			playerObj.transform.position = createPos;
			playerObj.transform.forward = forward;
			playerObj.transform.localScale = Vector3.one;
			controller = playerObj.AddComponent<PlayerController> ();
			controller.init ((ulong)(professionType), 0);
			controller.Profession = professionType;
			((PlayerController)(controller)).equipment.changeEquipment (clothesID, professionType);
			showPlayer.Add ((ulong)(professionType), controller);
		}
		((PlayerController)(controller)).bShowPlayer = true;
		((PlayerController)(controller)).bUseGravityf = false;
		return controller;
	}

	/// <summary>
	/// Same flow as the int overload, but keyed by PlayerID and dressed from that hero's clothesID.
	/// A missing HeroData logs an error and returns null before any object is created or moved.
	/// </summary>
	public UnitController ShowPlayer (Vector3 createPos, Vector3 forward, int professionType, ulong PlayerID)
	{
		UnitController controller;
		bool isSuccess = showPlayer.TryGetValue (PlayerID, out controller);
		
		HeroData heroData = Singleton<HeroAttrMgr>.instance.getHeroData (PlayerID);
		if (heroData == null) {
			Debug.LogError ("HeroData error id:" + PlayerID);
			return null;
		}

		if (isSuccess) {
			((PlayerController)controller).equipment.changeEquipment (heroData.clothesID, professionType);
			((PlayerController)controller).Profession = professionType;
			((PlayerController)controller).transform.position = createPos;
			((PlayerController)controller).transform.forward = forward;
			((PlayerController)controller).transform.localScale = Vector3.one;
		} else {
			GameObject playerPrefab = ((GameObject)(Resources.Load (mainPlayerPrefabName)));
			GameObject playerObj = (GameObject)(GameObject.Instantiate (playerPrefab));
			playerObj.GetComponent<Animator> ().applyRootMotion = false;
			playerObj.transform.position = createPos;
			playerObj.transform.forward = forward;
			playerObj.transform.localScale = Vector3.one;
			controller = playerObj.AddComponent<PlayerController> ();
			controller.init (PlayerID, 0);
			controller.Profession = professionType;
			((PlayerController)controller).equipment.changeEquipment (heroData.clothesID, professionType);
			showPlayer.Add (PlayerID, controller);
		}
		((PlayerController)controller).bShowPlayer = true;
		((PlayerController)controller).bUseGravityf = false;
		return controller;
	}

	public UnitController ShowOtherPlayer (Vector3 createPos, Vector3 forward, int professionType, ulong PlayerID)
	{
		PlayerController controller;
		// roleId is the local player's selected hero for this profession. A PlayerID equal to it
		// is the local player, so no remote copy is made and the method returns null.
		ulong roleId = Singleton<RoleAtrrMgr>.instance.cur_select_hero_id [professionType];
		if (PlayerID == roleId) {
			return null;
		}

		bool isSuccess = otherPlayer.TryGetValue (PlayerID, out controller);
		// Clothes come from the local hero looked up by roleId, and new controllers are
		// initialised with roleId. Only the dictionary key uses the remote PlayerID.
		HeroData heroData = Singleton<HeroAttrMgr>.instance.getHeroData (roleId);
		if (heroData == null)
		{
			Debug.LogError("HeroData error id:" + PlayerID);
			return null;
		}
		
		if (isSuccess) {
			controller.equipment.changeEquipment (heroData.clothesID, professionType);
			controller.Profession = professionType;
			controller.transform.position = createPos;
			controller.transform.forward = forward;
			controller.transform.localScale = Vector3.one;
		} else {
			GameObject playerPrefab = ((GameObject)(Resources.Load (mainPlayerPrefabName)));
			GameObject playerObj = (GameObject)(GameObject.Instantiate (playerPrefab));
			playerObj.GetComponent<Animator> ().applyRootMotion = false;
			playerObj.transform.position = createPos;
			playerObj.transform.forward = forward;
			playerObj.transform.localScale = Vector3.one;
			controller = playerObj.AddComponent<PlayerController> ();
			((PlayerController)(controller)).IsLocalPlayer = false;
			controller.init (roleId, 0);
			controller.Profession = professionType;
			controller.equipment.changeEquipment (heroData.clothesID, professionType);
			otherPlayer.Add (PlayerID, controller);
			// The bind effect is added only when the remote player is first created, not when it
			// is reused.
			controller.AddBindEffect();
		}
		((PlayerController)(controller)).bShowPlayer = false;
		((PlayerController)(controller)).bUseGravityf = true;
		return controller;
	}
	//根据EntityID  来换取对应玩家的控制器
	public PlayerController getOtherPlayCtlByRoleId(ulong PlayerID){
		PlayerController controller;
		// TryGetValue leaves controller null on a miss, so an unknown id returns null.
		bool isSuccess = otherPlayer.TryGetValue (PlayerID, out controller);
		return controller;
	}
	/// <summary>
	/// 删除技能创建的子弹
	/// </summary>
	public void DestorySkillItemOrbullet (uint skillItemEntityId)
	{
		// Scans the values for a matching EntityId instead of using the key. Returning straight
		// after Remove keeps the foreach from continuing over the modified dictionary.
		if (SkillItemList.Count != 0) {
			foreach (KeyValuePair<uint,UnitController> pair in SkillItemList) {
				if (((SkillItemController)(pair.Value)).EntityId == skillItemEntityId) {
					if (pair.Value != null) {
						NGUITools.Destroy (pair.Value.gameObject);
					}
					SkillItemList.Remove (pair.Key);
					return;
				}
			}
		}
	}

	public void CreateSkillItemOrBullet (Protoskill_action skillAction, int index, UnitController UnitOwner, Protoskill SkillInfo, int skillLevel = 0, PlayerCompFight.PlayerSkillType skillType = PlayerCompFight.PlayerSkillType.None)
	{ 
		string effectName = skillAction.bulletEffectList [index];
		//bullet发射出的数量
		List<SkillItemController> SkillItemControllerList = new List<SkillItemController>();
		// range[3] is the bullet count and range[2] the total fan angle in degrees. A count of 0
		// goes into the even branch but its loop never runs. A negative odd count matches neither
		// branch, because -1 % 2 is -1 in C#. In both cases no bullets are made.
		int bulletNum = (int)skillAction.range[3];
		if (bulletNum == 1) {
			SkillItemController SkillItemController = CreateSkillItemEntity (skillAction, index, UnitOwner, SkillInfo, effectName, skillLevel, skillType);
			SkillItemController.transform.forward = UnitOwner.transform.forward;
			SkillItemControllerList.Add (SkillItemController);
		} else if (bulletNum % 2 == 0) {
			
			// Even counts split the fan evenly with no bullet on the centre line. For example, a
			// count of 4 and a fan of 60 give bulletAngle 20 and contrl 2, and the yaws come out
			// as 30, 10, -10 and -30 for i = 1 to 4.
			float bulletAngle = skillAction.range [2] / (bulletNum - 1);
			int contrlBulletIndex = (int)(bulletNum / 2);
			for (int i=1; i<=bulletNum; i++) {
				SkillItemController SkillItemController = CreateSkillItemEntity (skillAction, index, UnitOwner, SkillInfo, effectName, skillLevel, skillType);
				SkillItemController.transform.forward = UnitOwner.transform.forward;
				if (i == contrlBulletIndex) {
					// Each yaw is applied about the bullet's own up axis, on top of the owner's
					// forward.
					SkillItemController.transform.rotation = SkillItemController.transform.rotation * Quaternion.AngleAxis (bulletAngle / 2, Vector3.up);
					
				} else if (i == contrlBulletIndex + 1) {
					SkillItemController.transform.rotation = SkillItemController.transform.rotation * Quaternion.AngleAxis (-bulletAngle / 2, Vector3.up);
				} else if (i < contrlBulletIndex) {
					SkillItemController.transform.rotation = SkillItemController.transform.rotation * Quaternion.AngleAxis (bulletAngle * i + bulletAngle / 2, Vector3.up);
					
				} else if (i > (contrlBulletIndex + 1)) {
					SkillItemController.transform.rotation = SkillItemController.transform.rotation * Quaternion.AngleAxis (bulletAngle * (contrlBulletIndex + 1 - i) - bulletAngle / 2, Vector3.up);
					
				}
				SkillItemControllerList.Add (SkillItemController);
			}
		}  else if (bulletNum % 2 == 1) {
			// Odd counts keep the middle bullet straight. For example, a count of 3 and a fan of
			// 60 give bulletAngle 30 and contrl 1, and the yaws are 30, 0 and -30. A count of 1
			// takes the earlier single-bullet branch, which avoids the division by zero here.
			float bulletAngle =skillAction.range [2] / (bulletNum - 1);
			int contrlBulletIndex = (int)(bulletNum / 2);
			for (int i=1; i<=bulletNum; i++) {
				SkillItemController SkillItemController = CreateSkillItemEntity (skillAction, index, UnitOwner, SkillInfo, effectName, skillLevel, skillType);
				SkillItemController.transform.forward = UnitOwner.transform.forward;
				if (i == contrlBulletIndex + 1) {
					SkillItemController.transform.forward = UnitOwner.transform.forward;
				} else if (i <= contrlBulletIndex) {
					SkillItemController.transform.rotation = SkillItemController.transform.rotation * Quaternion.AngleAxis (bulletAngle * i, Vector3.up);
				} else if (i > contrlBulletIndex) {
					SkillItemController.transform.rotation = SkillItemController.transform.rotation * Quaternion.AngleAxis (bulletAngle * (contrlBulletIndex + 1 - i), Vector3.up);
				} 
				SkillItemControllerList.Add (SkillItemController);
				
			}
		}  

		
		//战斗镰刀朝向主角
		if (UnitOwner is NpcController) {
			NpcController npcController = (NpcController)UnitOwner;
			if (npcController.npcInfo.type_detail == 12) {
				for (int i=0; i<SkillItemControllerList.Count; i++) {
					SkillItemControllerList [i].gameObject.transform.rotation = Quaternion.LookRotation (ioo.unitManager.mainPlayer.transform.position - SkillItemControllerList [i].gameObject.transform.position);
				}
			}
		}


	}

	private SkillItemController CreateSkillItemEntity (Protoskill_action skillAction,
	                                                   int index, UnitController UnitOwner, Protoskill SkillInfo, string effectName, int skillLevel, PlayerCompFight.PlayerSkillType skillType)
	{
		UnityEngine.Object effect_Su;
		// If the first lookup returns null, the effect manager is asked once more inside the try.
		// Any exception there logs the effect name and returns null.
		effect_Su = ioo.efectManager.Get (effectName);
			
		try {
			if (effect_Su == null) {
				effect_Su = ioo.efectManager.Get (effectName);
			}
		} catch (Exception e) {
			Debug.LogError ("特效：" + effectName);
			return null;
		}
		
		GameObject controllerObj = (GameObject)(GameObject.Instantiate (effect_Su));
		// The offset is in the owner's local space. For example, an owner at (10,0,0) facing +X
		// with offset (0,1,2) puts the bullet at (12,1,0).
		controllerObj.transform.position = UnitOwner.transform.position + UnitOwner.transform.rotation * skillAction.offset;
		controllerObj.transform.localScale= Vector3.one;
		controllerObj.SetActive(true);
		
		SkillItemController skillItemController = controllerObj.AddComponent<SkillItemController> ();
		uint skillItemControllerId = getSkillEnitityID ();
		skillItemController.init ((ulong)(skillItemControllerId), 0);
		// The owner type decides the owner id and type passed to initHurtInfo. Players pass their
		// skill level and skill type, while NPCs and pets pass 0 and None. Other owner types get
		// no hurt info.
		if (UnitOwner is PlayerController) {
			skillItemController.initHurtInfo (skillAction,
				index,
				((PlayerController)(UnitOwner)).playerEntityID,
					PlayerCompFight.EFreeBulletOwnType.Player, 
				SkillInfo, 
				skillLevel,
				skillType);
			
		} else if (UnitOwner is NpcController) {
			skillItemController.initHurtInfo (skillAction,
				index,
				(ulong)(((NpcController)(UnitOwner)).npcEntityId),
					PlayerCompFight.EFreeBulletOwnType.Npc,
				SkillInfo, 
				0,
				PlayerCompFight.PlayerSkillType.None);
		} else if (UnitOwner is PetController) {
			skillItemController.initHurtInfo (skillAction,
				index,
					(ulong)((PetController)(UnitOwner)).nEntityId,
					PlayerCompFight.EFreeBulletOwnType.Pet,
				SkillInfo, 
				0,
				PlayerCompFight.PlayerSkillType.None);
		}
		
		// Registered under the same ID passed to init, which DestorySkillItemOrbullet later
		// matches through EntityId.
		SkillItemList.Add (skillItemControllerId, skillItemController);
		return skillItemController;
	}

	private uint getSkillEnitityID ()
	{
		return ++_skillItemEntityId;
	}

	//产生Pet，以Assetbundle形式
	public PetController CreateModel_Pet (int itemProtoID)
	{
		// The proto ID is recorded before loading, so ClearModelAsset_Pet releases it even if the
		// asset turned out null.
		ProtoItemInfo item_info = ioo.protoManager.ProtoItemInfoMgrTable.get (itemProtoID);
		ProtoPetProto pet_info = Singleton<ProtoManager>.instance.ProtoPetProtoMgrTabel.get (item_info.petProtoId);
			
		_List_PetAssetID.Add (itemProtoID);
		UnityEngine.Object go_Assetbundle = null;
		go_Assetbundle = ioo.resourcesManager.AddAssetOnMainThread (item_info.modelName [0], AssetType.Monster, AssetExtension.prefab).mainAsset;

		if (go_Assetbundle != null) {
				
			GameObject playerGo = (GameObject)(GameObject.Instantiate (go_Assetbundle));
			playerGo.transform.localScale = Vector3.one;

			PetController playerController = playerGo.AddComponent<PetController> ();
			playerController.init ((ulong)itemProtoID, 0);

			if(pet_info.residentEffect.Count != 0)
			{
				foreach(int effectID in pet_info.residentEffect)
				{
					// Plays every resident effect on the pet, one call per effect ID.
					playerController.fighter.playeSkillEffect(playerController,effectID);
				}
			}
			
			// mat_index is 1-based. With materials [A, B, C] and mat_index 2, the renderer ends up
			// with the single material B.
			List<Material> materialAry = new List<Material> ();
			for (int i = 0; i < playerController.presenter.render.materials.Length; i++) {
					
				materialAry.Add (playerController.presenter.render.materials [i]);
			}
			playerController.presenter.render.materials = new Material[1];
			playerController.presenter.render.material = materialAry [item_info.mat_index - 1];
			playerController.ownerPlayerEntityId = 0;
			// Toggling the object off and on fires OnDisable and then OnEnable on its components
			// after the material and owner have been set.
			playerController.gameObject.SetActive (false);
			playerController.gameObject.SetActive (true);
			playerController.presenter.playAciton ("showAction");
			return playerController;
		} 
		return null;
	}
	//产生Player
	public PlayerController CreateModel_Player (int itemProtoID)
	{

		
		// Builds a hero display model from an item. heroClass serves as both the init id and the
		// profession, and the item itself is equipped with profession 0.
		GameObject playerPrefab = ((GameObject)(Resources.Load (mainPlayerPrefabName)));

		GameObject playerObj = (GameObject)(GameObject.Instantiate (playerPrefab));
		playerObj.GetComponent<Animator> ().applyRootMotion = false;
		playerObj.transform.localScale = Vector3.one;
		ProtoItemInfo item_info = ioo.protoManager.ProtoItemInfoMgrTable.get (itemProtoID);
		int heroProtoID = item_info.heroClass;

		PlayerController playerController = playerObj.AddComponent<PlayerController> ();
		playerController.init ((ulong)heroProtoID, 0);
		playerController.Profession = heroProtoID;
		playerController.equipment.changeEquipment (itemProtoID, 0);
		playerController.bUseGravityf = false;
			
		//剧情中播放换装动作
		ProtoItemInfo itemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get (itemProtoID);
		// An empty actionName or the literal "NULL" falls back to "exhibit"; any other value is
		// played as given.
		if (itemInfo.actionName == string.Empty || itemInfo.actionName == "NULL") {
			playerController.presenter.playAciton ("exhibit");
		} else {
			playerController.presenter.playAciton (itemInfo.actionName);
		}
		
		_List_PlayerAssetID.Add (itemProtoID);
		return playerController;
	}

	//产生怪物，以Assetbundle形式
	public NpcController CreateModel_Monster (int npcProtoID)
	{
		Protonpc npcInfo = ioo.protoManager.ProtoNpcMgrTable.get (npcProtoID);
		NpcController result = null;
		
		UnityEngine.Object go_Assetbundle = null;
		// Recorded before loading, so ClearModelAsset_Monster also covers models that failed to
		// load.
		_List_MonsterAssetID.Add (npcProtoID);
		go_Assetbundle = ioo.resourcesManager.AddAssetOnMainThread (npcInfo.npc_modelName, AssetType.Monster, AssetExtension.prefab).mainAsset;
		if (go_Assetbundle != null) {
			
			GameObject npcGo = (GameObject)(GameObject.Instantiate (go_Assetbundle));
			// Scaled uniformly by the template's scale value.
			npcGo.transform.localScale = new Vector3 (npcInfo.scale, npcInfo.scale, npcInfo.scale);
			result = npcGo.AddComponent<NpcController> ();
			result.bUseGravityf = false;
			result.presenter.anim.applyRootMotion = false;
			Protonpc templetInfo = ioo.protoManager.ProtoNpcMgrTable.get (npcProtoID);
			if (templetInfo.actionName == string.Empty || templetInfo.actionName == "NULL") {
				result.presenter.playAciton ("exhibit");
			} else {
				result.presenter.playAciton (templetInfo.actionName);
			}

			// Reduces each renderMesh to the one material at mat_index - 1 of its own material
			// list. An index out of range is caught and logged with the object name, child name,
			// material count and template id.
			if( result.render != null && result.renderMeshs.Length != 0 )
			{
				List<Material> materialAry = new List<Material> ();
				for (int i=0; i<result.renderMeshs.Length; i++)
				{
					for (int j=0; j<result.renderMeshs[i].materials.Length; j++) {
						materialAry.Add (result.renderMeshs[i].materials [j]);
					}	

					int materialCount = result.renderMeshs[i].materials.Length;
					try
					{
						result.renderMeshs[i].materials = new Material[1];
						result.renderMeshs[i].material = materialAry [npcInfo.mat_index - 1];	
						materialAry.Clear();
					}
					catch(Exception Ex)
					{
						Debug.LogError(string.Format("表格数据有误 物体：{0},子物体：{1} 材质数量与表格不对应 物体的材质数 ：{3} 模板表 mat_index ： \"{2}\"  模板ID为 ： {4}",
						                             result.name,result.renderMeshs[i].name,npcInfo.mat_index,materialCount,npcInfo.protoid));
					}
				}
			}
			// presenter.init runs only after the materials are final.
			result.presenter.init();
			return result;
		}
		
		return null;
	}

	public void ClearModelAsset_Pet (int assetID = 0)
	{
		// With the default 0, releases every recorded pet model and empties the list. A non-zero
		// id releases that one model and leaves the list as it is.
		if (assetID == 0) {
			foreach (int id in _List_PetAssetID) {
				string name = ioo.protoManager.ProtoItemInfoMgrTable.get (id).modelName [0];
				ioo.resourcesManager.DestoryAsset (name, AssetType.Monster, AssetExtension.prefab);

			}
			_List_PetAssetID.Clear ();
		} else {
			string name = ioo.protoManager.ProtoItemInfoMgrTable.get (assetID).modelName [0];
			ioo.resourcesManager.DestoryAsset (name, AssetType.Monster, AssetExtension.prefab);
		}

	}

	public void ClearModelAsset_Player (int assetID = 0)
	{		
		// Same rule as ClearModelAsset_Pet, for models recorded by CreateModel_Player and released
		// as Player assets.
		if (assetID == 0) {
			foreach (int id in _List_PlayerAssetID) {
				string name = ioo.protoManager.ProtoItemInfoMgrTable.get (id).modelName [0];
				ioo.resourcesManager.DestoryAsset (name, AssetType.Player, AssetExtension.prefab);
			}
			_List_PlayerAssetID.Clear ();
		} else {
			string name = ioo.protoManager.ProtoItemInfoMgrTable.get (assetID).modelName [0];
			ioo.resourcesManager.DestoryAsset (name, AssetType.Player, AssetExtension.prefab);
		}
		

	}

	public void ClearModelAsset_Monster (int assetID = 0)
	{
		// Same rule, but the model name comes from the NPC table, since the recorded IDs are NPC
		// proto IDs.
		if (assetID == 0) {
			foreach (int id in _List_MonsterAssetID) {
				string name = ioo.protoManager.ProtoNpcMgrTable.get (id).npc_modelName;
				ioo.resourcesManager.DestoryAsset (name, AssetType.Monster, AssetExtension.prefab);
			}
			_List_MonsterAssetID.Clear ();
		} else {
			
			string name = ioo.protoManager.ProtoNpcMgrTable.get (assetID).npc_modelName;
			ioo.resourcesManager.DestoryAsset (name, AssetType.Monster, AssetExtension.prefab);
		}
	}

		/// <summary>
		/// Requires mainPlayer to exist. It returns null when the item has no data or no pet row.
		/// The pet is placed at the player's position plus pet_offset, which is not rotated by the
		/// player's facing, and is stored in curPet.
		/// </summary>
		public PetController CreateCurPlayerPet (long EntityId, ulong ownerPlayerEntityId)
		{
			msg_class.itemdata itemData = Singleton<ItemManager>.instance.GetItemDataFromItemID (EntityId);
			if (itemData == null) {
				return null;
			}
			int itemProtoID = itemData.protoid;
			
			ProtoItemInfo item_info = Singleton<ProtoManager>.instance.ProtoItemInfoMgrTable.get (itemProtoID);
			ProtoPetProto pet_info;
			 // The TryGetValue check guards the direct get that follows, so a missing pet row logs
			 // a warning instead of failing on lookup.
			 bool isSuccess = Singleton<ProtoManager>.instance.ProtoPetProtoMgrTabel.get ().TryGetValue (itemProtoID,out pet_info);
			if (!isSuccess) {
				Debug.LogWarning ("Protopet_info 这个表没有这个ID的魔灵:" + itemProtoID);
				return null;
			}
			
			ProtoPetProto petInfo = ioo.protoManager.ProtoPetProtoMgrTabel.get (itemProtoID);
			
			UnityEngine.Object go_Assetbundle = null;
			go_Assetbundle = ioo.resourcesManager.AddAssetOnMainThread (item_info.modelName [0], AssetType.Monster, AssetExtension.prefab).mainAsset;
			if (go_Assetbundle != null) {

				GameObject playerGo = (GameObject)(GameObject.Instantiate (go_Assetbundle));
				playerGo.transform.position = mainPlayer.transform.position + petInfo.pet_offset;
				playerGo.transform.forward = mainPlayer.transform.forward;
				playerGo.transform.localScale = Vector3.one;

				PetController playerController = playerGo.AddComponent<PetController> ();
				playerController.init ((ulong)EntityId, 0);
				curPet = playerController;
				
				List<Material> materialAry = new List<Material> ();
				for (int i = 0; i < playerController.presenter.render.materials.Length; i++) {
					
					materialAry.Add (playerController.presenter.render.materials [i]);
				}
				
				playerController.presenter.render.materials = new Material[1];
				playerController.presenter.render.material = materialAry [item_info.mat_index - 1];
				playerController.ownerPlayerEntityId = ownerPlayerEntityId;

				playerController.gameObject.SetActive (false);
				playerController.gameObject.SetActive (true);
				return playerController;
			}
			return null;

		}
	
		//获取已生成的魔灵
		public GameObject GetPet (long itemID)
		{
			// CreatePet values are GameObjects, so .gameObject returns the stored object itself.
			// An unknown item id returns null.
			if (CreatePet.ContainsKey (itemID)) {
				return CreatePet [itemID].gameObject;
			} else {
				
				return null;
			}
		}
		/// <summary>
		/// 往场景中增加魔灵
		/// </summary>
		/// <param name="itemID">要创建的魔灵的物品ID</param>
		/// <param name="position">位置</param>
		public GameObject CreatePetAtPosition (long itemID, Vector3 position)
		{
			// An item id already in CreatePet returns the existing object without creating
			// anything. This can be a partner wrapper created by CreatePartnerAtPosition.
			if (CreatePet.ContainsKey (itemID)) {
				return CreatePet [itemID].gameObject;
			} 
			msg_class.itemdata itemData = Singleton<ItemManager>.instance.GetItemDataFromItemID (itemID);
			if (itemData == null) {
				return null;
			}
			int itemProtoID = itemData.protoid;
			
			ProtoItemInfo item_info = Singleton<ProtoManager>.instance.ProtoItemInfoMgrTable.get (itemProtoID);
			ProtoPetProto petInfo = Singleton<ProtoManager>.instance.ProtoPetProtoMgrTabel.get (itemProtoID);
			
			UnityEngine.Object go_Assetbundle = null;
			go_Assetbundle = ioo.resourcesManager.AddAssetOnMainThread (item_info.modelName [0], AssetType.Monster, AssetExtension.prefab).mainAsset;
			if (go_Assetbundle != null) {
				GameObject petGo = (GameObject)(GameObject.Instantiate (go_Assetbundle));
				petGo.transform.position = position;
				// New pets face world back, then get the single mat_index material and start in
				// MOVE state.
				petGo.transform.forward = Vector3.back;
				petGo.transform.localScale = Vector3.one;
				
				PetController controller = petGo.AddComponent<PetController> ();
				controller.init ((ulong)(itemID), 0);
				if (CreatePet.ContainsKey (itemID)) {
				} else {
					CreatePet.Add (itemID, controller.gameObject);
				}
				
				List<Material> materialAry = new List<Material> ();
				for (int i = 0; i < controller.presenter.render.materials.Length; i++) {
					
					materialAry.Add (controller.presenter.render.materials [i]);
				}
				
				controller.presenter.render.materials = new Material[1];
				controller.presenter.render.material = materialAry [item_info.mat_index - 1];
				controller.state = PetController.ESTATE.MOVE;
				return petGo;
			}
			return null;
		}

	//首次创建主角
	public void firstInitPlayer (Vector3 createPos, Vector3 forward)
	{
		// Resets combo counts before creating the profession-1 main player, then requests the
		// hero-change effect and finally fires FirstInitPlayer.
		ioo.heroAttrManager.ResetAllHeroComboMaxAttackNum ();
		CreateMainPlayer (createPos, forward, 1);
		Singleton<EffectManager>.instance.Get ("Effect_hero_change", null);
		if (FirstInitPlayer != null) {
			FirstInitPlayer ();
		}
	}

	/// <summary>
	/// 预加载怪物的技能特效和声音
	/// </summary>
	/// <param name="npcTempletId">怪物模板ID</param>
	public void preloadSkillEffectNpcAssetbundle (int npcTempletId)
	{
		Protonpc npcInfo = Singleton<ProtoManager>.instance.ProtoNpcMgrTable.get (npcTempletId);
		// Only action_group_1 of each skill is preloaded.
		foreach (int skillId in npcInfo.skill_list) {
			Protoskill skillInfo = Singleton<ProtoManager>.instance.ProtoSkillMgrTable.get (skillId);
			proloadEffectByActionGroupId (skillInfo.action_group_1);
		}
		// A hurt effect of 0 means none. A row with an empty name is also skipped.
		if (npcInfo.hurtEffect != 0) {
			Protoeffect hurtEffectInfo = Singleton<ProtoManager>.instance.ProtoeffectMgrTable.get (npcInfo.hurtEffect);
			if (hurtEffectInfo != null && !string.IsNullOrEmpty (hurtEffectInfo.name)) {
				Singleton<EffectManager>.instance.Get (hurtEffectInfo.name, null);
			}
		}
		// The dead effect is loaded only when the NPC has a non-empty name and a non-zero effect
		// id.
		if (!string.IsNullOrEmpty (npcInfo.name) && npcInfo.dead_effect != 0) {
			Protoeffect deadEffectInfo = ioo.protoManager.ProtoeffectMgrTable.get (npcInfo.dead_effect);
			Singleton<EffectManager>.instance.Get (deadEffectInfo.name, null);
		}
		if (npcInfo.dead_fade_effect != 0) {
			Protoeffect fadeEffectInfo = ioo.protoManager.ProtoeffectMgrTable.get (npcInfo.dead_fade_effect);
			Singleton<EffectManager>.instance.Get (fadeEffectInfo.name, null);
		}
		foreach (string soundName in npcInfo.deadSound) {
			Singleton<ResourceManager>.instance.AddAsset (soundName, AssetType.Audio, AssetExtension.ogg);
		}
		foreach (string soundName in npcInfo.hitSound) {
			Singleton<ResourceManager>.instance.AddAsset (soundName, AssetType.Audio, AssetExtension.ogg);
		}
	}

	//按动作组预加载特效
	private void proloadEffectByActionGroupId (List<int> actionGroupList)
	{
		// For each action, requests the attack, general and player effects, skipping zero IDs.
		foreach (int actionId in actionGroupList) {
			Protoskill_action actionInfo = Singleton<ProtoManager>.instance.ProtoSkill_actionMgrTable.get (actionId);
			foreach (int effectId in actionInfo.attackEffect) {
				if (effectId != 0) {
					Protoeffect effectInfo = Singleton<ProtoManager>.instance.ProtoeffectMgrTable.get (effectId);
					Singleton<EffectManager>.instance.Get (effectInfo.name, null);
				}
			}
			foreach (int effectId in actionInfo.Effect) {
				if (effectId != 0) {
					Protoeffect effectInfo = Singleton<ProtoManager>.instance.ProtoeffectMgrTable.get (effectId);
					Singleton<EffectManager>.instance.Get (effectInfo.name, null);
				}
			}
			foreach (int effectId in actionInfo.playerEffect) {
				if (effectId != 0) {
					Protoeffect effectInfo = Singleton<ProtoManager>.instance.ProtoeffectMgrTable.get (effectId);
					Singleton<EffectManager>.instance.Get (effectInfo.name, null);
				}
			}
		}
	}

	//预加载特效及其声音
	public void preLoadSoundAssetbundle ()
	{
		// Each preload row loads its effect prefab and every non-empty sound. A failing sound is
		// rethrown with its name, which aborts the remaining preload.
		foreach (KeyValuePair<string, ProtopreloadSound> pair in Singleton<ProtoManager>.instance.preloadSound.get ()) {
			Singleton<ResourceManager>.instance.AddAsset (pair.Value.effectName, AssetType.Effect, AssetExtension.prefab);
			foreach (string soundName in pair.Value.soundName) {
				if (string.IsNullOrEmpty (soundName)) {
					continue;
				}
				try {
					Singleton<ResourceManager>.instance.AddAsset (soundName, AssetType.Audio, AssetExtension.ogg);
				} catch (Exception e) {
					throw new Exception (" 找不到资源 ： " + soundName + "(" + e.Message + ")");
				}
			}
		}
	}

	public void preLoadSoundByEffectName (string effectName)
	{
		// Loads an audio clip, using the name passed in as the sound asset name.
		Singleton<ResourceManager>.instance.AddAsset (effectName, AssetType.Audio, AssetExtension.ogg);
	}

	public void preloadEffectFightSceneAssetbundle ()
	{
	}

	//预加载关卡用到的声音和界面特效
	public void PreLoadAtlasAndSound ()
	{
		ioo.resourcesManager.AddAssetOnMainThread (_ENTER_SCENE_SOUND_BG, AssetType.Audio, AssetExtension.ogg);
		ioo.resourcesManager.AddAssetOnMainThread (_BOSS_AREA_SOUND, AssetType.Audio, AssetExtension.ogg);
		// Hero types 1 to 4 are looked up in turn, and each one with a non-empty
		// finish_level_sound has it preloaded.
		for (int heroType = 1; heroType <= 4; heroType++) {
			Protohero_create heroInfo = ioo.protoManager.ProtoHeroCreateMgrTable.get (heroType);
			if (!string.IsNullOrEmpty (heroInfo.finish_level_sound)) {
				ioo.resourcesManager.AddAssetOnMainThread (heroInfo.finish_level_sound, AssetType.Audio, AssetExtension.ogg);
			}
		}

		Protoinstance_level levelInfo = ioo.protoManager.Protoinstance_levelMgrTable.get (ioo.gameLevelMgr.CurrentGameLevelID);
		if (levelInfo.story_trigger_id != 0) {
			List<int> groupIdList = ioo.protoManager.ProtoStory_TriggerMgrTabel.get (levelInfo.story_trigger_id).groupid_list;
			foreach (int groupId in groupIdList) {
				List<int> contentIdList = null;
				// A failing story group lookup is logged and the loop moves on to the next group.
				try {
					contentIdList = ioo.protoManager.ProtoStory_GroupMgrTabel.get (groupId).content_id;
				} catch (Exception e) {
					Debug.LogError (e.Message);
				}
			}
		}

		string[] uiEffectNames = new string[] {
			"Effect_UI_ExpUp",
			"Effect_UI_JieSuan_Exp",
			"Effect_UI_JieSuan_Exp_01",
			"Effect_UI_Slider_GroupExpidle",
			"Effect_UI_JieSuan_qinmiduUP",
			"Effect_UI_JieSuan_qinmiduLevelup",
			"Effect_UI_JieSuan_qinmiduidle",
			"Effect_UI_JieSuan_star01",
			"Effect_UI_JieSuan_star02",
			"Effect_UI_ScoreMoney",
			"Effect_UI_ScoreSlider",
			"Effect_UI_ScoreSlider01",
			"Effect_UI_ScoreSlider02",
			"Effect_UI_ScoreSlider03",
			"Effect_UI_GD_Expidle",
			"Effect_UI_GD_ExpLevelup"
		};
		// Preloads the fixed list of result-screen UI effects through the effect manager, then one
		// UI sound.
		foreach (string uiEffectName in uiEffectNames) {
			Singleton<EffectManager>.instance.preloadEffectAssetbundle (uiEffectName);
		}
		ioo.resourcesManager.AddAssetOnMainThread ("UI_daojuchuxian_sd", AssetType.Audio, AssetExtension.ogg);
	}

	//创建主角
	public void CreateMainPlayer (Vector3 createPos, Vector3 forward, int prefessionType)
	{
		// A null mainPlayer is the only case that builds a new one. If HeroData is missing, the
		// method returns after the controller is added, so that player has no equipment or pet.
		if (mainPlayer == null) {
			GameObject playerPrefab = ((GameObject)(Resources.Load (mainPlayerPrefabName)));
			GameObject playerObj = (GameObject)(GameObject.Instantiate (playerPrefab));
			playerObj.transform.position = createPos;
			playerObj.transform.forward = forward;
			playerObj.transform.localScale = Vector3.one;
			ulong roleId = Singleton<RoleAtrrMgr>.instance.cur_select_hero_id [prefessionType];
			mainPlayer = playerObj.AddComponent<PlayerController> ();
			mainPlayer.init (roleId, 0);
			mainPlayer.Profession = prefessionType;
			mainPlayer.AddBindEffect ();
			HeroData heroData = Singleton<HeroAttrMgr>.instance.getHeroData (roleId);
			if (heroData == null) {
				Debug.LogError ("HeroData error id:" + roleId);
				return;
			}
			mainPlayer.equipment.changeEquipment (heroData.clothesID, prefessionType);
			long itemId = Singleton<ItemManager>.instance.getCurPlayerEquipItemId (roleId);
			// The pet comes from the item the hero currently has equipped and is owned by roleId.
			mainPlayer.curOwnerPet = CreateCurPlayerPet (itemId, roleId);
		}
	}

	//根据服务器数据创建其他玩家
	public PlayerController CreatePlayerByServer (Vector3 createPos, Vector3 forward, ulong PlayerID)
	{
		// Server players are always built as profession 1 and cleared of any preview type.
		PlayerController controller = (PlayerController)ShowOtherPlayer (createPos, forward, 1, PlayerID);
		if (controller != null) {
			controller.nShowPlayerType = PlayerController.ShowPlayerType.None;
			return controller;
		}
		return null;
	}

	/// <summary>
	/// 创建node
	/// </summary>
	/// <param name="id">from Protonpc_objct</param>
	public void CreateNpcByEntityId (long id)
	{
		// Looks up the object row by entity id and hands it to CreateNpc with the same id as the
		// registry key.
		Protonpc_object npcObjectInfo = Singleton<ProtoManager>.instance.ProtoNpc_ObjcetMgrTable.get (id);
		CreateNpc (npcObjectInfo, id);
	}

	public void HideObj(GameObject obj,string FindName)
	{
		// Searches depth first from the last child backwards. A child whose name matches is
		// deactivated, and its subtree is not searched further.
		int ObjChildren = obj.transform.childCount;
		for(int i = ObjChildren - 1;i >=0 ;i--)
		{
			GameObject findChildObj = obj.transform.GetChild(i).gameObject;
			if(findChildObj.name == FindName)
			{
				findChildObj.SetActive(false);
			}
			else
			{
				HideObj(findChildObj,FindName);
			}
		}
	}
	/// <summary>
	/// 往场景中增加NPC
	/// </summary>
	/// <param name="npcInfo">See Protonpc_object</param>
	/// <param name="id">ID</param>
	private void CreateNpc (Protonpc_object npcInfo, long id)
	{
		// The template row, found through the object's protoid, decides the component and setup.
		// The object row supplies the model, position and facing.
		Protonpc templetInfo = Singleton<ProtoManager>.instance.ProtoNpcMgrTable.get (npcInfo.protoid);
		
		UnityEngine.Object go_Assetbundle = null;
		go_Assetbundle = ioo.resourcesManager.AddAssetOnMainThread (npcInfo.npc_modelName, AssetType.Monster, AssetExtension.prefab).mainAsset;
		if (go_Assetbundle != null) {
			GameObject npcGo = (GameObject)(GameObject.Instantiate (go_Assetbundle));
			npcGo.transform.position = npcInfo.pos;
			npcGo.transform.forward = npcInfo.forward;
			npcGo.transform.localScale = new Vector3 (templetInfo.scale, templetInfo.scale, templetInfo.scale);

			
			NpcController controller;
			switch (templetInfo.type) {
				case (int)NpcType.Monster:
				{
					// Templates with type_detail 11 get a PersistentAttack configured from the
					// template instead of an NpcController. They are never registered in
					// NpcEntityList and get their first resident effect as a child.
					if(templetInfo.type_detail == 11)
					{
						PersistentAttack persistentAttack = npcGo.AddComponent<PersistentAttack>();
						persistentAttack.attackDistance = templetInfo.npc_guardRadius;
						persistentAttack.speed = templetInfo.npc_moveSpeed;
						persistentAttack.attackFrequency = templetInfo.attack_intervaltimes;
						persistentAttack.attackNum = templetInfo.attack_low;
						persistentAttack.attackEffectID = templetInfo.hurtEffect;
						
						GameObject effectGo = ioo.efectManager.GetInstance(ioo.protoManager.ProtoeffectMgrTable.get(templetInfo.residentEffect[0]).name);
						effectGo.transform.parent = persistentAttack.transform;
						effectGo.transform.position = persistentAttack.transform.position;
						break;
					}

					controller = npcGo.AddComponent<NpcController> ();
					controller.init ((ulong)(id), 0);
					if(templetInfo.type_detail == 12)
					{
						controller.bUseGravityf = false;
					}
					//动态创建半透明阴影
					if(templetInfo.shadow == 0)
					{
						// A shadow value of 0 gives the NPC a child copy of the EasyShadow object.
						GameObject easyShadowObj = Singleton<EffectManager>.instance.Get("EasyShadow");
						GameObject shadowGo = (GameObject)(GameObject.Instantiate (easyShadowObj));
						shadowGo.transform.parent = npcGo.transform;
						shadowGo.transform.localPosition = Vector3.zero;
						shadowGo.transform.localRotation = new Quaternion(0f,0f,0f,0f);
						shadowGo.transform.localScale = Vector3.one;
					}
					// Every name listed in hide_model is hidden with HideObj, anywhere in the
					// model's hierarchy.
					if (templetInfo.hide_model.Count != 0)
					{
						foreach (string str in templetInfo.hide_model)
						{
							HideObj(npcGo,str);
						}
					}
					if (!string.IsNullOrEmpty(templetInfo.bottom_effect))
					{
						GameObject effectObj = Singleton<EffectManager>.instance.Get(templetInfo.bottom_effect);
						GameObject effectGo = (GameObject)(GameObject.Instantiate(effectObj));
						effectGo.transform.parent = npcGo.transform;
						effectGo.transform.localPosition = Vector3.zero;
						effectGo.transform.localRotation = new Quaternion(0f,0f,0f,0f);
						effectGo.transform.localScale = Vector3.one;
					}
					// Same per-mesh material reduction as CreateModel_Monster. Failures are logged
					// and skipped.
					if( controller.render != null && controller.renderMeshs.Length != 0 )
					{
						List<Material> materialAry = new List<Material> ();
						for (int i=0; i<controller.renderMeshs.Length; i++)
						{
							for (int j=0; j<controller.renderMeshs[i].materials.Length; j++) {
								materialAry.Add (controller.renderMeshs[i].materials [j]);
							}	

							int materialCount = controller.renderMeshs[i].materials.Length;
							try
							{
								controller.renderMeshs[i].materials = new Material[1];
								controller.renderMeshs[i].material = materialAry [templetInfo.mat_index - 1];	
								materialAry.Clear();
							}
							catch(Exception Ex)
							{
								Debug.LogError(string.Format("表格数据有误 物体：{0},子物体：{1} 材质数量与表格不对应 物体的材质数 ：{3} 模板表 mat_index ： \"{2}\"  模板ID为 ： {4}",
								                             controller.name,controller.renderMeshs[i].name,templetInfo.mat_index,materialCount,templetInfo.protoid));
							}
						}
					}
					controller.presenter.init ();
					// The NPC is registered before the billboard and boss UI are set up.
					NpcEntityList.Add (id, controller);
					// Every NPC except type_detail 5 gets a billboard. Type_detail 5 is instead
					// handed to panelFight as BossController with its HP UI, if that panel exists.
					if(controller.npcInfo.type_detail != 5)
					{
						setBillboard(controller.npcEntityId,npcGo,2);
					}
					if(controller.npcInfo.type_detail == 5)
					{
						if(Singleton<panelFight>.instance != null)
						{
							Singleton<panelFight>.instance.BossController = controller;
							Singleton<panelFight>.instance.InitUIBossHP();
						}
					}
					if(templetInfo.defence_state == 1)
					{
						controller.bDefence = true;
					}
					break;
				}
				// Outlook NPCs only get a controller, a presenter init and registration, with no
				// shadow, effects or material changes.
				case (int)NpcType.OutlookNPC:
				{
					controller = npcGo.AddComponent<NpcController> ();
					controller.init ((ulong)(id), 0);
					controller.presenter.init ();
					NpcEntityList.Add (id, controller);
					break;
				}
				case (int)NpcType.SceneItem_CatchableMonster:
				case (int)NpcType.SceneItem_Construction:
				case (int)NpcType.SceneItem_Hp:
				case (int)NpcType.SceneItem_Buff:
				case (int)NpcType.SceneItem_Magic:
				case (int)NpcType.SceneItem_Destructible:
				case (int)NpcType.SceneItem_TimeLimit:
				case (int)NpcType.SceneItem_LightMagic:
				case (int)NpcType.SceneItem_ReliveMagic:
				case (int)NpcType.SceneItem_StarSpirit: 
				{
					SceneItemController controller2 = npcGo.AddComponent<SceneItemController> ();
					controller2.init ((ulong)(id), 0);
					// Only templates of type 2 count toward AllSceneItemNum.
					if(templetInfo.type == 2)
					{
						AllSceneItemNum++;
					}
					if( controller2.render != null && controller2.renderMeshs.Length != 0 )
					{
						List<Material> materialAry = new List<Material> ();
						for (int i=0; i<controller2.renderMeshs.Length; i++)
						{
							for (int j=0; j<controller2.renderMeshs[i].materials.Length; j++) {
								materialAry.Add (controller2.renderMeshs[i].materials [j]);
							}
							
							int materialCount = controller2.renderMeshs[i].materials.Length;
							try
							{
								controller2.renderMeshs[i].materials = new Material[1];
								controller2.renderMeshs[i].material = materialAry [templetInfo.mat_index - 1];	
								materialAry.Clear();
							}
							catch(Exception Ex)
							{
								Debug.LogError(string.Format("表格数据有误 物体：{0},子物体：{1} 材质数量与表格不对应 物体的材质数 ：{3} 模板表 mat_index ： \"{2}\"  模板ID为 ： {4}",
								                             controller2.name,controller2.renderMeshs[i].name,templetInfo.mat_index,materialCount,templetInfo.protoid));
								// Unlike the monster branch, a material error here is rethrown
								// after logging. The item is then never added to SceneItemList and
								// no bottom effect is attached.
								throw;
							}
						}
					}
					controller2.presenter.initMeshRenderList ();
					SceneItemList.Add (id, controller2);			
					if (!string.IsNullOrEmpty(templetInfo.bottom_effect))
					{
						GameObject effectObj = Singleton<EffectManager>.instance.Get(templetInfo.bottom_effect);
						GameObject effectGo = (GameObject)(GameObject.Instantiate(effectObj));
						effectGo.transform.parent = npcGo.transform;
						effectGo.transform.localPosition = Vector3.zero;
						effectGo.transform.localRotation = new Quaternion(0f,0f,0f,0f);
						effectGo.transform.localScale = Vector3.one;
					}
					break;
				}
				default:
				break;
			}
		} else {
			Debug.LogError ("Npc model not find in assetbundle:" + npcInfo.npc_modelName);
		}
	}
	
	/// <summary>
	/// 往场景中增加Partner
	/// </summary>
	/// <param name="id">随从ID</param>
	/// <param name="itemData">随从对应的物品数据</param>
	public void CreatePartner(int id, msg_class.itemdata itemData)
	{
		Protopartner partnerInfo = ioo.protoManager.ProtoPartnerMgrTable.get(id);		

		// The spawn point is two units ahead of the main player. For example, a player at (5,0,5)
		// facing (0,0,1) gives (5,0,7).
		Vector3 position = ioo.unitManager.mainPlayer.trans.position;
		Vector3 forward = ioo.unitManager.mainPlayer.trans.forward;
		forward = forward.normalized * 2.0f;
		position = position + forward;

		StartCoroutine(createPartnerDelay(partnerInfo, position, itemData));
		
	}
	
	private IEnumerator createPartnerDelay(Protopartner protoData, Vector3 pos, msg_class.itemdata itemData)
	{				
		// Waits delayTime_BeforeSkill seconds before loading. The facing below is read after the
		// wait, so it follows any turn the player made meanwhile.
		yield return new WaitForSeconds(protoData.delayTime_BeforeSkill);
		
		UnityEngine.Object assetbundleObj = null;
		assetbundleObj = ioo.resourcesManager.AddAssetOnMainThread(protoData.modelName, AssetType.Monster,AssetExtension.prefab).mainAsset;
		if(assetbundleObj != null)
		{
			GameObject EntityObj = (GameObject)(GameObject.Instantiate (assetbundleObj)); 
			EntityObj.transform.position = pos;
			EntityObj.transform.forward = ioo.unitManager.mainPlayer.trans.forward;
			EntityObj.transform.localScale = new Vector3(protoData.scale,protoData.scale,protoData.scale);            
			
			int itemid = itemData.protoid;
			ProtoItemInfo iteminfo = Singleton<ProtoManager>.instance.ProtoItemInfoMgrTable.get(itemid);
			GameObject effectObj = null;
			
			// subType 45 picks effect A, 46 picks C and 47 picks B. Any other subType attaches no
			// effect.
			if(iteminfo.subType == 45)
			{
				effectObj = ioo.efectManager.GetInstance(PARTNER_EFFECT_TYPE_A);
			}
			else if(iteminfo.subType == 46)
			{
				effectObj = ioo.efectManager.GetInstance(PARTNER_EFFECT_TYPE_C);
			}				
			else if(iteminfo.subType == 47)
			{
				effectObj = ioo.efectManager.GetInstance(PARTNER_EFFECT_TYPE_B);
			}
			
			if(effectObj != null)
			{
				Transform parent = EntityObj.transform.Find("tag_type");
				effectObj.transform.parent = parent;
				effectObj.transform.localRotation = Quaternion.identity;
				effectObj.transform.localScale = Vector3.one;
				effectObj.transform.localPosition = Vector3.zero;

			}						
		
			// isBorn is set before init.
			PartnerController ctrl = EntityObj.AddComponent<PartnerController>();
			ctrl.isBorn = true;
			ctrl.init(protoData.id, itemData);
			
		}
		else
		{
			Debug.LogError("Partner model not find in assetbundle:" + protoData.modelName);
		}
	}
	/// <summary>
	/// 仓库中拿出来的随从
	/// </summary>
	/// <param name="itemID">物品ID</param>
	/// <param name="pos">位置</param>
	/// <param name="ros">旋转</param>
	public GameObject CreatePartnerAtPosition(long itemID, Vector3 pos, Vector3 ros, bool idel = true, bool levelup = false)
	{
		// Shares CreatePet with the pet methods. A repeat call returns the stored wrapper root,
		// while a fresh call returns petGo, the model inside that wrapper.
		if (CreatePet.ContainsKey(itemID))
		{
			return CreatePet[itemID].gameObject;
		}
		msg_class.itemdata itemData = Singleton<ItemManager>.instance.GetItemDataFromItemID(itemID);
		if (itemData == null)
		{
			return null;
		}
		int itemProtoID = itemData.protoid;
		
		ProtoItemInfo item_info = Singleton<ProtoManager>.instance.ProtoItemInfoMgrTable.get(itemProtoID);
		Protopartner partnerInfo = Singleton<ProtoManager>.instance.ProtoPartnerMgrTable.get(itemProtoID);
		
		UnityEngine.Object go_Assetbundle = null;
		go_Assetbundle = ioo.resourcesManager.AddAssetOnMainThread(partnerInfo.modelName, AssetType.Monster,AssetExtension.prefab).mainAsset;
		if (go_Assetbundle != null)
		{
			GameObject petGo = (GameObject)(GameObject.Instantiate(go_Assetbundle));
			// The model sits at the origin of a new wrapper object, which carries the position,
			// rotation and clickable collider. The wrapper is what CreatePet stores.
			GameObject golandscape = new GameObject();

			golandscape.name = "partner_" + itemProtoID;
			golandscape.transform.position = pos;
			golandscape.transform.rotation = Quaternion.Euler(ros);
			golandscape.transform.localScale = Vector3.one;

			petGo.transform.parent = golandscape.transform;
			petGo.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
			petGo.transform.localScale = Vector3.one;
			petGo.transform.localPosition = Vector3.zero;

			BoxCollider boxCollider = golandscape.AddComponent<BoxCollider>();
			boxCollider.center = new Vector3(0.0f,0.85f,0.0f);
			boxCollider.size = new Vector3(0.9f,_FURNITURE_EFFECT_TOTAL_TIME,0.5f);

			PartnerController controller = petGo.AddComponent<PartnerController>();
			controller.isIdeal = idel;
			controller.isLevelUp = levelup;
			controller.init(partnerInfo.id);

			if(CreatePet.ContainsKey(itemID))
			{

			}
			else
			{
				CreatePet.Add(itemID,golandscape);
			}

		
			List<Material> mateList = new List<Material>();
			for (int i=0; i < controller.present.render.materials.Length; i++)
			{	
				mateList.Add(controller.present.render.materials[i]);
			}
			
			controller.present.render.materials = new Material[1];
			controller.present.render.material = mateList[item_info.mat_index - 1];

			return petGo;
		}

		Debug.LogError("Partner model not find in assetbundle:" + partnerInfo.modelName);
		return null;
	}
	
	/// <summary>
	/// 往场景中增加NpcNode
	/// </summary>
	/// <param name="id">场景NPC的ID</param>
	public GameObject CreateSceneNPC(int id)
	{
		// Places a scene NPC from its table row using the row's position and Euler angles. It
		// returns the object, or null after logging when the model is missing.
		Protoscene_npc npcInfo = ioo.protoManager.ProtoSceneNPCMgrTabel.get(id);
		
		UnityEngine.Object go_Assetbundle = null;
		go_Assetbundle = ioo.resourcesManager.AddAssetOnMainThread(npcInfo.modle_name, AssetType.Monster,AssetExtension.prefab).mainAsset;
		if(go_Assetbundle != null)
		{
			GameObject npcGo = (GameObject)(GameObject.Instantiate(go_Assetbundle));
			npcGo.transform.position = npcInfo.position;
			npcGo.transform.eulerAngles = npcInfo.eulerAngles;
			npcGo.transform.localScale = Vector3.one;

			SceneNPCController controller = npcGo.AddComponent<SceneNPCController>();
			controller.initController(id,npcInfo);
			return npcGo;

		}
		else
		{
			Debug.LogError("Npc model not find in assetbundle:" + npcInfo.modle_name);
		}
		
		return null;
	}
	
	/// <summary>
	/// 往场景中增加Decorate
	/// </summary>
	public GameObject CreateFurniture(int protoID , bool bshowEffect = false)
	{
		Protodecorate protoData = ioo.protoManager.ProtoDecorateMgrTable.get(protoID);
		UnityEngine.Object go_Assetbundle = null;
		go_Assetbundle = ioo.resourcesManager.AddAssetOnMainThread(protoData.prefab, AssetType.Monster,AssetExtension.prefab).mainAsset;
					
		if(go_Assetbundle != null)
		{
			// 外部修改父对象名时需在此处修改
			Transform parentTransform = GameObject.Find("Scene_X07(Clone)").gameObject.transform.Find("buyitem");
			GameObject furnitureObj = (GameObject)(GameObject.Instantiate(go_Assetbundle));
			furnitureObj.transform.parent = parentTransform;
			furnitureObj.transform.localPosition = protoData.position;
			furnitureObj.transform.localEulerAngles = protoData.rotation;
			furnitureObj.transform.localScale = Vector3.one;
			

			MeshRenderer[] meshRenders = furnitureObj.GetComponentsInChildren<MeshRenderer>(true);
			if(meshRenders.Length != 0)
			{
				List<Material> materialAry = new List<Material>();
				if(bshowEffect)
				{
						// The sound plays once per furniture object, not once per renderer.
						ioo.audioManager.PlayShort("Effect_JiaJu_sd", false, false);
				}
				
				for(int i = 0;i < meshRenders.Length;i++)
				{
					for (int j = 0; j < meshRenders[i].materials.Length; j++)
					{
						materialAry.Add(meshRenders[i].materials[j]);
					}
					try
					{
						// Each renderer is reduced to the material at materialID - 1 of its own
						// list. The prefab name is recorded once per successful renderer, and each
						// such renderer gets its own fade coroutine when bshowEffect is set.
						meshRenders[i].materials = new Material[1];
						meshRenders[i].material = materialAry[protoData.materialID - 1];
						materialAry.Clear();
						_List_FurnitureName.Add(protoData.prefab);
						if(bshowEffect)
						{
							StartCoroutine(showNewFurnitureEffect(meshRenders[i].material,meshRenders[i]));
						}
					}
					catch(Exception Ex)
					{
						Debug.LogError("表格数据有误，Prefab名称 ：" + protoData.prefab);
					}
				}
			}
			go_Assetbundle = null;
			return furnitureObj;
		}
		else
		{
			Debug.LogError("无法找到Prefab！！！ Prefab名称 ：" + protoData.prefab);
		}
		
		return null;
	}
	
	private IEnumerator showNewFurnitureEffect(Material before , MeshRenderer render)
	{
		Material beforeM = before;
		// Swaps in a two-texture effect material, then after the total time restores the original
		// material if the renderer still exists.
		Material effect = new Material(Shader.Find("Shader Forge/Shafa"));
		effect.SetTexture("_node_772",beforeM.mainTexture);
		Texture effectT = ioo.uiManager.GetTextureResource("effect_xunhuan_016");
		effect.SetTexture("_node_3870",effectT);

		render.materials = new Material[1];
		render.material = effect;
		// Rates are per-frame steps computed from the current frame time. At 60 fps the effect
		// step is about 1/0.75 × 0.0167 ≈ 0.022, reaching about 1 after the first 0.75 s, and the
		// furniture alpha gains 0.55 × 0.55 ≈ 0.30 between 0.2 s and 0.75 s.
		_effectChangeValue = 1.0f / (_FURNITURE_EFFECT_TOTAL_TIME / 2.0f) * Time.unscaledDeltaTime;
		_furnitureChangeValue = 0.55f * Time.unscaledDeltaTime;
		_effectAlphaValue = 0.0f;
		_furnitureAlphaValue = 0.0f;
		effect.SetFloat("_alpha2",0.0f);
		effect.SetFloat("_alpha1",0.0f);
		_list_Effect_Material.Add(effect);
		
		_timeCounter = 0.0f;
		_bStartUpdateEffect = true;
		yield return new WaitForSeconds(_FURNITURE_EFFECT_TOTAL_TIME);

		if(render != null)
		{
			render.materials = new Material[1];
			render.material = beforeM;
		}

		// Ending any one effect stops the shared update and clears every effect material,
		// including those of effects started later.
		_bStartUpdateEffect = false;
		_list_Effect_Material.Clear();
	}
	
	private void furnitureEffect_Update()
	{
		if(_bStartUpdateEffect == false)
		{
			return;
		}
		
		_timeCounter += Time.unscaledDeltaTime;
		// The effect alpha rises for the first half of the total time and falls afterwards. The
		// furniture alpha only rises, and only between 0.2 s and the halfway point.
		if(_timeCounter <= _FURNITURE_EFFECT_TOTAL_TIME / 2.0f)
		{
			_effectAlphaValue += _effectChangeValue;
			for(int i = 0;i < _list_Effect_Material.Count;i++)
			{
				_list_Effect_Material[i].SetFloat("_alpha2",_effectAlphaValue);
			}
		}
		else
		{
			_effectAlphaValue -= _effectChangeValue;
			for(int i = 0;i < _list_Effect_Material.Count;i++)
			{
				_list_Effect_Material[i].SetFloat("_alpha2",_effectAlphaValue);
			}
		}
		if(_timeCounter > 0.2f && _timeCounter <= _FURNITURE_EFFECT_TOTAL_TIME / 2.0f)
		{
			_furnitureAlphaValue += _furnitureChangeValue;
			for(int i = 0;i < _list_Effect_Material.Count;i++)
			{
				_list_Effect_Material[i].SetFloat("_alpha1",_furnitureAlphaValue);
			}
		}
	}
	
	public void ClearFurnitureAssets()
	{
		// Releases each recorded prefab name, repeats included, then forgets the list.
		foreach(string str in _List_FurnitureName)
		{		
			ioo.resourcesManager.DestoryAsset(str, AssetType.Monster,AssetExtension.prefab);
		}
		_List_FurnitureName.Clear();
	}
	public void ClearFurnitureAssets(string name)
	{
		// Releases one named furniture prefab without touching _List_FurnitureName.
		ioo.resourcesManager.DestoryAsset(name, AssetType.Monster,AssetExtension.prefab);
	}
	private float lastChangePlayerTime = 0;
	public void changePlayerProfession (int professionType = 0, bool bCountChangeTime = true)
	{
		// Calls within 0.1 s of the previous change are ignored unless bCountChangeTime is false.
		// The timestamp is updated before the organ check, so a blocked call still restarts the
		// window.
		if (Time.time - lastChangePlayerTime < 0.1f && bCountChangeTime) {
			return;
		}
		lastChangePlayerTime = Time.time;

		// 正邪城中 不能转换职业
		if (Singleton<OrganManager>.instance.curOrganId == (int)OrganManager.GUILD_ID.NPC_HIT) {
			return;
		}

		// The current pet is destroyed before the guild check passes, so every later step runs
		// without it until a new pet is created below.
		DestoryCurPet ();

		bool bTransBack = false;

		// Profession 0 means switching back to mainPlayer.ChangeToProfessionID, and it also
		// triggers ShowChangeInSkill at the end.
		if (professionType == 0) {
			bTransBack = true;
			professionType = mainPlayer.ChangeToProfessionID;
		}

		ulong roleId = Singleton<RoleAtrrMgr>.instance.cur_select_hero_id [professionType];
		HeroData heroData = Singleton<HeroAttrMgr>.instance.getHeroData (roleId);

		// The bind effect is cleared first and re-added last, after equipment, presenter, entity
		// ID and fighter have been reset for the new hero.
		mainPlayer.ClearBindEffect ();
		mainPlayer.equipment.changeEquipment (heroData.clothesID, professionType);
		mainPlayer.Profession = professionType;
		mainPlayer.presenter.init ();
		mainPlayer.playerEntityID = roleId;
		mainPlayer.fighter.init ();
		mainPlayer.AddBindEffect ();
		// Both floor flags are only ever set here, never cleared.
		if (Singleton<OrganManager>.instance.curOrganId == (int)OrganManager.GUILD_ID.BREAK_SAND_2) {
			bChangePlayerBySandFloor = true;
		}

		if (Singleton<OrganManager>.instance.curOrganId == (int)OrganManager.GUILD_ID.XUE_YU) {
			bChangePlayerByIceFloor = true;
		}
		// The copy player survives only when switching to profession 4.
		if (professionType != 4) {
			DestoryCopyA04Player ();
		}

		long itemId = Singleton<ItemManager>.instance.getCurPlayerEquipItemId (roleId);
		mainPlayer.curOwnerPet = CreateCurPlayerPet (itemId, roleId);
		if (bTransBack) {
			mainPlayer.ShowChangeInSkill ();
		}
	}

	public void DestoryCopyA04Player()
	{
		if(copyA04Player != null)
		{
			// Destroys the copy and nulls the field, so a second call does nothing.
			NGUITools.Destroy(copyA04Player.transform.gameObject);
			copyA04Player = null;
		}
	}

	//销毁当前携带宠物
	public void DestoryCurPet ()
	{
		if (curPet != null) {
			// Nulling curPet keeps later calls and checks from reaching the destroyed object.
			NGUITools.Destroy (curPet.transform.gameObject);
			curPet = null;
		}
	}
	
	public void DestoryCreatePet ()
	{
		if (CreatePet.Count > 0) {
			// Destroys every stored pet and partner wrapper, then clears the dictionary even when
			// it was already empty.
			foreach (GameObject v in CreatePet.Values)
                NGUITools.Destroy (v.transform.gameObject);

		}
		CreatePet.Clear ();
	}

	public void DestoryCreatePet (long itemid)
	{
		if (CreatePet.Count > 0) {
			GameObject go = null;
			bool isSuccess = CreatePet.TryGetValue(itemid,out go);
			// An unknown item id leaves CreatePet unchanged.
			if (isSuccess) {
				NGUITools.Destroy(go.gameObject);
				CreatePet.Remove(itemid);
			}
		}
	}

	
	public void CreatePetPlayAnimator (long itemid, bool isIdel = true, bool isLeveUp = false)
	{
		GameObject go = null;
		bool isSuccess = CreatePet.TryGetValue (itemid, out go);
		if (isSuccess) {
			// Looks in children because CreatePartnerAtPosition stores the wrapper, while the
			// PartnerController sits on the model beneath it.
			PartnerController partner = go.transform.GetComponentInChildren<PartnerController> ();
			partner.isIdeal = isIdel;
			partner.isLevelUp = isLeveUp;
		}
	}
	
	private void setBillboard(long id,GameObject obj,int type)
	{  
		GameObject billObj = null;
		// Reuses a pooled billboard when the queue has one, retargeting it to the NPC and
		// registering it by entity id. Otherwise it asks the UI manager to build one, passing the
		// literal 2 rather than the type argument.
		if(ioo.uiManager.QueueBillboard.Count != 0)
		{
		   billObj = ioo.uiManager.QueueBillboard.Dequeue();
		}
		if(billObj == null)
		{
			ioo.uiManager.AddSingleBillboard(id,obj,2);
		}
		else
		{
			PanelBillboard billboard = billObj.GetComponent<PanelBillboard>();
			billboard.targetObj =obj.transform;
			billboard.billBoardType = type;
			billObj.name = id.ToString() + "_Billboard";
			ioo.uiManager.DictObjBillboard.Add(id,billObj);
		
			billObj.SetActive(true);
		}
	}
	

	public void reset ()
	{
		// Forgets furniture names without releasing their assets and zeroes the scene item count.
		_List_FurnitureName.Clear ();
		AllSceneItemNum = 0; 
	}

	void Update ()
	{
		// Runs the shared furniture fade first, then the fight music check.
		furnitureEffect_Update ();
		CheckInRangeNpc ();
	}

	public void CheckInRangeNpc ()
	{
		// Music changes only on a transition: the first frame with NPCs in range starts BGM_Fight,
		// and the first frame with none starts BGM_Common.
		if (allInRangeNpc.Count > 0 && !playerIsFight) {
			Singleton<AudioManager>.instance.PlayBackGround ("BGM_Fight", true);
			playerIsFight = true;
		} else if (allInRangeNpc.Count == 0 && playerIsFight) {
			Singleton<AudioManager>.instance.PlayBackGround ("BGM_Common", true );
			playerIsFight = false;
		}
	}


	public void InitNpcName (long npcEntityID)
	{
		string tempName = RandomNpcFunc (npcEntityID);
		// RandomNpcFunc already stores the name, so this writes the same value again under the
		// same id.
		npcNameMap [npcEntityID] = tempName;
	}

	/// <summary>
	/// Draws names until one is not already a value in npcNameMap, so names in the map stay
	/// distinct when possible. An empty name is kept as is, and redraws stop after as many tries
	/// as the map has entries. The map entry is written once.
	/// </summary>
	string RandomNpcFunc (long npcEntityID)
	{
		string RandName = RandNpcName (npcEntityID);
		int tries = npcNameMap.Count;
		while (RandName != string.Empty && tries-- > 0 && npcNameMap.ContainsValue (RandName)) {
			RandName = RandNpcName (npcEntityID);
		}
		npcNameMap [npcEntityID] = RandName;
		return RandName;
	}

	string RandNpcName (long npcEntityID)
	{
		string tempName = string.Empty, tempName2 = string.Empty, tempName3 = string.Empty;
		Protonpc_object itemdata = Singleton<ProtoManager>.instance.ProtoNpc_ObjcetMgrTable.get (npcEntityID);
		// Returns an empty name when the entity id has no object row.
		if (itemdata == null) {
				return string.Empty;
		}
		int npcProtoId = itemdata.protoid;

		int firstID = ioo.protoManager.ProtoNpcMgrTable.get (npcProtoId).firstname;
		if (firstID != 0) {
			int maxAryLen = ioo.protoManager.Porto_Fontlist.get (firstID).listid.Count;
			// The int overload of Random.Range excludes its upper bound, so with 5 listed IDs the
			// index is drawn from 0 to 3. With 1 listed ID, Range(0, 0) returns 0.
			int aryLen = UnityEngine.Random.Range (0, maxAryLen - 1);
			int arr = ioo.protoManager.Porto_Fontlist.get (firstID).listid [aryLen];
			tempName2 = ioo.protoManager.ProtoLanguageMgrTable.get (arr).character;
		}

		int lastID = ioo.protoManager.ProtoNpcMgrTable.get (npcProtoId).lastname;
		if (lastID != 0) {
			int maxAryLen1 = ioo.protoManager.Porto_Fontlist.get (lastID).listid.Count;
			int aryLen1 = UnityEngine.Random.Range (0, maxAryLen1 - 1);
			int arr1 = ioo.protoManager.Porto_Fontlist.get (lastID).listid [aryLen1];
			tempName3 = ioo.protoManager.ProtoLanguageMgrTable.get (arr1).character;
		}

		// The last-name part comes first. When both IDs are 0, the result is an empty string.
		tempName = tempName3 + tempName2;
		return tempName;
	}

	public string GetRandomName (long npcEntityID)
	{
		// Returns the stored name, or an empty string for an id never named.
		if (npcNameMap.ContainsKey (npcEntityID)) {
			string value;
			npcNameMap. TryGetValue (npcEntityID, out value);
			return value;
		} 
		return string.Empty;
	}
	
	public void SetLevelMessage ()
	{
		// Does nothing while RoleAtrrMgr has no instance.
		if (Singleton<RoleAtrrMgr>.instance != null) {
				if (PlayerPrefs.HasKey ("KB_level")) {
						string levelFromServer = PlayerPrefs.GetString ("KB_level");
						// The saved value is a comma-separated list of IDs. int.Parse throws on
						// any piece that is not a number, including the empty piece left by a
						// trailing comma.
						string[] levelFromServerAry = levelFromServer.Split (new char[]{',',});
						foreach (string level in levelFromServerAry) {
								if (!Singleton<UnitManager>.instance.openID.Contains (int.Parse (level))) {
										Singleton<UnitManager>.instance.openID.Add (int.Parse (level));
								}
					}	
				} else {
					//添加初始副本
					PlayerPrefs.SetString ("KB_level","101011");
				}
		}
	}


	public void LUA_Use_UIWrapContent(GameObject obj)
	{
		// Each call adds another handler, so calling it twice on the same object makes every item
		// initialise twice.
		obj.GetComponent<UIWrapContent> ().onInitializeItem += itemInitialize;
	}
	
	private void itemInitialize(GameObject obj, int wrapIndex, int realIndex)
	{
		// The negated realIndex is passed first, followed by the item object and the original
		// realIndex. For example, realIndex -3 sends 3 and -3.
		int nns = -realIndex;
		LuaManager._instance.CallMethodLua ("SetWrapContentItem", "panelNeedMaterialKB",new object[]{nns,obj,realIndex});
	}
}
