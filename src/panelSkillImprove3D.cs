/*
 * Drives the 3D scene behind the skill-upgrade panel: it shows the chosen hero, loads two
 * camera-rig animations and plays skill demonstrations with the main camera attached to a rig
 * bone. CreateHeroObj must run before the demo methods, since it sets mainPlayer and loads both
 * rigs. A demo temporarily overrides the hero's anger or combo value. Each frame Update mirrors
 * RotationObj's rotation onto the hero and forces normal attacks during a combo demo until the
 * fifth combo step. Once neither rig animation is playing it restores values and asks Lua to skip
 * the demo half a second later.
 */
using UnityEngine;
using System.Collections;

public class panelSkillImprove3D : MonoBehaviour
{
	private const float _MOVE_SPEED = 0.7f;				//目标移动时间
	
	private const float _SKILL_SHOW_END_BACK_TIME = 0.5f;	//技能展示后摄像机转回初始点
	
	private const float _IDE_ACTION_STEP_TIME = 10.0f;	//英雄idle行为时间
	
	/// <summary>
	/// Set in Awake to the most recently awakened component.
	/// </summary>
	private static panelSkillImprove3D _instance;
	
	public GameObject RotationObj;						//旋转
	
	public TweenScale UIEffectLevelUpSuccess;			//升级的UI效果
	
	public GameObject UIMengban;						//升级效果时遮住技能界面其他按钮			

	public static panelSkillImprove3D instance {
				get {
						return _instance;
				}
	}
	
	//声明
	private GameObject _heroPosition;			//英雄位置
	
	private GameObject _cameraRotationPoint;	//摄像机旋转中心点

	private CameraPathBezierAnimator _cameraPath_EnterScene; //进入游戏摄像机移动路线
	
	private GameObject _heroObj;				//英雄
	
	private ulong _heroID;
	
	/// <summary>
	/// Combo value saved at hero creation; written back after a combo demo and in OnDestroy, and
	/// refreshed by RefreshHeroComboValue.
	/// </summary>
	private int _heroComboValue;				//英雄的连招值
	
	private GameObject _mainCamera;				//摄像机

	private Vector3 _petPosition = new Vector3(5.50f, -63.97f, -2.50f);			//宠物位置
	
	private GameObject _cameraMoveObj_SpecialSkill;		//必杀技的摄像机跟随动画
	
	private Animation _cameraMoveAnimation_SpecialSkill;	//必杀技的摄像机动画

	private Transform _cameraMoveParent_SpecialSkill;	//摄像机的父节点
	
	private GameObject _cameraMoveObj_NormalSkill;			//普通、连招摄像机跟随动画
	
	private Animation _cameraMoveAnimation_NormalSkill;		//普通、连招摄像机动画

	private Transform _cameraMoveParent_NormalSkill;	//摄像机的父节点
	
	private bool _bCameraIsMoving = false;			//摄像机是否正在移动
	
	private bool _bNormalSkillPlaying = false;			//普通、连招摄像机的动画
	
	private int _curMaxAnger = 0;						//暂存当前最大怒气
	
	/// <summary>
	/// False while a demo runs; checkShowSkillEnd_Update acts only then.
	/// </summary>
	private bool _bSkillPlayingEnd = true;				//技能动画是否播放结束
	
	//技能面板上的的镜头动画是否在播放
	[HideInInspector]
	public bool AnimationIsPlaying{
		// Reads both rig animations, so it is valid only after CreateHeroObj has loaded them.
		get{
			bool b1 = _cameraMoveAnimation_SpecialSkill.isPlaying;
			bool b2 = _cameraMoveAnimation_NormalSkill.isPlaying;
			bool b3 = b1 || b2;
			return b3;
		}
	}
	
	#region Unity流程函数
	
	void Awake()
	{
		// Scene references are found in Awake so Start can use the enter path.
		_instance = this;
		
		findObjects();
	}
	
	void OnDestroy()
	{
		//清空当前场景对象
		ioo.unitManager.DestoryCurPet();
		// Clears the scene's pet and main player, then writes back the saved combo value so a
		// demo's forced value of 5 does not persist.
		ioo.unitManager.mainPlayer = null;
		
		//还原英雄的初始数值
		ioo.heroAttrManager.AllHeroData[_heroID].lian_zhao = _heroComboValue;
		
		//删除模型
		NGUITools.Destroy(_cameraMoveObj_SpecialSkill);
		NGUITools.Destroy(_cameraMoveObj_NormalSkill);
	}
	
	void Start()
	{
		_mainCamera = ioo.uiManager.mainCamera.gameObject;
		// The enter path targets the UI manager's camera and is stopped before Play so it restarts
		// from the beginning.
		_cameraPath_EnterScene.animationTarget = _mainCamera.transform;
		_cameraPath_EnterScene.Stop();
		_cameraPath_EnterScene.Play ();
	}
	
	void Update()
	{
		heroRotation_Update();
		
		ShowComboSkill_Update();
		
		checkShowSkillEnd_Update();
	}
	
	#endregion
	
	#region 初始化
	
	private void findObjects()
	{
		GameObject skillScene = GameObject.Find("SkillImproveScene(Clone)");
		
		_heroPosition = skillScene.transform.Find("HeroPosition").gameObject;
		
		_cameraRotationPoint = skillScene.transform.Find("CameraRotationPoint").gameObject;

		_cameraPath_EnterScene = skillScene.transform.Find ("CameraPath_EnterScene").gameObject.GetComponent<CameraPathBezierAnimator>();
	}

	//旋转
	private void heroRotation_Update()
	{
		// Does nothing until both exist; the hero copies RotationObj's local rotation, so turning
		// RotationObj turns the hero.
		if (RotationObj == null || _heroObj == null) {
						return;
				}
		_heroObj.transform.localRotation = RotationObj.transform.localRotation;
	}
	
	#endregion
	
	#region 创建Prefab
	
	/// <summary>
	/// 创建英雄Prefab对象
	/// </summary>
	/// <param name="heroID">英雄实体ID</param>
	public void CreateHeroObj(ulong heroID)
	{
		// Resets the rotation handle to -180 on y before showing the new hero.
		RotationObj.transform.localEulerAngles = new Vector3(0,-180,0);
		Vector3 look_dir= new Vector3();
		// The hero's proto id selects the create record whose showSkillPos places both the hero
		// and _heroPosition.
		int protoID = ioo.heroAttrManager.AllProtoIdValue [heroID];
		Protohero_create hero_data = ioo.protoManager.ProtoHeroCreateMgrTable.get (protoID);
		look_dir  = hero_data.showSkillPos;
		
		_heroPosition.transform.position = look_dir;
		ioo.unitManager.ShowPlayer(look_dir, new Vector3(0f, 0f, -1), hero_data.hero_class, heroID);
		var showPlayer = ioo.unitManager.showPlayer[heroID].gameObject;
		_heroObj = showPlayer;
		
		_heroID = heroID;
		
		// The shown hero becomes the unit manager's mainPlayer, which the demo methods drive.
		Singleton<UnitManager>.instance.mainPlayer = _heroObj.GetComponent<PlayerController> ();
		_heroComboValue = ioo.heroAttrManager.AllHeroData[heroID].lian_zhao;
		
		Singleton<UnitManager>.instance.mainPlayer.ideTime = _IDE_ACTION_STEP_TIME;
		
		// Any previous rig is destroyed first; camera_skillAnimation index 0 is the special-skill
		// rig and index 1 the normal/combo rig. In bundle mode a missing bundle returns early and
		// leaves later fields as they were.
		NGUITools.Destroy(_cameraMoveObj_SpecialSkill);
		if (Config.bModelAssetbundleDebug)
		{
			
			
			//创建摄像机跟随的场景对象-必杀技使用的镜头跟随
			AssetBundle bundle = ioo.resourcesManager.AddAssetOnMainThread(hero_data.camera_skillAnimation[0], AssetType.Monster, AssetExtension.prefab);
			if (bundle == null)
			{
				return;
			}
			_cameraMoveObj_SpecialSkill = bundle.mainAsset as GameObject;
			
		}
		else
		{
			//创建摄像机跟随的场景对象-必杀技使用的镜头跟随
			_cameraMoveObj_SpecialSkill = Resources.Load("DebugPrefab/Monster/" + hero_data.camera_skillAnimation[0]) as GameObject;
		}
		
		// The loaded prefab reference is replaced by its clone, placed at the hero position with
		// zero offset and rotation; the camera later attaches to its Bone_nute/Point01 child.
		_cameraMoveObj_SpecialSkill = Instantiate(_cameraMoveObj_SpecialSkill) as GameObject;
		_cameraMoveObj_SpecialSkill.transform.parent = _heroPosition.transform;
		_cameraMoveObj_SpecialSkill.transform.localPosition = Vector3.zero;
		_cameraMoveObj_SpecialSkill.transform.localEulerAngles = Vector3.zero;
		
		_cameraMoveParent_SpecialSkill = _cameraMoveObj_SpecialSkill.transform.Find("Bone_nute/Point01");
		
		_cameraMoveAnimation_SpecialSkill = _cameraMoveObj_SpecialSkill.GetComponent<Animation>();
		
		
		
		NGUITools.Destroy(_cameraMoveObj_NormalSkill);
		if (Config.bModelAssetbundleDebug)
		{
			
			
			//创建摄像机跟随的场景对象-普通、连招使用的镜头跟随
			AssetBundle bundle = ioo.resourcesManager.AddAssetOnMainThread(hero_data.camera_skillAnimation[1], AssetType.Monster, AssetExtension.prefab);
			if (bundle == null)
			{
				return;
			}
			_cameraMoveObj_NormalSkill = bundle.mainAsset as GameObject;
			
		}
		else
		{
			//创建摄像机跟随的场景对象-普通、连招使用的镜头跟随
			_cameraMoveObj_NormalSkill = Resources.Load("DebugPrefab/Monster/" + hero_data.camera_skillAnimation[1]) as GameObject;
		}
		
		_cameraMoveObj_NormalSkill = Instantiate(_cameraMoveObj_NormalSkill) as GameObject;
		_cameraMoveObj_NormalSkill.transform.parent = _heroPosition.transform;
		_cameraMoveObj_NormalSkill.transform.localPosition = Vector3.zero;
		_cameraMoveObj_NormalSkill.transform.localEulerAngles = Vector3.zero;
		
		_cameraMoveParent_NormalSkill = _cameraMoveObj_NormalSkill.transform.Find("Bone_nute/Point01");
		
		_cameraMoveAnimation_NormalSkill = _cameraMoveObj_NormalSkill.GetComponent<Animation>();
	}
	
	public void CreatePetObj(long itemID)
	{
		//创建英雄携带的小宠物
		ioo.unitManager.CreatePetAtPosition(itemID, _petPosition);
	}
	
	#endregion
	
	#region 摄像机动画
	
	//触发必杀技的摄像机跟随动画
	public void MoveCamera_ShowSkill()
	{
		_cameraPath_EnterScene.Stop ();
		 RotationObj.transform.localEulerAngles = new Vector3(0,-180,0);
		// The real max anger is saved before both values are forced to 300 so the special skill
		// can fire; checkShowSkillEnd_Update restores the max and caps the current value to it.
		_curMaxAnger = ioo.heroAttrManager.AllHeroData[Singleton<UnitManager>.instance.mainPlayer.playerEntityID].curAngerMax;
		ioo.heroAttrManager.AllHeroData[Singleton<UnitManager>.instance.mainPlayer.playerEntityID].curAngerMax = 300;
		ioo.heroAttrManager.AllHeroData[Singleton<UnitManager>.instance.mainPlayer.playerEntityID].curAnger = 300;
		//数据》英雄动作状态
		Singleton<UnitManager>.instance.mainPlayer.presenter.anim.applyRootMotion = true;
		
		// Root motion is switched on before fight_kill is set, so the hero's animation can move
		// it; MoveCamera_ToBegin later snaps it back to _heroPosition.
		Singleton<UnitManager>.instance.mainPlayer.state = EnumPlayerState.fight_kill;
		
		_bCameraIsMoving = true;
		
		//调用Lua方法，隐藏UI
		LuaManager._instance.CallMethodLua("SetUIShowOrHide", "panelSkillImprove", false);
		
		// The camera is parented under the rig bone at zero offset and -180 yaw, so the rig
		// animation carries it.
		_mainCamera.transform.parent = _cameraMoveParent_SpecialSkill;
		
		_mainCamera.transform.localPosition = Vector3.zero;
		
		_mainCamera.transform.localEulerAngles = new Vector3(0, -180, 0);
		
		_cameraMoveAnimation_SpecialSkill.Play();
		
		// Arms checkShowSkillEnd_Update, which then waits for the rig animation to stop.
		_bSkillPlayingEnd = false;
	}
	
	//触发英雄连招的摄像机跟随动画
	public void MoveCamera_ShowComboSkill()
	{
		_cameraPath_EnterScene.Stop ();

		RotationObj.transform.localEulerAngles = new Vector3(0,-180,0);

		// Only the max is saved here; the end check still writes it back and caps current anger to
		// it.
		_curMaxAnger = ioo.heroAttrManager.AllHeroData[ioo.unitManager.mainPlayer.playerEntityID].curAngerMax;

		//将英雄的连招值设置为5，以确保播放5下技能播放
		ioo.heroAttrManager.AllHeroData[ioo.unitManager.mainPlayer.playerEntityID].lian_zhao = 5;
		
		// Restarting the counter at Skill_None lets ShowComboSkill_Update wait for Skill_Combo5.
		ioo.unitManager.mainPlayer.fighter._ComboSkillCurCount = PlayerCompFight.ComboNum.Skill_None;
		
		_bNormalSkillPlaying = true;
		
		//调用Lua方法，隐藏UI
		LuaManager._instance.CallMethodLua("SetUIShowOrHide", "panelSkillImprove", false);
		
		_mainCamera.transform.parent = _cameraMoveParent_NormalSkill;
		
		_mainCamera.transform.localPosition = Vector3.zero;
		
		_mainCamera.transform.localEulerAngles = new Vector3(0, -180, 0);
		
		_cameraMoveAnimation_NormalSkill.Play();
		
		Singleton<UnitManager>.instance.mainPlayer.presenter.anim.applyRootMotion = true;
		
		_bSkillPlayingEnd = false;
	}
	
	//连招技能播放
	private void ShowComboSkill_Update()
	{
		if (_bNormalSkillPlaying == false) {
			return;
		}
		
		// Sets fight_normalAttack each frame until the counter reaches Skill_Combo5, then restores
		// the saved combo value; the end check separately waits for the camera animation.
		ioo.unitManager.mainPlayer.state = EnumPlayerState.fight_normalAttack;
		
		if (ioo.unitManager.mainPlayer.fighter._ComboSkillCurCount == PlayerCompFight.ComboNum.Skill_Combo5) {
			_bNormalSkillPlaying = false;
			
			ioo.heroAttrManager.AllHeroData[ioo.unitManager.mainPlayer.playerEntityID].lian_zhao = _heroComboValue;
		}
	}
	
	//检查技能动画是否播放结束
	private void checkShowSkillEnd_Update()
	{
		// Runs once per demo, after both rig animations have stopped.
		if (_bSkillPlayingEnd == true) {
			return;
		}
		
		//摄像机动画是否播放结束
		if (AnimationIsPlaying == true) {
			return;
		}
		
		//重置英雄动作状态
		_bSkillPlayingEnd = true;
		ioo.unitManager.mainPlayer.state = EnumPlayerState.ide;
		
		//还原怒火值
		ioo.heroAttrManager.AllHeroData[Singleton<UnitManager>.instance.mainPlayer.playerEntityID].curAngerMax = _curMaxAnger;
		// Example: saved max 100 with anger 300 from the special demo leaves anger 100; a lower
		// value is unchanged.
		if (ioo.heroAttrManager.AllHeroData[Singleton<UnitManager>.instance.mainPlayer.playerEntityID].curAnger > _curMaxAnger) {
			ioo.heroAttrManager.AllHeroData[Singleton<UnitManager>.instance.mainPlayer.playerEntityID].curAnger = _curMaxAnger;
		}
		
		// Started by name so StopCountTime can cancel it with the string overload of
		// StopCoroutine.
		StartCoroutine("startCountTime");
	}
	
	private IEnumerator startCountTime()
	{
		// After half a second, Lua's SkipShowSkill runs.
		yield return new  WaitForSeconds(0.5f);
		
		LuaManager._instance.CallMethodLua("SkipShowSkill", "panelSkillImprove");
	}
	
	public void StopCountTime()
	{
		StopCoroutine("startCountTime");
	}
	
	//摄像机移回技能初始点
	public void MoveCamera_ToBegin()
	{
		// Puts the hero back on its spot and stops both rigs. Setting _bSkillPlayingEnd here means
		// checkShowSkillEnd_Update will not run its anger restore for a demo ended this way. The
		// camera is then detached and the enter path replayed.
		_heroObj.transform.position = _heroPosition.transform.position;
		
		_bSkillPlayingEnd = true;
		_bNormalSkillPlaying = false;
		
		//停止动画播放
		_cameraMoveAnimation_NormalSkill.Stop();
		_cameraMoveAnimation_SpecialSkill.Stop();
		
		//调用Lua方法，显示UI
		LuaManager._instance.CallMethodLua("SetUIShowOrHide", "panelSkillImprove", true);
		
		//摄像机更改父子级
		_mainCamera.transform.parent = null;
		_cameraPath_EnterScene.Stop ();
		_cameraPath_EnterScene.Play ();
	}

	//升级成功时的UI效果表演
	public void ShowLevelUpSuccess_UIEffect()
	{
		
		// The mask covers other skill buttons; the tween is hidden, rewound and re-enabled so the
		// scale effect replays from its start each time.
		UIMengban.SetActive(true);
		
		//先隐藏UI效果
		UIEffectLevelUpSuccess.gameObject.SetActive(false);
		
		UIEffectLevelUpSuccess.ResetToBeginning();
		
		//再显示UI效果
		UIEffectLevelUpSuccess.enabled = true;
		
		UIEffectLevelUpSuccess.gameObject.SetActive(true);
		
		ioo.audioManager.PlayShort("Level_up_sd", false, false);
	}
	
	//升级成功时的UI效果表演完毕
	public void LevelUpSuccess_UIEffect_End()
	{
		// Hides the effect and removes the mask so the skill buttons respond again.
		UIEffectLevelUpSuccess.gameObject.SetActive(false);
		
		UIMengban.SetActive(false);
	}
	#endregion
	
	#region 供外部调用
	
	//刷新英雄的连招值
	public void RefreshHeroComboValue()
	{
		// Takes the hero's current combo value as the value restored after later demos and on
		// destroy.
		_heroComboValue = ioo.heroAttrManager.AllHeroData[_heroID].lian_zhao;
	}
	
	#endregion
}
