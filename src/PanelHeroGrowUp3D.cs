using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shows a hero in a 3D growth scene, places the main camera for it, attaches effects, and moves
/// the camera along Bezier paths into the upgrade and clothes-change views. Awake stores the
/// instance and looks up a scene root by name into temp. Every later path lookup and every scene
/// effect goes through temp. CreateHeroObj sets _heroObj and Contriller_, which SetPlayerIdle and
/// Update read, so it must run before those. Several steps hand control to Lua: the equip animation
/// returning to idle, the upgrade path finishing, and the bag tween finishing.
/// </summary>
public class PanelHeroGrowUp3D : MonoBehaviour {
	public GameObject 				 RotationObj;
	private static PanelHeroGrowUp3D _instance;
	
	/// <summary>
	/// Set in Awake, so the value is null until an instance has woken.
	/// </summary>
	public static PanelHeroGrowUp3D instance
	{
		get {return _instance;}
	}

	/*废弃*/
	public GameObject MyCamera(Vector3 creatAngle) {

		if (Ponit_For==null) {
			GameObject ponitForge = new GameObject ();
			Ponit_For = ponitForge;
			ponitForge.transform.eulerAngles = new Vector3 (
				creatAngle.x
				, creatAngle.y
				, creatAngle.z);
		}else{

			Destroy(Ponit_For.gameObject);
			Ponit_For=null;
			GameObject ponitForge = new GameObject ();
			Ponit_For = ponitForge;
			ponitForge.transform.rotation=new Quaternion(0,0,0,1);
			ponitForge.transform.rotation = Quaternion.Euler (
				creatAngle.x
				, creatAngle.y
				, creatAngle.z);
		}

		return Ponit_For;
	}

	/*废弃*/
	public void Hero_Revolution(ulong id){
	}

	/*武将生成*/
	public void Generate_Hero(ulong id,Vector3 pos
			   							 ,Vector3 creatAngle) {

		// The hero's protoid is first resolved through the create table to proto_id, and that
		// value is then looked up again to get the row whose hero_class chooses the model.
		int  heroID=ioo.protoManager.ProtoHeroCreateMgrTable.get
			 (ioo.heroAttrManager.AllHeroData[id].protoid).proto_id;
		HeroAttrMgr  heroAttrMgr	  = Singleton<HeroAttrMgr>.instance;
		HeroData 	   		   heroData	  = heroAttrMgr.getHeroData(id);
		Protohero_create  	   protohero_Create=ioo.protoManager.ProtoHeroCreateMgrTable.get(heroID);

		ioo.unitManager.ShowPlayer(pos
						  , new Vector3(0,0,-1)
						  , protohero_Create.hero_class
						  , id);

		// The shown model is read back from showPlayer under the same id that was passed to
		// ShowPlayer.
		GameObject obj=ioo.unitManager.showPlayer[id].gameObject;
		obj.transform.rotation=Quaternion.Euler(creatAngle);

	}


	public void Player_Animation(){
		// Update sees this flag and calls Lua once, as soon as the hero's show state returns to
		// IDLE.
		affter_equip=true;
	}

	public void SetPlayerIdle(){
		affter_equip=false;
		// Clearing the flag first stops Update from firing the Lua callback for this idle
		// transition.
		Contriller_.setShowPlayerState(PlayerController.SHOW_STATE.IDLE);
	}

/*	     废弃&协成动画   
 	     原理： 摄像机的矫正是一个过程、
 	           不会马上发生、因此就需要协成动画。
 	           在矫正的时间被计算出，矫正过程需要的时间	
 	           事先允许了的；
 	        问题：保存当前摄像机的位置过程需要时间
 	        两个协成不共存
*/	
	 public void StopMoveCamera_Coroutine(){
	 	// StopCoroutine with a string stops only coroutines that were started with the string
	 	// overload, as MoveCameraToSuit and ResetCamera do.
	 	StopCoroutine ("Test_Game");
	 }

	/*移动摄像机到镶嵌页面*/
	public void MoveCameraToSuit(Vector3 pos,Vector3 eulerAngles){

		// Stopping first makes a new move replace a running one, so two loops never write the
		// camera position at once.
		StopCoroutine ("Test_Game");
		// StartCoroutine with a string passes only one argument, so the target position goes in
		// data[0] and the Euler angles in data[1].
		Vector3[] vect=new Vector3[]{pos,eulerAngles};
		StartCoroutine ("Test_Game",vect);
	}

	/*复位*/
	public void ResetCamera(Vector3 pos,Vector3 eulerAngles){
		StopCoroutine ("Test_Game");
		Vector3[] vect=new Vector3[]{pos,eulerAngles};
		StartCoroutine ("Test_Game",vect);
	}

	/*plus1*/
	private IEnumerator Test_Game(Vector3[] data){
		// Elapsed time grows each frame and is divided by time to give the fraction t. With time =
		// 1 s, at 0.25 s the camera sits a quarter of the way from src to the target.
		float tempTime = 0;
		Vector3 src    = _mainCamera.transform.position;
		while(true){
			tempTime+=Time.deltaTime;
			if(tempTime>time){
				break;
			}
			Move_Game(tempTime/time,src,data[0],data[1]);
			yield return new WaitForSeconds(Time.deltaTime);
		}
	}
	
	/*plus2*/
	public void Move_Game(float t
						, Vector3 src
						, Vector3 target
						, Vector3 creatAngle) {
		// Position is linearly interpolated, e.g. t = 0.5 puts it at the midpoint. Rotation jumps
		// straight to the target angles on the first step.
		_mainCamera.transform.position = src * (1.0f - t) + t * target;
		_mainCamera.transform.rotation = Quaternion.Euler(creatAngle.x,creatAngle.y,creatAngle.z);
	}
	//动画名称
	public void playAnimation(string anitor_name){
	}


	private 	void Update () {
		if(affter_equip){
			if(Contriller_.state==PlayerController.SHOW_STATE.IDLE){
				// The flag is cleared right after the call, so the Lua function runs once for each
				// Player_Animation.
				LuaManager._instance.CallMethodLua("Affter_paly","panelHeroGrowUp");
				affter_equip=false;
			}
		}
	}


	/// <summary>
	/// findObjects runs here, so the scene root must already exist when this component wakes.
	/// </summary>
	private void Awake(){
		_instance = this;
		findObjects();
	}

	private void Start(){
		// The camera is cached here and used by Test_Game, Move_Game and MoveCamera, so those
		// depend on Start having run.
		_mainCamera = ioo.uiManager.mainCamera.gameObject;
		_mainCamera.transform.position=new Vector3(413.042f
		                                           , 62.924f
		                                           , 160.789f);
	}

	private void findObjects()
	{
		temp = GameObject.Find ("chengzhangjiemian(Clone)");
		Transform equipMent=temp.transform.FindChild ("CZ_zhuangbeishengji");
		/*初始化摄像机位置*/
		if(ioo.uiManager.bScreen4_3)
		{
			// The equipment node position and the enter-scene path both have a 4:3 variant and a
			// variant for other screen shapes.
			equipMent.localPosition=new   Vector3 (441.2f
			                                     , 63.01f
			                                     , 158.237f);
			_cameraPath_EnterScene 	 = temp.transform.Find ("CameraPath_02/CameraPath_MainScene_34").gameObject.GetComponent<CameraPathBezierAnimator> ();
		}
		else
		{
			equipMent.localPosition=new   Vector3 (440.22f
			                                     , 63.01f
												 , 158.41f);
			_cameraPath_EnterScene 	 = temp.transform.Find ("CameraPath_02/CameraPath_MainScene_Quest").gameObject.GetComponent<CameraPathBezierAnimator> ();
		}
		// Only the duration is set here, and this path is not played by this class.
		_cameraPath_EnterScene.pathTime = 1.0f;
	}

	public void MoveCameraToEquipImprove(){
		if(ioo.uiManager.bScreen4_3)
		{
			// The path is looked up again on each call, picking the 4:3 or the other variant.
			_cameraPath_EnterUpgrade = temp.transform.Find ("CameraPath_02/CameraPath_MainScene_SJ_4:3").gameObject.GetComponent<CameraPathBezierAnimator> ();
		}
		else
		{
            _cameraPath_EnterUpgrade = temp.transform.Find ("CameraPath_02/CameraPath_MainScene_SJ").gameObject.GetComponent<CameraPathBezierAnimator> ();
		}
        // The main camera is made the animated object, with a 0.6 s path duration.
        _cameraPath_EnterUpgrade.animationTarget = ioo.uiManager.mainCamera.transform;
		_cameraPath_EnterUpgrade.pathTime		 = 0.6f;
        _cameraPath_EnterUpgrade.Stop();
        _cameraPath_EnterUpgrade.Play();
        object[] params_list = LuaManager._instance.CallMethodLua ("GetData", "LuaConfig", "SCENE_TREASURE_FOV");
        // The first value returned by the Lua config lookup is parsed as the field of view.
        // float.Parse throws if it is not numeric.
        ioo.uiManager.mainCamera.fieldOfView = float.Parse (params_list [0].ToString ());
        // Any earlier handler is removed before adding, so one finish opens the treasure panel once.
        _cameraPath_EnterUpgrade.AnimationFinished -= ShowTreasureCombine;
        _cameraPath_EnterUpgrade.AnimationFinished += ShowTreasureCombine;
	}

	public void MoveCamereToClothesChange(){
		// This path keeps its configured duration and has no finish handler, unlike the upgrade
		// path.
		_cameraPaht_EnterExchangCloth = temp.transform.Find ("CameraPath_02/CameraPath_MainScene_huanzhuang").gameObject.GetComponent<CameraPathBezierAnimator> ();
		_cameraPaht_EnterExchangCloth.animationTarget 			 	  = ioo.uiManager.mainCamera.transform;
		_cameraPaht_EnterExchangCloth.Stop();
		_cameraPaht_EnterExchangCloth.Play();
	}

	private void ShowTreasureCombine(){
		LuaManager._instance.CallMethodLua ("OpenUI","panelTreasureCombine");
	}

	public void CloseHeroPlay(ulong lastheroid){
		LuaManager._instance.CallMethodLua("Emptypos","panelFormerHoues");
		// A lastheroid of 0 means there was no previous hero, so no state change is made.
		if (lastheroid!=0) {
			UnitController controller;	
			Singleton<UnitManager>.instance.showPlayer.TryGetValue(lastheroid, out controller);
			((PlayerController)controller).setShowPlayerState(PlayerController.SHOW_STATE.SELECT);
		}
	}
	public void CreateHeroObj(ulong heroID) {
		// Resets the spin holder, destroys the previous shown hero, positions the camera from
		// growth data, and shows the new model. It then records the model as the main player and
		// as Contriller_, points SpinWithMouse at it and rebuilds its effects.
		RotationObj.transform.localEulerAngles = new Vector3 (0, -180, 0);
		ioo.unitManager.DestroyShowPlayer ();
		int	 	   proto_id 	   		  = ioo.heroAttrManager.AllProtoIdValue[heroID];
		ProtogrowUp data 		 		  = ioo.protoManager.ProtoGrowUpMgrTable.get (proto_id);
		
		Vector3    postion   			  = data.growUp_position;
		MoveCamera (data);
		Protohero_create   protohero_Create		  =ioo.protoManager.ProtoHeroCreateMgrTable.get(proto_id);
		HeroAttrMgr heroAttrMgr             =Singleton<HeroAttrMgr>.instance;
		HeroData 	   		  heroData	  = heroAttrMgr.getHeroData(heroID);
		ioo.unitManager.ShowPlayer(postion,new Vector3(0,0,-1),protohero_Create.hero_class,heroID);

		GameObject obj=ioo.unitManager.showPlayer[heroID].gameObject;
		obj.transform.rotation=Quaternion.Euler(data.growUp_rotation);
		_heroObj=obj;
		// Only the first call after load hides the model; OpenHero shows it again 0.01 s later
		// through Invoke.
		if(isFrist)
		{
			isFrist=false;
			obj.gameObject.SetActive(false);
			Invoke("OpenHero",0.01f);
		}
		_heroID=heroID;
		Singleton<UnitManager>.instance.mainPlayer = _heroObj.GetComponent<PlayerController>();
		Contriller_ = _heroObj.GetComponent<PlayerController>();
		RotationObj.transform.GetComponent<SpinWithMouse>().target = obj.transform;
		
		CreateEffect(data,obj);
	}
	private void OpenHero()
	{
		_heroObj.gameObject.SetActive(true);
	}

	/*移动摄像机*/
	private void MoveCamera(ProtogrowUp data) {

		_mainCamera.transform.position 	  =data.growUp_cameraPosition;
		_mainCamera.transform.rotation 	  =Quaternion.Euler(
		data.growUp_cameraRotation);
	}

	private void CreateEffect (ProtogrowUp data,GameObject heroobj)
	{
		// Effects from the previous hero are destroyed before new ones are created, so only the
		// current hero's effects stay in effectList.
		if(effectList.Count>0)
		{
			for (int i=0;i<effectList.Count;i++) {
				DestroyImmediate (effectList[i].gameObject);
			}
			effectList.Clear ();
		}

		// isCreateEffect must be 1. isHero 1 attaches effects to the hero's nodes and 2 places one
		// in the scene, while any other value creates nothing.
		if(data.isCreateEffect == 1)
		{
			if(data.isHero == 1)
			{
				CreateEffectInHero(data,heroobj);
			}
			else if(data.isHero == 2)
			{
				CreateEffectInScene(data);
			}
		}
	}

	/*打开关闭背包*/
	public void BagAnimationFinish(GameObject obj){
		// The tween's finish runs BagFinish, which treats finishes alternately as opening and
		// closing.
		EventDelegate.Add(obj.GetComponent<TweenScale>().onFinished,new EventDelegate.Callback(BagFinish));
	}
	private void BagFinish(){
		// The first finish only sets CloseBag. The next one tears down the bag UI and resets
		// CloseBag, so the two calls alternate.
		if(!CloseBag)
		{
			CloseBag = true;
		} else {
			ioo.uiManager.DestroyUIPanel ("panelBag");
			ioo.uiManager.DestroyUIRootBag ();
			object[] temp=LuaManager._instance.CallMethodLua("BuyPanelItem","panelFormerHoues");
            string key = temp[0].ToString();
            int b = int.Parse(key);
            // A Lua result of 2 replaces the item description with the buy panel.
            if (b == 2)
            {
                ioo.uiManager.DestroyUIRootItemdescribe();
                ioo.uiManager.showUIPanel("panelBuyItem", 2);
            }
			CloseBag = false;
		}
		// Lua is told about every tween finish, both on open and on close.
		LuaManager._instance.CallMethodLua("BagTweenFinish","panelFormerHoues");
	}

	private void CreateEffectInScene (ProtogrowUp data)
	{
		// Only the first effect name is used; the effect is parented to the scene root and placed
		// at a world position.
		GameObject createEffectObj = ioo.efectManager.GetInstance(data.EffectName[0]);
		if(createEffectObj!=null)
		{
            createEffectObj.transform.parent   = temp.transform;
            createEffectObj.transform.position = data.EffectPosition;
			effectList.Add(createEffectObj);
		}
	}

	private void CreateEffectInHero (ProtogrowUp data,GameObject hero)
	{
		// Entries are paired by index: EffectName[i] is spawned under the hero child found at the
		// path EffectHeroPosition[i].
		for (int i=0;i<data.EffectHeroPosition.Count;i++) {
			GameObject createEffectObj = ioo.efectManager.GetInstance(data.EffectName[i]);
			if(createEffectObj!=null)
			{
				Transform parent = hero.gameObject.transform.Find(data.EffectHeroPosition[i]);
				createEffectObj.transform.parent   = parent;
				effectList.Add(createEffectObj);
			}
		}
	}

    private void Close()
    {
        bg.gameObject.SetActive(false);
    }
    /// <summary>
    /// True until the first CreateHeroObj call.
    /// </summary>
    private   bool   isFrist	= true;
	private UnityEngine.GameObject _heroObj;
	private   ulong   _heroID;
	private   int _heroComboValue;
	
	private   CameraPathBezierAnimator _cameraPath_EnterScene;
	private   CameraPathBezierAnimator _cameraPath_EnterUpgrade;
	private   CameraPathBezierAnimator  _cameraPaht_EnterExchangCloth;
	private   GameObject				 _mainCamera;
    private GameObject bg;

    private    UnityEngine.GameObject temp;
    private   PlayerController      Contriller_;
    private bool affter_equip = false;
    private   GameObject Ponit_For;
    private bool CloseBag = false;

    /**part3 角色设置及等级Buffer*/
    public GameObject Game_Rotion;

    /// <summary>
    /// 武将对象.
    /// </summary>
    private GameObject objectHero;

    // 镇守特效相关部分
    //==========================================
    private List<GameObject> effectList = new List<GameObject>();
    #region IDE_ACTION
    /// <summary>
    /// IDE游戏对象间的间隔时间
    /// </summary>
    private const   float   _IDE_ACTION_STEP_TIME = 10.0f;
    #endregion

    /// <summary>
    /// Duration in seconds of a Test_Game camera move; t is elapsed time divided by this value.
    /// </summary>
    private float time = 1f;

}
