/*
 * Singleton MonoBehaviour that owns the game's NGUI panel hierarchy, the main and UI cameras,
 * fonts and atlases, and the health-bar billboards shown over units. Named panels go through
 * _AddSceneUI, which loads a prefab from Resources under UI/UILocal or from an asset bundle
 * returned by ResourceManager, parents it under one of six layer roots in _AddPanelChild, applies
 * language-specific fonts and raises an OnOpenlPanel event. _dictNormalPanel maps each panel name
 * to its instance so that the show, hide, state and destroy methods can find it again. Billboards
 * skip that registry and are tracked in QueueBillboard, DictObjBillboard and _KBboolInfo. Camera
 * methods disable CameraController, pose the main camera and enter a scene through
 * MainSceneManager, and GoToMainScene reads the flags left by GoToChapter, EnterSelectChapter and
 * ShowActivity to decide which panels to reopen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using msg_class;
using System.Linq;

public class UIManager : Singleton<UIManager>, IManagerBase
{
	public class BACK_TYPE { public const int STACK = Config.UISecondPanel; }
	public enum ePanelType { BasePanel = Config.UIGlobalPanel }
	public enum ePakType { PAK_LUA_UI = (int)AssetType.CommonUI }
	/// <summary>
	/// Path selectors for _AddSceneUI: UIPATH_PREFABS loads the panel from an asset bundle of the
	/// given AssetType, and UIPATH_UILOCAL instantiates it from Resources under UI/UILocal.
	/// </summary>
	private const int UIPATH_PREFABS = 1;
	private const int UIPATH_UILOCAL = 2;
	/// <summary>
	/// Number of pooled billboards that InitBillboard creates and queues in QueueBillboard on each
	/// call.
	/// </summary>
	private const int _BILLBOARD_INIT_NUMBER = 10;
	private const string atlas_common1 = "Atlas_Public_F";
	private const string atlas_common2 = "Atlas_Icon_F";
	private const string atlas_common5 = "Atlas_Font";
	private const string _ResLoadingPanelName = "panelResLoading";
	private const string panelBillboard = "panelBillboard1";
	private const string _panelLocalMessageBox = "panelLocalBox";

    /// <summary>
    /// Item message ids grouped by item type, filled by SetProtoItemMsg; the dictionary is never
    /// cleared, so each call of that method appends every id again.
    /// </summary>
    public Dictionary<int,List<int>> itemMsgDic = new Dictionary<int, List<int>>();
	public bool isMainGo = false;
	public bool isShowActivity = false;
    [HideInInspector]
    public bool changeSceneToMainPanel = true;
    [HideInInspector]
    public int UIRootHeight =1080;

	public Camera mainCamera = null;
	public Camera uiCamera = null;
    [HideInInspector]
    public bool bPanelWaitingShowMsgBox = true;
    [HideInInspector]
    public List<BoxCollider> BoxList = new List<BoxCollider>();
    [HideInInspector]
    public int CurSelectLevel = 1;
    private const float effectScaleValue4_3 = 0.83f;
    /// <summary>
    /// Per-chapter state values set by AddChapterState and read by GetChpterState, which returns 0
    /// for any chapter that was never set.
    /// </summary>
    private Dictionary<int,int> ChapterState =  new Dictionary<int, int>();
    [HideInInspector]
    public int CurChapterId = 1;
    [HideInInspector]
    public int CurLevelId = 10101;
    /// <summary>
    /// Public flag left at 1 by default; nothing in this class reads it.
    /// </summary>
    public int isKB = 1;
	public GameObject easyTouch = null;
	public int uid = 0; 
	public GameObject BackgroundTexture;
    public bool _isOpenModel;
	[HideInInspector]
    public bool isOpenModel;
	[HideInInspector]
    public int ScreenWidth = 0;
	[HideInInspector]
    public int ScreenHeight = 0;
	[HideInInspector]
    public bool bHideResLoadingPanel = false;
	[HideInInspector]
	public panelFight _panelFight;
	[HideInInspector]
	public float scaleScreen;

	private GameObject _uiRoot = null;
	private GameObject _mainCamera	= null;
	
	[HideInInspector]
	public List<int> ListItemID_chapterReward;//章节结算界面获得的道具列表
	[HideInInspector]
	public List<int> ListItemNum_chapterReward;//章节结算界面获得的道具数量
	[HideInInspector]
    public GameObject SelectLevelScene;//新手引导选关场景
	
	[HideInInspector]
	public Material Material_LightLine;//关卡选择界面箭头亮材质球
	[HideInInspector]
	public Material Material_DarkLine;//关卡选择界面箭头暗材质球
	[HideInInspector]
	public Texture Texture_LightLine;
	[HideInInspector]
	public Texture Texture_DarkLine;
	[HideInInspector]
	public bool isLastLevel = false;

	[HeaderAttribute("切换时的黑色遮罩")]
	public UISprite black_mask;

	public UILabel hurtValue;
	[HideInInspector]
    public bool isOpenRelice = false;
    public int PromptId = 0;
    private EasyJoystick _easyJoystick;
	private GameObject _joyStickPanel;
	private GameObject _billBoard;
    private GameObject _billKbBoard;
	public float fanjiTime=0;
	[HideInInspector]
	public float scaleValue;
	[HideInInspector]
	public GameObject PanelBag;
	[HideInInspector]
	public GameObject PanelBagScrollView;
	private GameObject _fpsCounterPanel;
	private GameObject imptTips;
	public GameObject _billboardPanel = null;

    [HideInInspector]
    public Queue<GameObject> QueueBillboard = new Queue<GameObject>();
    [HideInInspector]
    public Dictionary<long, GameObject> DictObjBillboard = new Dictionary<long, GameObject>();
	
	/// <summary>
	/// Registry entry for a named panel. obj can be null when an entry exists but its instance was
	/// never created or is gone, and panelLayer selects the parent root in _AddPanelChild.
	/// </summary>
	public class UIPanelData
	{
		public GameObject obj = null;
		public int panelLayer = 0;
	}
	/// <summary>
	/// Name-to-instance registry behind every show, hide, state and destroy call; a name maps to at
	/// most one live panel, and the billboard prefab is never stored here.
	/// </summary>
	Dictionary<string,UIPanelData> _dictNormalPanel = new Dictionary<string, UIPanelData>();
	public GameObject _MainPanel = null; //0 ~ 99
	public GameObject _SecondPanel = null; //100 ~ 199
	public GameObject _ThirdPanel = null; //200 ~ 299
	public GameObject _FourthPanel = null; //300 ~ 399
	public GameObject _FifthPanel = null; //400 ~ 499
	public GameObject _GlobalPanel = null; //500 ~ 599
	public GameObject _SelectLevelPanel = null;

    private ParticleSystem _clickScreenEffect = null;

	[HideInInspector]
	public bool BAtFightScene = false;
	
	public UIFont mFont_heiti;
	public UIFont Font_Songti;
	public UIFont Font_White_Big;
	public UIFont Font_White_Small;
	public UIFont Font_Japanese;
	public UIFont Font_HeitiFan;

	public AssetBundle ab_Common;

	/// <summary>
	/// atlas_commonList使用
	/// </summary>
	public Dictionary<string,AssetBundle> atlas_commonList = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Cache of atlases outside the three common ones, filled on demand by GetAtlasResource and
    /// emptied by cleanOtherAtlas.
    /// </summary>
    public Dictionary<string,AtlasInfo> atlas_otherList = new Dictionary<string, AtlasInfo>();

	/// <summary>
	/// Collider boxes created by the ShowHero overload that takes hero ids; DestoryBoxCollide
	/// destroys the objects listed here.
	/// </summary>
	public List<GameObject> BoxCollidrid = new List<GameObject>();

	private GameObject _NGUIDebugObject;
	private GameObject _FPSObject;

	private bool changeLevelIsHero = false;
	
	[HideInInspector]
	public bool bGotoSelectLevel = false;

	[HideInInspector]
	public bool bShowActivityPanel = false;
	[HideInInspector]
    public bool bGoToChapter = false;
    public bool bShowArenaPanel = false;
	[HideInInspector]
	public bool bStopClickFunc = false;

	[HideInInspector]
	public bool bScreen4_3 = false;
    [HideInInspector]
	public bool bfirstShow = true;
	public GameObject mask;
	public bool IsMainToScene = false;

	/// <summary>
	/// Bundle held by GetLoadingTextureRes so that _UnloadLoadingTextureRes can release it later;
	/// only the most recent bundle is kept.
	/// </summary>
	AssetBundle _LoadingResAB;
	/// <summary>
	/// Boss and elite billboards keyed by the ids in the level's heroList, filled by
	/// InitkbBillBoard.
	/// </summary>
	public Dictionary<int,GameObject> _KBboolInfo =new Dictionary<int,GameObject>();

	public void ChangeMain(){
		isMainGo = true;
	}
	public void ShowActivity(bool isActivity = true){
		isShowActivity = isActivity;
	}
	public Dictionary<string,UIPanelData> dictNormalPanel
	{
		get {
			return _dictNormalPanel;
		}
	}

	public bool ChangeLevelIsHero
	{
		get
		{
			return changeLevelIsHero;
		}
		set
		{
			changeLevelIsHero = value;
		}
	}

	bool _bCheckMemory = false;
    /// <summary>
    /// True when Config.useHightAsset is off, or when the memory check read in Start returned
    /// false; it is false only when both high assets are enabled and the check passed.
    /// </summary>
    public bool bUseLowAssets
	{
		get {
			if(!Config.useHightAsset)
				return true;
			
			return !_bCheckMemory;
		}
	}
	
	private void Awake()
	{
		// The instance is published by hand here, so other managers can reach
		// Singleton<UIManager>.instance as soon as this object wakes.
		Singleton<UIManager>._instance = this;
		
		// The main camera, the EasyTouch object and all six fonts are loaded from Resources
		// instead of bundles, so they exist before any asset bundle is set up.
		GameObject obj = Instantiate(Resources.Load("Prefab/Main Camera")) as GameObject;
		
		easyTouch = Instantiate(Resources.Load("UI/UILocal/__EasyTouch")) as GameObject;
		mFont_heiti = Resources.Load ("UI/UILocal/Font_Heiti",typeof(UIFont))as UIFont;
		Font_Songti = Resources.Load ("UI/UILocal/Font_Songti",typeof(UIFont))as UIFont;
		Font_White_Big = Resources.Load ("UI/UILocal/Font_White_Big",typeof(UIFont))as UIFont;
		Font_White_Small = Resources.Load ("UI/UILocal/Font_White_Small",typeof(UIFont))as UIFont;
		Font_Japanese = Resources.Load ("UI/UILocal/Font_Jap",typeof(UIFont)) as UIFont;
		Font_HeitiFan =  Resources.Load ("UI/UILocal/Font_HeitiFanKB",typeof(UIFont)) as UIFont;

		mainCamera = obj.GetComponent<Camera>();
		
		// The MainCamera tag lets Start find this camera through Camera.main. Clearing bit 5
		// removes Unity's built-in UI layer from its culling mask, so UI is drawn only by the UI
		// camera.
		mainCamera.tag = "MainCamera";
		mainCamera.cullingMask &= ~(1 << 5);
		
		obj.AddComponent<CameraController>();
		
		obj.transform.position = Config.MAIN_SCENE_CAMERA_POS;
		obj.transform.rotation = Quaternion.Euler(Config.MAIN_SCENE_CAMERA_ROTATION);
		mainCamera.fieldOfView = Config.MAIN_SCENE_CAMERA_FOV;
		
		// The camera, this manager and EasyTouch survive scene loads, which is why the camera
		// methods below can keep reusing mainCamera across scenes.
		DontDestroyOnLoad(mainCamera.gameObject);
		DontDestroyOnLoad(this.gameObject);
		DontDestroyOnLoad (easyTouch);
	}
	
	void Start()
	{		
		// This relies on Awake having already tagged the instantiated camera as MainCamera.
		_mainCamera = Camera.main.gameObject;

        // Screen size is captured once at start-up and is not refreshed if the resolution changes
        // later.
        ScreenWidth = Screen.width;
        ScreenHeight = Screen.height;
		
		// initScreenEffect parents the click effect under _GlobalPanel, so that field must already
		// be assigned when Start runs.
		initScreenEffect();
		
		_bCheckMemory = _SystemInfo.CheckMemory ;
	}

	/// <summary>
	/// Returns every skill whose key lies in the current role's inclusive skillIdRange. For
	/// example, a range of [1, 30] keeps keys 1 through 30 and drops 31; the result follows the
	/// table's enumeration order.
	/// </summary>
	public ProtoSkillInfo[] GetSkillTable()
	{
		Dictionary<int,ProtoSkillInfo > table=	ioo.protoManager.protoSkillInfoMgr.get();
		List<ProtoSkillInfo> protoSkillInfoList= new List<ProtoSkillInfo>();
		ProtoPlayerInfo data = Singleton<ProtoManager>.instance.ProtoPlayerInfoMgr.  get ( Singleton<UnitManager>.instance.roleTypeId); 
		foreach(KeyValuePair<int,ProtoSkillInfo> s in table)
		{
			if(s.Key>=data.skillIdRange[0]&&s.Key<=data.skillIdRange[1])
			{
				protoSkillInfoList.Add(s.Value);
			}
		}
		return protoSkillInfoList.ToArray();
	}

	/// <summary>
	/// Reparents an already created object rather than instantiating one; it resets local position,
	/// rotation and scale and copies the parent's layer, and it does nothing when either argument
	/// is null.
	/// </summary>
	GameObject AddChildAssetbundle(GameObject parent, GameObject prefab)
	{
		GameObject go = prefab;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>
	/// Sets the black transition mask's alpha and shows or hides its child named "wating"; the call
	/// does nothing when black_mask is not assigned.
	/// </summary>
	public void SetMask(float alpha, bool isWating = false)
	{
		if(black_mask)
		{
			black_mask.alpha = alpha;
			
			Transform waiting = black_mask.transform.Find("wating");
			if(waiting)
			{
				waiting.gameObject.SetActive(isWating);
			}
		}
	}

	public void AssetBundleInit()
	{
        SetProtoItemMsg ();
    }

    /// <summary>
    /// Groups every item message id under its itemType in itemMsgDic, creating a list the first
    /// time a type is seen.
    /// </summary>
    public void SetProtoItemMsg()
    {
        foreach (KeyValuePair<int, ProtoitemMessage> item in Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get())
        {
            ProtoitemMessage data = item.Value; 
            if (itemMsgDic.ContainsKey(data.itemType))
            {
                itemMsgDic[data.itemType].Add(data.id);
            }
            else
            {
                List<int> li = new List<int>();
                li.Add(data.id);
                itemMsgDic.Add(data.itemType, li);
            }
        }
    }
	
	/// <summary>
	/// Finishes a bundle load for _AddSceneUI. Any non-billboard prefab must already have a
	/// registry entry under its own name, which _AddSceneUI creates before loading, so the prefab
	/// name has to match the panel name used as the key.
	/// </summary>
	GameObject OnFinishLoad(AssetBundle asset, UnityEngine.Object obj)
	{
        GameObject go;
		// IndexOf matches any prefab whose name contains panelBillboard; such objects are
		// instantiated without touching the registry, so many billboards can exist at once.
		if(obj.name.IndexOf(panelBillboard) == -1)
		{
	        UIPanelData data = getUIPanel(obj.name);
	        data.obj = (GameObject)Instantiate(obj);
			go = data.obj;
			_AddPanelChild(data);
		}
		else
		{
			go = (GameObject)Instantiate(obj);
		}
		
		
		Transform t = go.transform;
		Vector3 p = t.localPosition;
		// Only z is reset, keeping the prefab's x and y offset while flattening it onto its
		// parent's plane.
		p.z = 0;
		t.localPosition = p;
		
		
		// Heiti runs before Songti, so a label whose name contains both "Label" and "Songti" ends
		// up with the Songti choice.
		AddHeitiFont (go);
		AddSongtiFont (go);
        // Listeners get the prefab name, which has no "(Clone)" suffix, together with the new
        // instance.
        Singleton<EventSystemManager>.instance.ExcuteEvent ("OnOpenlPanel", new object[]{obj.name,go});
		return go;
	}
	
	/// <summary>
	/// Releases the fight UI bundle and every cached non-common atlas; cleanAssetbundleMainSceneUI
	/// does the same for the main scene UI bundle.
	/// </summary>
	public void cleanAssetbundleFightUI(){
		Singleton<ResourceManager>.instance.DestoryAsset("FightUi",AssetType.FightUi,AssetExtension.prefab);
		cleanOtherAtlas();
	}
	
	public void cleanAssetbundleMainSceneUI(){
		Singleton<ResourceManager>.instance.DestoryAsset("MainSceneUI",AssetType.MainSceneUI,AssetExtension.prefab);
		cleanOtherAtlas();
    }
	/// <summary>
	/// Maps panelLayer to a parent: 0 detaches the panel to the scene root, 1 to 6 select
	/// _MainPanel through _GlobalPanel, and any other value leaves the parent unchanged.
	/// </summary>
	private void _AddPanelChild(UIPanelData data)
	{
		switch(data.panelLayer)
		{
		case 0: data.obj.transform.parent = null; break;
		case 1: AddChildAssetbundle(_MainPanel, data.obj); break;
		case 2: AddChildAssetbundle(_SecondPanel, data.obj); break;
		case 3: AddChildAssetbundle(_ThirdPanel, data.obj); break;
		case 4: AddChildAssetbundle(_FourthPanel, data.obj); break;
		case 5:  AddChildAssetbundle(_FifthPanel, data.obj); break;
		case 6: AddChildAssetbundle(_GlobalPanel, data.obj); break;
		}
	}

	/// <summary>
	/// Creates a named panel or returns the live one already registered. Its registry entry is
	/// added before the load, so OnFinishLoad can find it by name.
	/// </summary>
	private GameObject _AddSceneUI(int panelLayer, string panelName,int pathType = UIPATH_PREFABS , AssetType type = AssetType.MainSceneUI)
	{
        UIPanelData data = new UIPanelData();
        data.panelLayer = panelLayer;

        // Billboards are kept out of the registry so that repeated calls keep making new
        // instances.
        if (panelName != panelBillboard)
        { 
            UIPanelData pdata;

            bool isExit = _dictNormalPanel.TryGetValue(panelName, out pdata);
            if (isExit == true)
            {
                // A live instance is returned as is: it is not reactivated, not re-parented, and
                // no open event is raised.
                if (pdata.obj != null)
                {
                    return pdata.obj;
                }
                // When an entry exists but its object is gone, that entry is reused with its
                // stored panelLayer, so the panelLayer argument of this call is ignored.
                data = pdata;
            }
            else
            {
                // A failed load still leaves this entry with a null obj, which the next call
                // reuses.
                _dictNormalPanel.Add(panelName, data);            
            }
        }
		
		if(pathType == UIPATH_UILOCAL)
		{
			// Local panels come from Resources/UI/UILocal/<name>, and their setup runs inline here
			// instead of in OnFinishLoad.
			panelName = "UI/UILocal/" + panelName;
			
			data.obj = (GameObject)Instantiate(Resources.Load(panelName));
			_AddPanelChild(data);

            AddHeitiFont(data.obj);
        	AddSongtiFont(data.obj);
		
            // The instance name carries Unity's "(Clone)" suffix, which is stripped so listeners
            // receive the bare panel name, the same as on the bundle path.
            Singleton<EventSystemManager>.instance.ExcuteEvent ("OnOpenlPanel", new object[]{data.obj.name.Replace("(Clone)",string.Empty),data.obj});
			return data.obj;
		}
		else
		{	
			// Always passes null as the bundle name, so ResourceManager resolves the bundle from
			// the AssetType alone; the panel is then loaded from it by name.
			AssetBundle asset =  Singleton<ResourceManager>.instance.AddOneAssetOnMainThread(type,AssetExtension.prefab,null);
			
			return OnFinishLoad(asset, asset.Load(panelName, typeof(GameObject)));
		}
	}

    /// <summary>
    /// Loads a UI prefab without instantiating it. Config.bUIAssetbundleDebug selects a bundle of
    /// the given AssetType; otherwise it loads Resources/UI/Prefabs/&lt;AssetType
    /// name&gt;/&lt;objName&gt;. Null or empty names return null.
    /// </summary>
    public GameObject autoLoadObj(string objName, int uiType)
    {
        if (string.IsNullOrEmpty(objName))
        {
            return null;
        }
        GameObject obj;
        
        if (Config.bUIAssetbundleDebug)
        {
            AssetBundle asset = ioo.resourcesManager.AddOneAssetOnMainThread((AssetType)uiType, AssetExtension.prefab, null);
            if (asset == null)
            {
                return null;
            }
            obj = asset.Load(objName, typeof(GameObject)) as GameObject;
        }
        else
        {
            obj = Resources.Load("UI/Prefabs/" + ((AssetType)uiType).ToString() + "/" + objName, typeof(GameObject)) as GameObject;
        }

        // Atlas and font bindings are applied to the loaded prefab itself through the name-suffix
        // convention in SetAtals.
        SetAtals(obj);

        return obj;
    }
    /// <summary>
    /// 判断摇杆是否显示
    /// </summary>
    /// <returns><c>true</c> if this instance get joy stick panel state; otherwise, <c>false</c>.</returns>
    public bool GetJoyStickPanelState()
    {
        // Reads _joyStickPanel directly, so it must not be called before showJoyStickPanel has
        // created the panel.
        return _joyStickPanel.activeSelf;
    }

    public void SetLabelColor(UILabel lab, float r, float g, float b, float a)
    {
        if (lab)
        {
            lab.color = new Color(r, g, b, a);
        }
    }

    /// <summary>
    /// Binds atlases and fonts by object name: the text after the last "__" names the resource. For
    /// example, "Icon__Atlas_Icon_F" yields "Atlas_Icon_F", which becomes the atlas of a UISprite,
    /// or the font of a UILabel when there is no sprite. It then recurses into every child.
    /// </summary>
    public void SetAtals(GameObject obj)
    {
        string name = "__";
        if (obj.name.Contains(name))
        {
            string labName = obj.name.Substring(obj.name.LastIndexOf(name) + name.Length);

            UISprite sprite = obj.GetComponent<UISprite>();
            if (sprite == null)
            {
                UILabel label = obj.GetComponent<UILabel>();
                if (label)
                {
                    label.bitmapFont = GetFontResource(labName);
                }
            }
            else
            {
                UIAtlas atlas = GetAtlasResource(labName);
                sprite.atlas = atlas;
                atlas = null;
            }
        }

        int count = obj.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            SetAtals(obj.transform.GetChild(i).gameObject);
        }
    }
	
	public void showJoyStickPanel()
	{
        // Returns early when the joystick panel component already has a live instance, so the
        // panel is built and configured only once.
        if (panelJoystick.instance != null)
        {
            return;
        }
		if(_joyStickPanel == null)
		{
			// Layer 1 places the joystick under _MainPanel; it is loaded from Resources, so it
			// does not depend on any bundle.
			_joyStickPanel = _AddSceneUI(1, "panelJoyStick",UIPATH_UILOCAL);
		}
		panelJoystick _tmpPanelJoystick = _joyStickPanel.GetComponent<panelJoystick>();
		// Copies the player's dynamic-joystick setting onto the EasyJoystick each time the panel
		// is shown.
		if(Singleton<RoleAtrrMgr>.instance.DynamicJoystick)
		{
			_tmpPanelJoystick.joystick.DynamicJoystick = true;
		}
		else
		{
			_tmpPanelJoystick.joystick.DynamicJoystick = false;
		}
		// Caching _easyJoystick is what lets activateJoyStick act; before this line it is a no-op.
		_easyJoystick = _tmpPanelJoystick.joystick;

        _joyStickPanel.SetActive(true);
		
		// A newly shown joystick starts in the inactive, grey touch state.
		activateJoyStick(false);
	}

    public void removeJoyStickPanel()
    {

    }

	public void hideJoyStickPanel()
	{
		if(_joyStickPanel != null)
		{
			_joyStickPanel.SetActive(false);
		}
	}
    /// <summary>
    /// 出现的摇杆节点是否开启状态
    /// </summary>
    /// <param name="bstate"> ture开启状态，false灰色状态</param>
    public void activateJoyStick(bool bState,bool isActive=true)
	{
		// _easyJoystick only serves as a guard showing that showJoyStickPanel has run; the state
		// is actually set through panelJoystick.instance.
		if(_easyJoystick != null)
		{
            panelJoystick.instance.SetTouchSpriteState(bState, isActive);
		}
	}
	
	public void enableEasyTouch(bool bEnable)
	{
		EasyTouch.SetEnabled(bEnable);
	}

	public void InitBillboard()
	{
        QueueBillboard.Clear();
		// Each iteration creates a fresh billboard, because _AddSceneUI never caches
		// panelBillboard. Calling this twice clears the queue without destroying the earlier
		// instances.
		for(int i=1;i<=_BILLBOARD_INIT_NUMBER;++i)
		{
			_billBoard = null;
            _billBoard = _AddSceneUI(0, panelBillboard, UIPATH_PREFABS, AssetType.CommonUI);

            // Lazily fixes the shared scaleValue at 2.0 / manualHeight; see the field for how the
            // first caller wins.
            if (scaleValue == 0)
            {
                int num = gameObject.GetComponent<UIRoot>().manualHeight;
                scaleValue = 2.0f / (float)num;
            }

            _billBoard.transform.localScale = new Vector3(scaleValue,scaleValue,scaleValue);
			_billBoard.SetActive(false);

			QueueBillboard.Enqueue(_billBoard);
		}
	}

    /// <summary>
    /// Boss和精英怪血条显示
    /// </summary>
    public void InitKBBood() {
        // Builds the boss billboards for the scene that is current right now.
        InitkbBillBoard(ioo.sceneManager.currentSceneId);
    }
    /// <summary>
    /// Boss和精英怪血条显示
    /// </summary>
    public void InitkbBillBoard(int currentLevelID) {
        // One inactive billboard is made per id in the level's heroList and named by that id; a
        // duplicate id makes Dictionary.Add throw.
        _KBboolInfo.Clear();
        List<int> kblist = ioo.protoManager.Protoinstance_levelMgrTable.get(currentLevelID).heroList;
        for (int i = 0; i < kblist.Count; i++) {
            _billKbBoard = null;
            _billKbBoard = _AddSceneUI(0, panelBillboard, UIPATH_PREFABS, AssetType.CommonUI);

            if (scaleValue == 0) {
                int num = gameObject.GetComponent<UIRoot>().manualHeight;
                scaleValue = 1.2f / (float)num;
            }

            // Scale is reset to one here and only set to scaleValue when AddSingleBillboardKB
            // activates the billboard.
            _billKbBoard.transform.localScale =Vector3.one;
            _billKbBoard.name = kblist[i] + "";
            _billKbBoard.SetActive(false);
            _KBboolInfo.Add(kblist[i], _billKbBoard);
        }
    }
    public GameObject KbBillBoard(int id) {

        // A linear scan for the id; the match is activated before it is returned, and null is
        // returned when the id is absent.
        var enumkbinfoData = _KBboolInfo.GetEnumerator();

        while (enumkbinfoData.MoveNext())
        {
            if (enumkbinfoData.Current.Key == id)
            {
                enumkbinfoData.Current.Value.SetActive(true);
                return enumkbinfoData.Current.Value;
            }
        } return null;
    }
    /// <summary>
    /// 添加单个怪物血条
    /// </summary>
    public void AddSingleBillboardKB(int id,GameObject target,int showType,int type = 2)
    {
        _billKbBoard = null;
        // This reuses a billboard prepared by InitkbBillBoard; if none exists for the id, nothing
        // is shown.
        _billKbBoard = KbBillBoard(id);

        if (scaleValue == 0)
        {
            int num = gameObject.GetComponent<UIRoot>().manualHeight;
            scaleValue = 1.2f / (float)num;
        }

        if (_billKbBoard)
        {
            _billKbBoard.transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);

            PanelBillboard pb = _billKbBoard.GetComponent<PanelBillboard>();
            pb.targetObj = target.transform;
            pb.billBoardType = type;

            _billKbBoard.SetActive(true);
            // showType 1 refreshes the hp slider; any other value calls ShowFanjiTag instead.
            if (showType == 1)
            {
                pb.RefreshHpSlider();
            }
            else 
            {
                pb.ShowFanjiTag();
            }
        }
    }
    /// <summary>
    /// 删除单个怪物血条
    /// </summary>
    public void DeleteSingleBoold(int id) {
        GameObject pn;
        // The entry is removed before destruction, so a later AddSingleBillboardKB for this id
        // finds nothing until InitkbBillBoard runs again.
        bool b = _KBboolInfo.TryGetValue(id, out pn);
        if (b) {
            _KBboolInfo.Remove(id);
            NGUITools.Destroy(pn);
        }
    }
    /// <summary>
    /// 删除所有怪物血条
    /// </summary>
    public void DeletAllBoold() {

        var enumkbinfoData = _KBboolInfo.GetEnumerator();

        while (enumkbinfoData.MoveNext()) {
            // Destroys every boss billboard and then empties the map.
            NGUITools.Destroy(enumkbinfoData.Current.Value);
        }
        _KBboolInfo.Clear();
    }
	/// <summary>
	/// 添加单个血条
	/// </summary>
	/// <param name="id">Persion</param>
	/// <param name="target">Target.</param>
	/// <param name="type"> 1 Boss  2 Normal </param>
	public void AddSingleBillboard(long id,GameObject target,int type = 2)
	{
		// Creates a fresh instance on every call instead of taking one from QueueBillboard.
		_billBoard = null;
        {
            _billBoard = _AddSceneUI(0, panelBillboard, UIPATH_PREFABS, AssetType.CommonUI);

            if (scaleValue == 0)
            {
                int num = gameObject.GetComponent<UIRoot>().manualHeight;
                scaleValue = 2.0f / (float)num;
            }

            _billBoard.transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
        }

            PanelBillboard pb = _billBoard.GetComponent<PanelBillboard>();
            pb.targetObj = target.transform;
			pb.billBoardType = type;

            _billBoard.name = id+"_Billboard";

            _billBoard.SetActive(true);
			
            // Dictionary.Add throws if the id is already present, so DeleteSingleBillboard must be
            // called before a unit's billboard is re-added.
            DictObjBillboard.Add(id, _billBoard);
	}

    public void DeleteSingleBillboard(long id)
    {
        GameObject pn;
        bool b = DictObjBillboard.TryGetValue(id, out pn);
        if (b)
        {
            // Removing the key before destroying leaves the id free to be added again at once.
            DictObjBillboard.Remove(id);

            NGUITools.Destroy(pn);
        }
    }

    public void DeleteAllBillboardPanel()
    {
		// Destroys the active billboards keyed by id first, then drains and destroys the pooled
		// ones in QueueBillboard.
		var enumBillboardData = DictObjBillboard.GetEnumerator();
		while(enumBillboardData.MoveNext())
        {
            NGUITools.Destroy(enumBillboardData.Current.Value);
        }
        DictObjBillboard.Clear();

        bool b = false;

        // The flag loop amounts to "while the queue is not empty, dequeue and destroy".
        while (b == false)
        {
            if (QueueBillboard.Count == 0)
            {
                b = true;
                break;
            }

            NGUITools.Destroy(QueueBillboard.Dequeue());
        }
    }

    public void ClearAllSubPanel()
    {
        // Keys are copied first because DestroyUIPanel removes entries from _dictNormalPanel,
        // which would break an enumeration still running over it.
        List<string> destoryList = new List<string>();
        var enumDictNormalPanelData = _dictNormalPanel.GetEnumerator();
        while(enumDictNormalPanelData.MoveNext())
        {
            destoryList.Add(enumDictNormalPanelData.Current.Key);
        }
		foreach(string key in destoryList)
        {
			bool stay = false;
			// These four panels survive the sweep: the FPS counter, the tip board and the two
			// scene-change panels.
			if(key == "panelFPSCounter" || key == "Anchor_Broad" || key == "panelChangeScene_1" || key == "panelChangeScene")
			{
				stay = true;
			}
			
			if(stay == false)
			{
            	DestroyUIPanel(key);
			}
        }
    }
	
	/// <summary>
	/// Returns the entry or null; a non-null entry can still hold a null obj.
	/// </summary>
	public UIPanelData getUIPanel(string name)
	{
		UIPanelData data;
		
		bool b = _dictNormalPanel.TryGetValue(name, out data);
		
		
		return b ? data : null;
	}
    public void showUISign()
    {


        // Only the first call after start or reset shows PanelSign on layer 3, and only when
        // Lingqu is 0; in every other case only the Lua new-function check runs.
        if(bfirstShow)
        {
            if (ioo.noticeManager.Lingqu == 0)
            {
                showUIPanel("PanelSign", 3);
            }
            else 
            {
                ioo.LuaNanager.CallMethodLua("CheckNewFunctionOpen", "panelMain");
            }
            bfirstShow = false;
        }
        else
        {
            ioo.LuaNanager.CallMethodLua("CheckNewFunctionOpen", "panelMain");
        }
        ioo.LuaNanager.CallMethodLua("CheckNewFunctionOpen", "panelMain");

    }   
    /// <summary>
    /// Shows a panel on layer 1 from the MainSceneUI bundle. Reopening an existing instance raises
    /// OnOpenlPanel here, while a new one raises it inside _AddSceneUI.
    /// </summary>
    public void showUIPanel(string name)
	{
		UIPanelData data = getUIPanel(name);
		
		if (data != null && data.obj != null)
		{
			data.obj.SetActive(true);
			Singleton<EventSystemManager>.instance.ExcuteEvent ("OnOpenlPanel", new object[]{name, data.obj});
		}
		else
		{
			_AddSceneUI(1, name);
		}
	}
    /// <summary>
    /// Unlike the showUIPanel overloads, reactivating an existing newcomer panel raises no
    /// OnOpenlPanel event.
    /// </summary>
    public void showNewcomerPanel(string name, int PanelLayer)
    {
        UIPanelData data = getUIPanel(name);

        if (data != null && data.obj != null)
        {
            data.obj.SetActive(true);
        }
        else
        {
            _AddSceneUI(PanelLayer, name, UIPATH_PREFABS, AssetType.NewcomerUI);
            
        }
    }
	public void showUIPanel(string name, int PanelLayer)
	{
		UIPanelData data = getUIPanel(name);
		
		if (data != null && data.obj != null)
		{
			data.obj.SetActive(true);
			Singleton<EventSystemManager>.instance.ExcuteEvent ("OnOpenlPanel", new object[]{name, data.obj});
		}
		else
		{
			_AddSceneUI(PanelLayer, name,UIPATH_PREFABS, AssetType.MainSceneUI);
		}
	}

    /// <summary>
    /// asstType is cast directly to AssetType; for example, DestroyFightUI passes 11 for
    /// panelChangeScene_1.
    /// </summary>
    public void showUIPanel(string name, int PanelLayer,int asstType)
    {
        UIPanelData data = getUIPanel(name);

        if (data != null && data.obj != null)
        {
            data.obj.SetActive(true);
            Singleton<EventSystemManager>.instance.ExcuteEvent ("OnOpenlPanel", new object[]{name, data.obj});
        }
        else
        {
            _AddSceneUI(PanelLayer, name, UIPATH_PREFABS,(AssetType)asstType);
        }
    }
    public void changeUIPanelLayer(string name, int PanelLayer)
    {
        // The name is looked up after removing the text "(clone)", with Replace matching that
        // exact case.
        string paName = name.Replace("(clone)",string.Empty);
        UIPanelData data = getUIPanel(paName);
        if (data != null && data.obj != null) {
            // Deactivating and reactivating around the move runs the panel's disable and enable
            // callbacks under its new parent.
            data.obj.SetActive(false);
            data.panelLayer = PanelLayer;
            _AddPanelChild(data);
            data.obj.SetActive(true);
        }
    }
	
	public void hideUIPanel(string name)
	{
		UIPanelData data;
		
		bool b = _dictNormalPanel.TryGetValue(name, out data);
		if(b)
		{
			data.obj.SetActive(false);	
		}	
	}
	
	/// <summary>
	/// OnClosePanel is raised before the object is detached and destroyed, so listeners still see
	/// the live instance. Exceptions thrown by listeners are logged as warnings, so the panel is
	/// still removed.
	/// </summary>
	public void DestroyUIPanel(string name)
	{
		UIPanelData data;
		bool b = _dictNormalPanel.TryGetValue(name, out data);
		if(b)
		{
            try {
                Singleton<EventSystemManager>.instance.ExcuteEvent("OnClosePanel", new object[]{name,data.obj});
            }catch(Exception e){
                Debug.LogWarning(e.Message);
            }
			if(data.obj != null)
			{
				// Detaching takes the panel out from under its layer root, and removing the entry
				// means a later show creates a new instance.
				data.obj.transform.parent = null;
			}
			
			_dictNormalPanel.Remove(name);
			NGUITools.Destroy(data.obj);
			
			_dictNormalPanel.Remove(name);
		}
	}
	
	/// <summary>
	/// Same sequence as DestroyUIPanel but with immediate destruction, and without a null check
	/// before detaching.
	/// </summary>
	public void DestroyImmediateUIPanel(string name)
	{
		UIPanelData data;
		bool b = _dictNormalPanel.TryGetValue(name, out data);
		if(b)
		{
			
            try {
                Singleton<EventSystemManager>.instance.ExcuteEvent("OnClosePanel", new object[]{name,data.obj});
            }catch(Exception e){
                Debug.LogWarning(e.Message);
            }
			data.obj.transform.parent = null;
			
			_dictNormalPanel.Remove(name);
			NGUITools.DestroyImmediate(data.obj);
		}
	}

	public void DestroyFightUI()
	{
		// The layer-5 transition panel is shown before the fight UI, billboards and hint holder
		// are torn down, so it covers the teardown.
		showUIPanel("panelChangeScene_1", 5, 11);
		
		DestroyUIPanel("panelFight1");
		
		DeleteAllBillboardPanel();
		
		DestroyHintLabelHolder();
	}
	
	/// <summary>
	/// The loading panel comes from Resources on layer 1, so it can be shown before any bundle is
	/// ready. Init is then called through the panel's static instance, which the synchronous
	/// creation has already set.
	/// </summary>
	public void showResLoadingPanel(LoadingType titleType)
	{
		UIPanelData data = getUIPanel("panelResLoading");
		
		if (data != null && data.obj != null)
		{
			data.obj.SetActive(true);
		}
		else
		{
			_AddSceneUI(1, _ResLoadingPanelName, UIPATH_UILOCAL);
		}

        PanelResLoading.instance.Init(titleType);
	}

    /// <summary>
    /// Destroys the loading panel immediately and drops its entry, so the next showResLoadingPanel
    /// builds a fresh one.
    /// </summary>
    public void hideResLoadingPanel()
    {
        UIPanelData data;

        bool b = _dictNormalPanel.TryGetValue(_ResLoadingPanelName, out data);
        if (b)
        {
            data.obj.transform.parent = null;

            _dictNormalPanel.Remove(_ResLoadingPanelName);
            NGUITools.DestroyImmediate(data.obj);
        }
    }

	public void showFPSCounterPanel()
	{
	}

	/// <summary>
	/// The tip board is cached in imptTips and created once on the global layer 6; ClearAllSubPanel
	/// never destroys it.
	/// </summary>
	public void showTipPanel()
	{
		if(imptTips == null)
		{
			imptTips = _AddSceneUI(6, "Anchor_Broad",UIPATH_UILOCAL);
		}
		imptTips.SetActive(true);
	}

	/// <summary>
	/// _fpsCounterPanel is only read here, so this does nothing unless that field has been set.
	/// </summary>
	public void destroyFPSCounterPanel()
	{
		if(_fpsCounterPanel != null)
		{
			NGUITools.Destroy(_fpsCounterPanel);
		}
	}

	/// <summary>
	/// Shows a Resources-based panel on the global layer 6, reusing a registered live instance when
	/// there is one.
	/// </summary>
	public void ShowLocalUI(string panelName)
	{
		UIPanelData data = getUIPanel(panelName);
		
		if (data != null && data.obj != null)
		{
			data.obj.SetActive(true);
		}
		else
		{
			_AddSceneUI(6, panelName,UIPATH_UILOCAL);
		}
	}

	public void DestroyLocalUI(string panelName)
	{
		UIPanelData data;
		bool b = _dictNormalPanel.TryGetValue(panelName, out data);
		if(b)
		{
			data.obj.transform.parent = null;
			
			_dictNormalPanel.Remove(panelName);
			NGUITools.Destroy(data.obj);
		}
	}
    
    /// <summary>
    /// Any existing Tips panel is destroyed first, so each message gets a new instance on layer 1
    /// before its text is set.
    /// </summary>
    public void ShowTips(string str)
    {
        if (ioo.uiManager.getUIPanelState("Tips"))
        {
            ioo.uiManager.DestroyUIPanel("Tips");
        }

        Singleton<UIManager>.instance.showUIPanel("Tips");
        TipsModelController tpc = Singleton<UIManager>.instance.getUIPanel("Tips").obj.GetComponent<TipsModelController>();
        tpc.SetLabelText(0, false, str);
        
    }

    /// <summary>
    /// Logs the type as an error, replaces any open panelMessageBox with the local box on layer 6
    /// and initialises it with the type. If panelSceneEden is open, it also tells that panel
    /// through Lua to close dragging.
    /// </summary>
    public void showLocalMessageBox(int type)
    {
        Debug.LogError("Error ID : " +type);
        GameObject go = GameObject.Find("GlobalPanel");

        if (ioo.uiManager.getUIPanelState("panelMessageBox"))
        {
            ioo.uiManager.DestroyUIPanel("panelMessageBox");
        }

        UIPanelData data = getUIPanel(_panelLocalMessageBox);
        
        if (data != null && data.obj != null)
        {
            data.obj.SetActive(true);
        }
        else
        {
            _AddSceneUI(6, _panelLocalMessageBox, UIPATH_UILOCAL);
        }

        PanelLocalBox.instance.Init(type);

        if (ioo.uiManager.getUIPanelState("panelSceneEden"))
        {
            LuaManager._instance.CallMethodLua("CloseDrag", "panelSceneEden", new object[0] { });
        }
    }

    public void destroyLocalMessageBox()
    {
        UIPanelData data;
        bool b = _dictNormalPanel.TryGetValue(_panelLocalMessageBox, out data);
        if (b)
        {
            data.obj.transform.parent = null;

            _dictNormalPanel.Remove(_panelLocalMessageBox);
            NGUITools.Destroy(data.obj);
        }
    }

	public void ShowLowAssetsHint()
	{
		UIPanelData data = getUIPanel("panelUseLowAssetsHint");
		
		if (data != null && data.obj != null)
		{
			data.obj.SetActive(true);
		}
		else
		{
			_AddSceneUI(6, "panelUseLowAssetsHint",UIPATH_UILOCAL);
		}
	}

	/// <summary>
	/// Reports whether a panel has a live registered instance; an inactive panel still counts as
	/// true.
	/// </summary>
	public bool getUIPanelState(string panelName)
	{
		UIPanelData data;
		bool b = _dictNormalPanel.TryGetValue(panelName, out data);
		if(b && data.obj != null)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The hint holder loads from the FightUi bundle on layer 0, so it sits at the scene root
	/// rather than under a layer panel, and it uses the shared scaleValue.
	/// </summary>
	public void AddHintLabelHolder()
	{
        GameObject obj = _AddSceneUI(0,"panelHintHolder1",UIPATH_PREFABS,AssetType.FightUi);
        if (scaleValue == 0)
        {
            int num = gameObject.GetComponent<UIRoot>().manualHeight;
            scaleValue = 2.0f / (float)num;
        }
        obj.transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
        obj.SetActive(true);

        // InitHint runs through the static instance set by the newly created holder.
        panelHintHolder.instance.InitHint();
	}
	
	public void DestroyHintLabelHolder()
	{
		string panelName = "panelHintHolder1";
		UIPanelData data;
		bool b = _dictNormalPanel.TryGetValue(panelName, out data);
		if(b)
		{
			data.obj.transform.parent = null;

			_dictNormalPanel.Remove(panelName);
			NGUITools.DestroyImmediate(data.obj);
		}
	}

	/// <summary>
	/// The UIRoot helpers below create root-level panels on layer 0 from the MainSceneUI bundle,
	/// each cached under its own name, and each Destroy method detaches its panel, drops the entry
	/// and destroys it.
	/// </summary>
	public void ShowUIRootScrollView()
	{
        GameObject UIRootScrollView = _AddSceneUI(0,"UIRootScrollView" ,UIPATH_PREFABS, AssetType.MainSceneUI);
	}
    public void ShowUIRootScrollviewTask() {
        GameObject UIRootScrollView = _AddSceneUI(0, "UIRootScrollViewTask", UIPATH_PREFABS, AssetType.MainSceneUI);
    }

    public void ShowUIRootScrollViewRank() {
        GameObject UIRootScrollView = _AddSceneUI(0, "UIRootScrollViewRank", UIPATH_PREFABS, AssetType.MainSceneUI);

    }

    public void DestroyUIRootScrollviewTask() {
        string panelName = "UIRootScrollViewTask";
        UIPanelData data;
        bool b = _dictNormalPanel.TryGetValue(panelName, out data);
        if (b) {
            data.obj.transform.parent = null;

            _dictNormalPanel.Remove(panelName);
            NGUITools.DestroyImmediate(data.obj);
        }
    }


    public void VipABCDestroyUIRoot() {
        string panelName = "UIRootScrollViewRank";
        UIPanelData data;
        bool b = _dictNormalPanel.TryGetValue(panelName, out data);
        if (b) {
            data.obj.transform.parent = null;

            _dictNormalPanel.Remove(panelName);
            NGUITools.DestroyImmediate(data.obj);
        }
    }
    public void ShowUIRootItemdescribe()
    {
        GameObject UIRootScrollView = _AddSceneUI(0, "UIRootItemdescribe",UIPATH_PREFABS,AssetType.MainSceneUI);
    }

    public void DestroyUIRootItemdescribe()
    {
        string panelName = "UIRootItemdescribe";
        UIPanelData data;
        bool b = _dictNormalPanel.TryGetValue(panelName, out data);
        if (b)
        {
            data.obj.transform.parent = null;

            _dictNormalPanel.Remove(panelName);

            NGUITools.DestroyImmediate(data.obj);
        }
    }

	public void ShowUIRootBag()
	{
        GameObject UIRootScrollView = _AddSceneUI(0, "UIRootScrollViewItems" ,UIPATH_PREFABS, AssetType.MainSceneUI);
       
	}
	
	public void DestroyUIRootBag()
	{
		string panelName = "UIRootScrollViewItems";
		UIPanelData data;
		bool b = _dictNormalPanel.TryGetValue(panelName, out data);
		if(b)
		{
            data.obj.transform.parent = null;

            _dictNormalPanel.Remove(panelName);

            NGUITools.Destroy(data.obj);
		}
	}

    public void InstanceGame()
    {
         GameObject UIHero = _AddSceneUI(0, "HeroMod",UIPATH_PREFABS,AssetType.MainSceneUI);
    }
    public void DestroyGame() {
        string panelName = "HeroMod";
        UIPanelData data;
        bool b = _dictNormalPanel.TryGetValue(panelName, out data);
        if (b) {
            data.obj.transform.parent = null;
            _dictNormalPanel.Remove(panelName);
            NGUITools.Destroy(data.obj);
        }
    }

	public void DestroyUIRootScrollView()
	{
		string panelName = "UIRootScrollView";
		UIPanelData data;
		bool b = _dictNormalPanel.TryGetValue(panelName, out data);
		if(b)
		{
			data.obj.transform.parent = null;
			NGUITools.DestroyImmediate(data.obj);
			_dictNormalPanel.Remove(panelName);
		}
	}
	
	/// <summary>
	/// Only bundles already placed in atlas_commonList are served; an unknown name returns null
	/// without any loading.
	/// </summary>
	public UIAtlas getCommonUIAtlas(string name)
	{
        AssetBundle asset;
		
		bool b = atlas_commonList.TryGetValue(name, out asset);
		if(b)
		{
			return ((GameObject)asset.mainAsset).GetComponent<UIAtlas>();
		}
		return null;
	}
	
	/// <summary>
	/// The three common atlas names go to the preloaded common bundles. Any other atlas is loaded
	/// once from its own bundle and cached; a missing bundle returns null and is not cached, so the
	/// next request tries again.
	/// </summary>
	public UIAtlas GetAtlasResource(string atlasName)
	{
		if(atlasName == atlas_common1 || atlasName == atlas_common2 || atlasName == atlas_common5)
		{
			return getCommonUIAtlas(atlasName);
		}
		else
		{
			AtlasInfo data;
			
			bool b = atlas_otherList.TryGetValue(atlasName, out data);
			if(b)
			{
				return data.atlas;
			}
			else
			{
				data = new AtlasInfo();
				
				data.ab = ioo.resourcesManager.AddAssetOnMainThread(atlasName,AssetType.Atlas,AssetExtension.prefab);
                if (data.ab == null)
                {
                    return null;
                }
				data.atlas = ((GameObject)data.ab.mainAsset).GetComponent<UIAtlas>();
				atlas_otherList.Add(atlasName,data);
				return data.atlas;
			}
		}
	}

	/// <summary>
	/// Releases each cached atlas bundle through ResourceManager and then empties the cache, so
	/// later requests reload them.
	/// </summary>
	public void cleanOtherAtlas()
	{
		var enumatlasInfoList = atlas_otherList.GetEnumerator();
		while(enumatlasInfoList.MoveNext())
        {
            Singleton<ResourceManager>.instance.DestoryAsset(enumatlasInfoList.Current.Key,AssetType.Atlas,AssetExtension.prefab);
        }
        atlas_otherList.Clear();
	}
	
	/// <summary>
	/// Heiti and Songti are served from the fonts loaded in Awake. Any other name is loaded from
	/// the CommonUI bundle, and its atlas is set to the common font atlas each time.
	/// </summary>
	public UIFont GetFontResource(string fontName)
	{
		if(fontName == "Font_Heiti")
		{
			return mFont_heiti;
		}else if(fontName == "Font_Songti")
		{
			return Font_Songti;	
		}
		
		AssetBundle asset = Singleton<ResourceManager>.instance.AddOneAssetOnMainThread(AssetType.CommonUI,AssetExtension.prefab,null);
		
		GameObject obj = asset.Load(fontName,typeof(GameObject)) as GameObject;
		
		obj.GetComponent<UIFont>().atlas = GetAtlasResource(atlas_common5);
		
		return obj.GetComponent<UIFont>();
	}

	public GameObject Hero_Mode(string hero_name){
		GameObject obj=null;
		if(obj == null)
		{
			return null;
		}
		
		return obj;
	}
	
	/// <summary>
	/// Returns the bundle's main asset as a Texture, or null when the bundle is missing or its main
	/// asset is not a Texture.
	/// </summary>
	public Texture GetTextureResource(string textureName)
	{
		AssetBundle asset = ioo.resourcesManager.AddAssetOnMainThread(textureName,AssetType.Textures,AssetExtension.png);
		
		if(asset == null)
		{
			return null;
		}

		Texture obj = asset.mainAsset as Texture;
		return obj;
	}

	public Texture GetEffectTextureResource(string textureName)
	{
		AssetBundle asset = ioo.resourcesManager.AddAssetOnMainThread(textureName,AssetType.Effect,AssetExtension.png);
		
		if(asset == null)
		{
			return null;
		}

		Texture obj = asset.mainAsset as Texture;
		return obj;
	}
	
	public Texture GetLocalTextureResource(string textureName)
	{
		string dirStr = "UI/UILocal/";
		dirStr = dirStr + textureName;
		Texture obj = Resources.Load<Texture>(dirStr);
		
		return obj;
	}

	public Texture GetLoadingTextureRes(string resName)
	{
        // Overwrites the held bundle, so only the bundle from the latest call is released by
        // _UnloadLoadingTextureRes.
        _LoadingResAB = ioo.resourcesManager.AddAssetOnMainThread(resName, AssetType.Textures, AssetExtension.png);
		if(_LoadingResAB == null)
		{
			return null;
		}
		
		Texture obj = _LoadingResAB.mainAsset as Texture;
		return obj;
	}

	public void UnloadLoadingTextureRes(bool isImmediate = false)
	{
		if(isImmediate == false)
		{
			// Invoke looks the method up by its name string, so renaming _UnloadLoadingTextureRes
			// breaks the delayed unload without any compile error.
			Invoke("_UnloadLoadingTextureRes",1.0f);
		}
		else
		{
			_UnloadLoadingTextureRes();
		}
	}

	private void _UnloadLoadingTextureRes()
	{
		if(_LoadingResAB == null)
		{
			return;
		}
		// Unload(true) also unloads the objects loaded from the bundle, so any widget still
		// showing this texture loses it.
		_LoadingResAB.Unload(true);
		_LoadingResAB = null;
	}

	public void AddBoxCollider2D(GameObject obj)
	{
		NGUITools.AddWidgetCollider(obj);
	}

	public GameObject GetSceneItemResource(string prefabName)
	{
		AssetBundle asset = ioo.resourcesManager.AddAssetOnMainThread(prefabName,AssetType.Scene,AssetExtension.prefab);
		
		if(asset == null)
		{
			return null;
		}
		
		GameObject obj = asset.mainAsset as GameObject;
		return obj;
	}

	public GameObject GetMarterResource(string prefabName)
	{
		AssetBundle asset = ioo.resourcesManager.AddAssetOnMainThread(prefabName,AssetType.Monster,AssetExtension.prefab);
		
		if(asset == null)
		{
			return null;
		}
		
		GameObject obj = asset.mainAsset as GameObject;
		return obj;
	}

	public GameObject GetEffectResource(string prefabName)
	{
		GameObject obj = Singleton<EffectManager>.instance.Get(prefabName);
		return obj;
	}

	public GameObject GetEffectUIResource(string prefabName)
	{
		GameObject obj = ioo.efectManager.Get(prefabName);
		return obj;
	}
	
	public void GetEffectUIResourceAsynchronous(string prefabName,Action<GameObject> callBack = null)
	{
		ioo.efectManager.GetInstance(prefabName,callBack);
	}

	public void FindScenes()
	{
		CameraMoveToMainScene();
	}
	
	/// <summary>
	/// Called by every camera move; CameraController is turned off before the camera is posed by
	/// hand and back on when returning to the main or select-level scene.
	/// </summary>
	public void OnorOffCameraController(bool bState)
	{
		_mainCamera.GetComponent<CameraController>().enabled = bState;
	}
	
	public void CameraMoveToTeamScene()
	{
        OnorOffCameraController(false);
		_mainCamera.transform.parent = null;
		// The field of view comes back from Lua as an object and is parsed with float.Parse, which
		// throws if the value is not numeric text.
		object[] objs = LuaManager._instance.CallMethodLua("GetData", "LuaConfig", "SCENE_TEAM_IMPROVE_FOV");
		
		string fov = objs[0].ToString();
		mainCamera.fieldOfView = float.Parse(fov);
		
		Singleton<MainSceneManager>.instance.Enter("Scene_hui_huang_ge");
	}
	
	public void CameraMoveToHeroImproveScene()
	{
		OnorOffCameraController(false);
		// The hero improve scene also turns off the main scene's dynamic fog, which
		// CameraMoveToMainScene turns back on.
		CameraConfig.MAINSCENE_DYNCMIC_FOG = false;
		object[] objs = LuaManager._instance.CallMethodLua("GetData", "LuaConfig", "HERO_IMPROVE_SCENE_CAMERA_FOV");
		
		_mainCamera.transform.parent = null;
		
		string fov = objs[0].ToString();
		mainCamera.fieldOfView = float.Parse(fov);
		
		Singleton<MainSceneManager>.instance.Enter("chengzhangjiemian");
	}
	
	public void CameraMoveToSkillImproveScene()
	{
		OnorOffCameraController(false);
		mainCamera.gameObject.transform.parent = null;
		object[] objs = LuaManager._instance.CallMethodLua("GetData", "LuaConfig", "SKILL_IMPROVE_SCENE_CAMERA_FOV");
		
		string fov = objs[0].ToString();
		mainCamera.fieldOfView = float.Parse(fov);
		
        Singleton<MainSceneManager>.instance.Enter("SkillImproveScene");
	}

    /// <summary>
    /// stoneID is unused; the camera is left where it is and only the controller is disabled.
    /// </summary>
    public void CameraMoveToHeroStoneScene(int stoneID)
    {
        OnorOffCameraController(false);
        Singleton<MainSceneManager>.instance.Enter("HeroStoneScene");
    }
	
	public void GoToTreasureImproveScene()
	{
		OnorOffCameraController(false);
		
		object[] objs = LuaManager._instance.CallMethodLua("GetData", "LuaConfig", "TREASURE_IMPROVE_SCENE_CAMERA_FOV");
		
		string fov = objs[0].ToString();
		mainCamera.fieldOfView = float.Parse(fov);
		
		Singleton<MainSceneManager>.instance.Enter("TreasureImproveScene");
	}
	
	public void GoToChapter(int chapterid)
	{

		// The main-view panels are destroyed, and bGotoSelectLevel is set so that GoToMainScene
		// later reopens only panelMain and skips the chapter branch.
		ioo.uiManager.DestroyUIPanel("PanelShowChaapter");
		ioo.uiManager.DestroyUIPanel("panelMain");
		ioo.uiManager.DestroyUIPanel("panelInfoTitle");
        CameraController.instance.camPath.StopPlayCameraPath();
		OnorOffCameraController(false);
		bGotoSelectLevel = true;
        bGoToChapter = false;
        CurChapterId = chapterid;
		mainCamera.gameObject.transform.parent=null;

        Protochaapter ab = ioo.protoManager.ProtochaapterMgrTable.get(chapterid);
		// The chapter table holds separate camera poses for 4:3 screens and for all other aspect
		// ratios.
		if (bScreen4_3)
		{
			mainCamera.transform.position=ab.camerapos43;
			mainCamera.transform.localRotation=Quaternion.Euler(ab.crotation43);
		}
		else
		{
			mainCamera.transform.position=ab.camerapos;
			mainCamera.transform.localRotation=Quaternion.Euler(ab.crotation);
		}
		
		mainCamera.fieldOfView = 60;

        Singleton<MainSceneManager>.instance.Enter("n01_linshi",chapterid);
	}
	//进入活动界面
	public void GoToActivityScene()
	{
		// Like GoToChapter, this clears the main-view panels and stops the camera path, but it
		// uses one fixed camera pose for every aspect ratio.
		ioo.uiManager.DestroyUIPanel("panelMain");
		ioo.uiManager.DestroyUIPanel("panelInfoTitle");
        CameraController.instance.camPath.StopPlayCameraPath();
		OnorOffCameraController(false);
		mainCamera.gameObject.transform.parent=null;

		object[] objs = LuaManager._instance.CallMethodLua("GetData", "LuaConfig", "ACTIVITY_CAMERA_FOV");
		
        string fov = objs[0].ToString();
        mainCamera.fieldOfView = float.Parse(fov);
			mainCamera.transform.position=new Vector3(414.1f, 60.93f, 157.68f);
			mainCamera.transform.localRotation=Quaternion.Euler(new Vector3(25.99785f, -90.47f, -2.2797f));
        Singleton<MainSceneManager>.instance.Enter("n01_linshi_hudong_01");
	}
    /// <summary>
    /// 播放主界面背景音乐
    /// </summary>
    public void PlayMainAudio(){
        // Plays the first background track of level 90101, skipping null or "0" entries; an empty
        // bgm_list would throw here.
        Protoinstance_level _curChapterTable = ioo.protoManager.Protoinstance_levelMgrTable.get(90101);
        if (_curChapterTable.bgm_list[0] != null && _curChapterTable.bgm_list[0] != "0") {
            ioo.audioManager.PlayBackGround(_curChapterTable.bgm_list[0], true);
        }
    }

	/// <summary>
	/// 上移3D界面
	/// </summary>
	public void Change1() 
	{
		// Detaches the camera and snaps it to a fixed close-up pose with a 30 degree field of
		// view.
		mainCamera.gameObject.transform.parent = null;
		mainCamera.transform.position = new Vector3(-0.071f, 1.826f, -3.67f);
 		mainCamera.transform.localRotation = Quaternion.Euler(new Vector3(47.67375f, 0f, 0f));
 		mainCamera.fieldOfView = 30f;
		
	}
	
	/// <summary>
	/// Collects the chapter's levels keyed by id, skipping table key 90101; when two rows share an
	/// id, the first one enumerated is kept.
	/// </summary>
	private Dictionary<int,Protoinstance_level > InitializeTableDataByChapterID(int chapterID)
	{
		Dictionary<int,Protoinstance_level> table = ioo.protoManager.Protoinstance_levelMgrTable.get();
	    Dictionary<int,Protoinstance_level > Info = new Dictionary<int, Protoinstance_level>();
	    
	    foreach(KeyValuePair<int,Protoinstance_level > tableItem in table)
	    {
	        if(tableItem.Key != 90101 && tableItem.Value.chapter_id == chapterID && !Info.ContainsKey(tableItem.Value.id))
	        {
	            Info.Add(tableItem.Value.id, tableItem.Value);
	        }
	    }
	    
	    return Info;
	}

    private List<Protoinstance_level> ByChapterId(int chapterId)
    {
        Dictionary<int,Protoinstance_level > table = ioo.protoManager.Protoinstance_levelMgrTable.get();
        List<Protoinstance_level> pil = new List<Protoinstance_level>();

        foreach (KeyValuePair<int,Protoinstance_level> tableItem in table)
        {
            if(tableItem.Key != 90101 && tableItem.Value.chapter_id == chapterId && !pil.Contains(tableItem.Value))
            {
                pil.Add(tableItem.Value);
            }
        }

        // Bubble sort by ascending id. For example, [10103, 10101, 10102] becomes [10101, 10103,
        // 10102] and then [10101, 10102, 10103] within the first pass.
        for (int i = 1; i < pil.Count; i++) 
        {
            for (int j = 0; j < pil.Count - 1; j++) 
            {
                if(pil[j].id > pil[j+1].id){
                    Protoinstance_level temp = pil[j];
                    pil[j] = pil[j+1];
                    pil[j+1] = temp;
                }
            }
        }

        return pil;
    }

	//进入章节选择界面
	public void EnterSelectChapter(int chapterid = 0)
	{
        CameraController.instance.camPath.StopPlayCameraPath();
        // The chapter's last level is the one with the highest id, because ByChapterId sorts
        // ascending.
        List<Protoinstance_level> list = ByChapterId(chapterid);

        List<instance_level> lis22 = ioo.gameLevelMgr.listGameLevel;

        for (int i = 0; i < lis22.Count; i++)
        {
            // The main-scene detour happens only when the player has a positive score on the
            // chapter's last level.
            if (list[list.Count -1].id == (int)lis22[i].levelid && lis22[i].score > 0)
            {
                // If that last level was the one just played, isLastLevel is set so that
                // GoToMainScene sends the player on to the chapter afterwards.
                if (CurLevelId == list[list.Count - 1].id)
                {
                    isLastLevel = true;
                    Singleton<UIManager>.instance.CameraMoveToMainScene();
                    return;
                }
                else
                {
                    if (ioo.gameLevelMgr.isOpenChapter(chapterid))//未看过动画
                    {
                        // The PlayerPrefs key is built from roleid and CurChapterId, the same key
                        // GoToMainScene writes after showing the chapter-opening popup.
                        if (!PlayerPrefs.HasKey(ioo.roleAttrManager.roleid + "Chapter" + CurChapterId))
                        {
                            isLastLevel = true;
                            Singleton<UIManager>.instance.CameraMoveToMainScene();
                            return;
                        }
                    }
                }
            }
        }
        
        // Every other case goes straight to the chapter scene.
        ioo.uiManager.GoToChapter(chapterid);
	}
	
	public void EnterSelectLevel(int worldID = 1)
	{
        // RightOperationMove(2) returning 0 sends the player to the NewcomerGuide scene instead of
        // level selection.
        if (ioo.roleAttrManager.RightOperationMove(2) == 0)
        {
            Singleton<MainSceneManager>.instance.Enter("NewcomerGuide");
        }
        else
        {
            _mainCamera.transform.parent = null;
            Singleton<MainSceneManager>.instance.Enter("SelectLevel",worldID);
            OnorOffCameraController(true);
        }
	}
	
	public void ExitSelectLevel()
	{
		// Tear-down runs only if the select-level camera was initialised, so calling this outside
		// that scene does nothing.
		if(CameraController.instance.changeLeveCamera.initialize == true)
		{
			CameraController.instance.changeLeveCamera.DestorySelectLevel();
			 Singleton<MainSceneManager>.instance.DestoryOtherChunk();
			 Singleton<MainSceneManager>.instance.Enter("MainScene");
		}
	}
	
	public void CameraMoveToEquipImproveScene()
	{
		OnorOffCameraController(false);
		_mainCamera.transform.parent = null;
		
		object[] objs = LuaManager._instance.CallMethodLua("GetData", "LuaConfig", "EQUIP_IMPROVE_SCENE_CAMERA_FOV");
		
		string fov = objs[0].ToString();
		mainCamera.fieldOfView = float.Parse(fov);
		
		Singleton<MainSceneManager>.instance.Enter("EquipImproveScene");
	}
	
	public void CameraMoveToEdenScene()
	{
		OnorOffCameraController(false);
		_mainCamera.transform.parent = null;
		mainCamera.fieldOfView = 40f;
       Singleton<MainSceneManager>.instance.Enter("Scene_Eden");
	}
	public void CameraMoveToLottery()
	{
		OnorOffCameraController(false);
		_mainCamera.transform.parent = null;
        Singleton<MainSceneManager>.instance.Enter("Scene_qifu");
	}

    //回到主界面关卡场景
    public void CameraMoveToChapterScene()
    {
        // Only select level 1 has a return path; any other value leaves the camera and scene
        // unchanged.
        if(CurSelectLevel == 1)
        {
            CameraMoveToMainScene();
        }
    }
	
	public void CameraMoveToMainScene()
	{
        // This is the only path that re-enables fog and the camera controller and restores the
        // configured main-scene field of view.
        CameraConfig.MAINSCENE_DYNCMIC_FOG = true;
		mainCamera.fieldOfView = Config.MAIN_SCENE_CAMERA_FOV;
        OnorOffCameraController(true);
		Singleton<MainSceneManager>.instance.Enter("MainScene");
	}
	
	public void ComerEquipUpgradeAdvance()
	{
		OnorOffCameraController(false);
		
		mainCamera.fieldOfView = 45;
		// The pose differs between 4:3 and other screens; these two ComerFormerHoues overloads
		// share the same poses and differ only in which heroes they show.
		if(!ioo.uiManager.bScreen4_3)
		{
			mainCamera.transform.position = new Vector3(0.92f, 6.3f, 1.74f);
			mainCamera.transform.eulerAngles = new Vector3(3f, 35.8f, 0f);
		}
		else
		{
			mainCamera.transform.position = new Vector3(409.412f, 63.838f, 151.281f);
			mainCamera.transform.eulerAngles = new Vector3(18f, -86.99997f,0f);
		}
	}
	
	public void ComerFormerHoues(int type)
	{
		OnorOffCameraController(false);
		
		mainCamera.fieldOfView = 25;
		if(!ioo.uiManager.bScreen4_3)
		{
			mainCamera.transform.position = new Vector3(0.92f, 6.3f, 1.74f);
			mainCamera.transform.eulerAngles = new Vector3(3f, 35.8f, 0f);
		}
		else
		{
			mainCamera.transform.position = new Vector3(-0.31f, 6.17f, -0.12f);
			mainCamera.transform.eulerAngles = new Vector3(2.04f, 35.789f, -0.3f);
		}
		
		ShowHero(ioo.improveManager.HerosId,ioo.improveManager.DresssId);
	}
	
	public void ComerFormerHoues()
	{
		OnorOffCameraController(false);
		
		mainCamera.fieldOfView = 25;
		if(!ioo.uiManager.bScreen4_3)
		{
			mainCamera.transform.position = new Vector3(0.92f, 6.3f, 1.74f);
			mainCamera.transform.eulerAngles = new Vector3(3f, 35.8f, 0f);
		}
		else
		{
			mainCamera.transform.position = new Vector3(-0.31f, 6.17f, -0.12f);
			mainCamera.transform.eulerAngles = new Vector3(2.04f, 35.789f, -0.3f);
		}
		
		ShowHero(ioo.heroAttrManager.AllHeroIds);
	}
	
	//添加碰撞区域到placeHolder上
	public void ShowHero(List<ulong> heroids)
	{
		// Clearing the list does not destroy boxes from an earlier call; DestoryBoxCollide
		// destroys only the boxes still listed.
		BoxCollidrid.Clear();
		Singleton<UnitManager>.instance.DestroyShowPlayer();
		for(int i = 0;i<heroids.Count;i++)
		{
			// Heroes missing from AllHeroData are skipped, so fewer models than ids may appear.
			if(ioo.heroAttrManager.AllHeroData.ContainsKey((heroids[i])))
			{
				int _showHeroModelType = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(ioo.heroAttrManager.AllHeroData[heroids[i]].protoid).hero_class;
				Vector3 _showheroPos = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(ioo.heroAttrManager.AllHeroData[heroids[i]].protoid).housepos;
				Vector3 _houseangle = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(ioo.heroAttrManager.AllHeroData[heroids[i]].protoid).houseangle;
				GameObject box = new GameObject();
				
				box.transform.rotation = Quaternion.Euler(_houseangle.x,_houseangle.y,_houseangle.z);
				box.AddComponent<BoxCollider>();
				Vector3 _hero_boxcollidepos = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(ioo.heroAttrManager.AllHeroData[heroids[i]].protoid).hero_boxcollidepos;
				Vector3 _hero_boxcollidelscale = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(ioo.heroAttrManager.AllHeroData[heroids[i]].protoid).hero_boxcollidelscale;
				box.transform.position = _hero_boxcollidepos;
				box.transform.localScale = _hero_boxcollidelscale;
				// HeroBoxCollidrid carries the hero id on the box, and the SuWuBox layer lets
				// clicks on that layer be told apart; the box's forward direction is also passed
				// as the model's facing.
				box.AddComponent<HeroBoxCollidrid>().hero_id = heroids[i];
				BoxCollidrid.Add(box);
				box.layer = LayerMask.NameToLayer("SuWuBox");
				Singleton<UnitManager>.instance.showInHousePlayer(_showheroPos,box.transform.forward,_showHeroModelType,heroids[i]); 
			}
		}
	}
	
	//添加碰撞区域到placeHolder上
	public void ShowHero(List<int> heroids,List<int> dressids)
	{
		// dressids is read at the same index as heroids, so it must be at least as long. These
		// boxes get no collider and are not added to BoxCollidrid.
		BoxCollidrid.Clear();
		Singleton<UnitManager>.instance.DestroyShowPlayer();
		for(int i = 0;i<heroids.Count;i++)
		{
			int _showHeroModelType = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(heroids[i]).hero_class;
			Vector3 _showheroPos = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(heroids[i]).housepos;
			Vector3 _houseangle = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(heroids[i]).houseangle;
			GameObject box = new GameObject();
			
			box.transform.rotation = Quaternion.Euler(_houseangle.x,_houseangle.y,_houseangle.z);
			Vector3 _hero_boxcollidepos = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(heroids[i]).hero_boxcollidepos;
			Vector3 _hero_boxcollidelscale = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(heroids[i]).hero_boxcollidelscale;
			box.transform.position = _hero_boxcollidepos;
			box.transform.localScale = _hero_boxcollidelscale;
			box.layer = LayerMask.NameToLayer("SuWuBox");
			Singleton<UnitManager>.instance.showInHousePlayer(_showheroPos,box.transform.forward,_showHeroModelType,dressids[i]); 
		}
	}
	
	/// <summary>
	/// Adds a UIPanel with a fixed starting render queue and depth; a null obj is ignored.
	/// </summary>
	public void AddUIQueue(GameObject obj,int depth, int queue)
	{
		if(obj)
		{
			UIPanel panel = obj.AddComponent<UIPanel>();
			panel.depth = depth;
			panel.startingRenderQueue = queue;
			panel.renderQueue = UIPanel.RenderQueue.StartAt;
		}
	}

    public void DestoryBoxCollide() {
		if(BoxCollidrid.Count <=0)
		{
			return;
		}
        // The list is left full, so the entries now point at destroyed objects until the next
        // ShowHero clears it.
        for (int i = 0; i < BoxCollidrid.Count; i++) {
            Destroy(BoxCollidrid[i].gameObject);
        }
    }
	/// <summary>
	/// 返回到主场景的初始位置
	/// </summary>
	public void ReturnToInitialPoint()
	{
		// Plays the main camera path in reverse to go back to its starting point;
		// StartToMoveMainCamera plays it forward once.
		CameraController.instance.camPath.PlayCurrentCameraPath(CameraPathBezierAnimator.modes.reverse);//播放主界面相机动画
		panelMain3D.instance.ResetTargetRotation(false);
	}
	/// <summary>
	/// 播放主界面相机动画
	/// </summary>
	public void StartToMoveMainCamera()
	{
		CameraController.instance.camPath.PlayCurrentCameraPath(CameraPathBezierAnimator.modes.once);
		panelMain3D.instance.ResetTargetRotation(true);
	}
    /// <summary>
    /// 暂停主界面主界面动画
    /// </summary>
    public void PauseMoveMainCamera()
    {
        CameraController.instance.camPath.StopPlayCameraPath();//暂停主界面相机动画
    }
	public void SetUICameraDebugState()
	{
		// Both objects are found by name once and cached; GameObject.Find only finds active
		// objects, so one that is inactive at its first lookup stays null and is never toggled.
		if(_NGUIDebugObject == null)
		{
			_NGUIDebugObject = GameObject.Find("_NGUI Debug");
		}
		
		if(ioo.roleAttrManager.ShowDebug)
		{
			if(_NGUIDebugObject != null)
				_NGUIDebugObject.SetActive(true);
		}
		else
		{
			if(_NGUIDebugObject != null)
				_NGUIDebugObject.SetActive(false);
		}

		
		if(_FPSObject == null)
		{
			_FPSObject = GameObject.Find("panelFPSCounter(Clone)");
		}
		if(ioo.roleAttrManager.ShowDebug)
		{
			if(_FPSObject != null)
				_FPSObject.SetActive(true);
		}
		else
		{
			if(_FPSObject != null)
				_FPSObject.SetActive(false);
		}
	}

	/// <summary>
	/// Clears the atlas and sprite name of every descendant sprite, recursing depth first; the
	/// target object itself is not touched.
	/// </summary>
	public void CleanAtlas(GameObject targetObj)
	{
		int count = targetObj.transform.childCount;
        
		for(int i = count - 1; i >= 0; --i)
		{
			GameObject obj = targetObj.transform.GetChild(i).gameObject;
			if(obj != null)
			{
				UISprite sprite = obj.GetComponent<UISprite>();
				if(sprite != null)
				{
					sprite.atlas = null;
					sprite.spriteName = string.Empty;
				}
				CleanAtlas(obj);
			}
		}
	}
	
	public void CleanLocalAtlas()
	{
		Resources.UnloadAsset(Resources.Load("UI/UILocal/Atlas_Local", typeof(Texture2D)));
	}

    /// <summary>
    /// Sets the font of descendant labels whose names contain "Label" by language id: 1 or 2 uses
    /// Heiti, 3 Japanese, 4 HeitiFan, and any other id leaves the font as it is. The root object is
    /// not examined.
    /// </summary>
    public void AddHeitiFont(GameObject targetObj)
    {
        int count = targetObj.transform.childCount;

        for (int i = count - 1; i >= 0; --i)
        {
            GameObject obj = targetObj.transform.GetChild(i).gameObject;
            if (obj != null)
            {
                UILabel label = obj.GetComponent<UILabel>();
                
                if (label != null && label.name.IndexOf("Label") != -1 )
                {
					if(ioo.dataManager.languageid == 1 || ioo.dataManager.languageid == 2)
                    {
                        label.bitmapFont = mFont_heiti;
                    }
                    else if(ioo.dataManager.languageid == 3)
                    {
                        label.bitmapFont = Font_Japanese;
                    }else if(ioo.dataManager.languageid == 4)
                    {
                        label.bitmapFont = Font_HeitiFan;
                    }
                }

                AddHeitiFont(obj);
            }
        }
    }

    public void AddSongtiFont(GameObject targetObj)
    {
        int count = targetObj.transform.childCount;

        for (int i = count - 1; i >= 0; --i)
        {
            GameObject obj = targetObj.transform.GetChild(i).gameObject;
            if (obj != null)
            {
                UILabel label = obj.GetComponent<UILabel>();

                // Same walk as AddHeitiFont, keyed on names containing "Songti" and using Songti
                // for language ids 1 and 2.
                if (label != null && label.name.IndexOf("Songti") != -1)
                {
                    if(ioo.dataManager.languageid == 1 || ioo.dataManager.languageid == 2)
                    {
                        label.bitmapFont = Font_Songti;
                    }
                    else if (ioo.dataManager.languageid == 3)
                    {
                        label.bitmapFont = Font_Japanese;
                    }
                    else if (ioo.dataManager.languageid == 4)
                    {
                        label.bitmapFont = Font_HeitiFan;
                    }
                }
                AddSongtiFont(obj);
            }
        }
    }
	
	private void initScreenEffect()
	{
		// Every NGUI click plays the ripple effect unless BAtFightScene is set.
		UICamera.onClick += handle_OnClick;
		
		GameObject obj = Resources.Load("UI/UILocal/Effect_UI_dianji") as GameObject;
		obj = Instantiate(obj) as GameObject;
		obj.transform.parent = _GlobalPanel.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		
		_clickScreenEffect = obj.GetComponent<ParticleSystem>();
	}
	
	private void handle_OnClick (GameObject go)
	{
		if(BAtFightScene)
		{
			return;
		}
		
		// The last NGUI world hit point is moved into the UI camera's local space to place the
		// effect where the player tapped.
		_clickScreenEffect.gameObject.transform.localPosition = uiCamera.gameObject.transform.InverseTransformPoint(UICamera.lastWorldPosition);
		_clickScreenEffect.Play();
	}

    public string SetNewLine(string sourceString)
    {
        Debug.LogWarning(sourceString);
        // Converts the two-character text backslash-n, as stored in data tables, into a real line
        // break.
        string _result = sourceString.Replace ("\\n", "\n");

        return _result;
    }

    /// <summary>
    /// 点击技能弹出技能解锁注释
    /// </summary>
    /// <param name="skill_id"></param>
    public void OpenSkill(uint skill_id)
    {
        int openskill_id = (int)skill_id;
        // Skills above 30 belong to role type 2 and those up to 30 to role type 1. For example,
        // skill 35 passes for role 2 but not for role 1. The event fires only if no skills are
        // open yet or this skill is not open.
        if ((openskill_id > 30 && ioo.unitManager.roleTypeId == 2) || (openskill_id <= 30 && ioo.unitManager.roleTypeId == 1))
        {
            if (ioo.dataManager.playerAttr.skillOpenIdList.Count == 0 || !ioo.dataManager.CurrentSkillIsOpen(openskill_id) )
            {
                Singleton<EventSystemManager>.instance.ExcuteEvent("OnClickSkill", new object[]{skill_id});
            }
        }
    }

    /// <summary>
    /// This private overload returns to the main view: it attaches the camera to MainCameraPosition
    /// and reopens the title and main panels. The public GoToChapter(int) instead enters the
    /// chapter scene.
    /// </summary>
    private void GoToChapter()
    {
        GameObject go = GameObject.Find("MainScene(Clone)");
        if (go != null)
        {
            Transform cameraPos = go.transform.Find("MainCameraPosition");
            ioo.uiManager.mainCamera.gameObject.transform.parent= cameraPos;
        }
        Singleton<UIManager>.instance.showUIPanel("panelInfoTitle", 1); 
        LuaManager._instance.CallMethodLua("SetMoveChapter", "panelMain", true);
		Singleton<UIManager>.instance.showUIPanel("panelMain");
        // Stopping before playing makes the main camera path run forward once from the current
        // path.
        Singleton<UIManager>.instance.PauseMoveMainCamera();
        Singleton<UIManager>.instance.StartToMoveMainCamera();
        ioo.uiManager.BAtFightScene = false;
    
    }

    private void GoToLevel()
    {
        ioo.uiManager.BAtFightScene = false;
        ioo.uiManager.EnterSelectChapter(ioo.uiManager.CurChapterId);
    }
	
	/// <summary>
	/// Decides what to show after returning to the main scene. Returns via ChangeMain or
	/// ShowActivity reopen the main view directly. A finished last level leads on to the chapter.
	/// Otherwise bGotoSelectLevel or bGoToChapter choose the panel, and each flag is reset once
	/// used.
	/// </summary>
	public void GoToMainScene()
	{
        if (ioo.uiManager.isMainGo || isShowActivity)
        {
            // GameObject.Find needs an active "MainScene(Clone)"; this branch has no null check,
            // unlike the private GoToChapter.
            GameObject go = GameObject.Find("MainScene(Clone)");

            Transform cameraPos = go.transform.Find("MainCameraPosition");
            ioo.uiManager.mainCamera.gameObject.transform.parent = cameraPos;
            Singleton<UIManager>.instance.showUIPanel("panelInfoTitle", 1);
            if (isShowActivity)
            {
                LuaManager._instance.CallMethodLua("IsActivity", "panelMain");
            }
            Singleton<UIManager>.instance.showUIPanel("panelMain");
            LuaManager._instance.CallMethodLua("ShowGuide", "panelNewbieGuide", 0);
            Singleton<UIManager>.instance.PauseMoveMainCamera();
            Singleton<UIManager>.instance.StartToMoveMainCamera();
            panelJoystick.instance.SetTouchSpriteState(false,false);
            ioo.uiManager.BAtFightScene = false;
            ioo.uiManager.isMainGo = false;
            if (isShowActivity)
            {
                LuaManager._instance.CallMethodLua("GoToActivity", "panelMain");
                isShowActivity = false;
            }
        }
        else 
        {
            if (isLastLevel==true)
            {
                isLastLevel = false;
                Debug.Log("to chapter");
                LuaManager._instance.CallMethodLua("ShowGuide", "panelNewbieGuide", 0);
                // The chapter-opening popup is shown once per role and chapter, and the
                // PlayerPrefs flag written here is what EnterSelectChapter checks.
                if (ioo.gameLevelMgr.isOpenChapter(CurChapterId))//未看过动画
                {
                    if (!PlayerPrefs.HasKey(ioo.roleAttrManager.roleid + "Chapter" + CurChapterId))
                    {
                        ShowOpenChapter(CurChapterId);
                        PlayerPrefs.SetInt(ioo.roleAttrManager.roleid + "Chapter" + CurChapterId, 1);
                    }
                    GoToChapter();
                }
                else
                {
                    ioo.uiManager.GoToChapter(CurChapterId);
                }
            }
            else
            {
                //在从场景回来，这个时候要回到选关
                if (bGotoSelectLevel)
                {
                    bGotoSelectLevel = false;
                    Singleton<UIManager>.instance.showUIPanel("panelMain");
                    ioo.uiManager.BAtFightScene = false;

                }
                else if (bGoToChapter)//从章节界面回归
                {
                    bGoToChapter = false;
                    //如果开启了章节并且没有看过开启的动画
                    if (ioo.gameLevelMgr.isOpenChapter(CurChapterId))
                    {
                        GoToChapter();
                    }
                    else //开始过开启动画且没有开启的情况下，直接回到关卡界面
                    {
                        GoToLevel();
                    }
                }
                else
                {
                    Singleton<UIManager>.instance.showUIPanel("panelMain");
                    ioo.uiManager.BAtFightScene = false;
                }
            }
        }
	}
    private void ShowOpenChapter(int chapterid)
    {
        LuaManager._instance.CallMethodLua("ShowTiShi", "PanelShowChaapter", true, chapterid);
    }


    /*********通用方法区*************/
    /// <summary>
    /// 设置ui层级
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="layertask"></param>
    /// <param name="isChildren"></param>
    public void SetLayer(GameObject obj, string layertask, bool isChildren = false) {
        // With isChildren set, every descendant, including inactive ones and the root, gets the
        // layer; otherwise only obj does.
        if (isChildren) {
            Transform[] trans = obj.GetComponentsInChildren<Transform>(true);
            for (int i = 0; i < trans.Length; i++) {
                trans[i].gameObject.layer = LayerMask.NameToLayer(layertask);
            }
        }
        else {
            obj.layer = LayerMask.NameToLayer(layertask);
        }
    }

    /// <summary>
    /// 判断读取语言是否为空
    /// </summary>
    /// <param name="text_"></param>
    /// <returns></returns>
    public bool judgeString(string text_) {
        return string.IsNullOrEmpty(text_);
    }

    /// <summary>
    /// Starts the new panel's render queue at 3001, and depth orders it among other panels.
    /// </summary>
    public void AddShowUIpanel(GameObject obj,int depth_)
    {
        UIPanel panel = obj.AddComponent<UIPanel>();

        panel.renderQueue = UIPanel.RenderQueue.StartAt;
        panel.startingRenderQueue = 3001;
        panel.depth = depth_;
    }
    /// <summary>
    /// 获取系统公告表中的数据
    /// </summary>
    /// <returns></returns>
    public List<int> ALLData()
    {
        // Returns the notice table's keys in its enumeration order.
        Dictionary<int, Protosystemnotice> _table = ioo.protoManager.Protonotice.get();
        List<int> intList = new List<int>();
        var ProtoSystemNotice = _table.GetEnumerator();
        while (ProtoSystemNotice.MoveNext())
        {
            intList.Add(ProtoSystemNotice.Current.Key);
        }
       return intList;
    }
        
    bool _bStartCountClickDelayTime = false;
    float _countDelayTime = 0;
    const float _CLICK_DELAY_TIME = 0.2f;
    /// <summary>
    /// Starts a 0.2 second countdown in Update, after which bStopClickFunc is cleared.
    /// </summary>
    public void ClickDelayTime()
    {
        _bStartCountClickDelayTime = true;
    }

    void Update()
    {
        if(_bStartCountClickDelayTime == true)
        {
            // Unscaled time keeps the countdown running while Time.timeScale is 0; at 60 frames
            // per second it ends after about 12 frames.
            _countDelayTime += Time.unscaledDeltaTime;
            if(_countDelayTime >= _CLICK_DELAY_TIME)
            {
                _bStartCountClickDelayTime = false;
                _countDelayTime = 0;

                bStopClickFunc = false;
            }
		    // isOpenModel is copied from _isOpenModel only on frames while the countdown is
		    // running.
		    isOpenModel = _isOpenModel;
        }
    }

    public void DestroyBackground()
    {
        if (BackgroundTexture != null)
        {
            // The texture reference is dropped before the object is destroyed, then the field is
            // cleared so a second call does nothing.
            BackgroundTexture.GetComponent<UITexture>().mainTexture = null;
            NGUITools.Destroy(BackgroundTexture);
            BackgroundTexture = null;
        }
    }
    /// <summary>
    /// 获得截屏的地方
    /// </summary>
    /// <returns></returns>
    public string ScreenShotFunc()
    {
        string fileName = "TestScreenShot.png";

        // Unity writes the capture at the end of the frame, so the file may not exist yet when the
        // path is returned.
        Application.CaptureScreenshot(fileName);

        string path = string.Empty;
        path = MyDataPath.GetDataPath();
        path += "/" + fileName;
        return path;
    }

    IEnumerator GetCapture()
    {
        // Waiting for the end of the frame lets ReadPixels read the finished frame. The PNG is
        // encoded before Compress, so compression does not affect the saved file.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24,false);

        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        //以PNG方式编码
        byte[] imagebytes = tex.EncodeToPNG();
        tex.Compress(false);

        string _mPath = string.Empty;
        _mPath = MyDataPath.GetDataPath();
        System.IO.File.WriteAllBytes(_mPath + "/" + "screencapture.png", imagebytes);
    }
    
    public void SetUIPanel(GameObject target, int depth, int renderQ, int renderQType = 0)
    {
        UIPanel panel = target.AddComponent<UIPanel>();
        panel.depth = depth;

        // renderQType 0, 1 and 2 select Automatic, StartAt and Explicit, and any other value keeps
        // the panel's default; startingRenderQueue is set in all cases.
        if (renderQType == 0)
        {
            panel.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.Automatic;
        }
        else if (renderQType == 1)
        { 
            panel.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
        }
        else if(renderQType == 2)
        {
            panel.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.Explicit;
        }

        panel.GetComponent<UIPanel>().startingRenderQueue = renderQ;
    }
    public int GetPlatformType() {
            return 1;
    }


    /// <summary>
    /// 添加需要调depth的UI
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="depth"></param>
    /// <param name="renderQ"></param>
	public void AddUIPanelRenderQueue(GameObject obj,int depth, int renderQ)
	{
		// Same as AddUIQueue but with no null check on obj.
		UIPanel panel = obj.AddComponent<UIPanel>();
		panel.depth = depth;
		panel.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
		panel.GetComponent<UIPanel>().startingRenderQueue = renderQ;
	}

    public bool JudgeStringNull(string mString)
    {
        // True for null or empty text, or for text containing a space or the two-character text
        // backslash-n. For example, "a b" gives true and "ab" gives false.
        bool n1 = String.IsNullOrEmpty(mString);
        bool n2 = !n1 && mString.Contains(" ");
        bool n3 = !n1 && mString.Contains("\\n");
        bool n4 = n1 || n2 || n3;
        return n4;
    }
    public void SetBoxCollider2D(GameObject target,float width,float height,float posx,float posy)
    {
        // Only an existing BoxCollider2D is resized; the position is applied as the collider's
        // center offset.
        BoxCollider2D p_boxCollider2D = target.GetComponent<BoxCollider2D>();
        
        if (p_boxCollider2D != null)
        {
            Vector2 width_height;
            width_height.x = width;
            width_height.y = height;
            p_boxCollider2D.size = width_height;

            Vector2 pos_XY;
            pos_XY.x = posx;
            pos_XY.y = posy;
            p_boxCollider2D.center = pos_XY;
        }
    }

    public void SetResolutionDefault()
    {
        Singleton<Global>.instance.SetFrameBufferDefault();
    }

    public void SetResolutionScaled()
    {
        Singleton<Global>.instance.SetFrameBufferScaled();
    }

    /// <summary>
    /// 如果是4:3的屏幕在调用此方法
    /// </summary>
    /// <param name="obj"></param>
    public void SetScaledEffect_4_3(GameObject obj)
    {
        // Does nothing except on 4:3 screens. Each call multiplies every particle start size by
        // 0.83 again, so two calls take 1.0 to 0.83 and then 0.6889.
        if(bScreen4_3 == false)
        {
            return;
        }

        ParticleSystem[] particleSystems = obj.GetComponentsInChildren<ParticleSystem>(true);
        for (int count = 0; count < particleSystems.Length; ++count)
        {
             particleSystems[count].startSize *= effectScaleValue4_3;
        }
    }

    public void reset() {
        bfirstShow = true;
    }
    /// <summary>
    /// 创建关卡选择关卡的碰撞区域
    /// </summary>
    /// <param name="selectlevelid"></param>
    public void CreateLevelBox(int selectlevelid)
    {
        // Old chapter boxes are destroyed immediately and the list is rebuilt with one box per
        // chapter of the selected level.
        if (BoxList.Count > 0)
        {
            for (int i = 0; i < BoxList.Count; i++)
            {
                DestroyImmediate(BoxList[i].gameObject);
            }
        }
        BoxList.Clear();
        List<int> _chapterList = ioo.protoManager.Protoselectlevel_Data.get(selectlevelid).chaapter_id;
        for (int i = 0; i < _chapterList.Count; i++) {
            CreateGameObjBox(_chapterList[i]);
        }
    }
    /// <summary>
    /// 将碰撞区域添加到问关卡
    /// </summary>
    /// <param name="chaapterid"></param>
    public void CreateGameObjBox(int chaapterid)
    {
        // Each box is posed from the chapter table, named Chappter_<id> and put on the Chaapter
        // layer; its collider starts disabled.
        Protochaapter _chaaper = ioo.protoManager.ProtochaapterMgrTable.get(chaapterid);
        GameObject obj = new GameObject();
        BoxCollider box=obj.AddComponent<BoxCollider>();
        Vector3 t_rotion = _chaaper.boxrotation;
        obj.transform.rotation = Quaternion.Euler(t_rotion.x, t_rotion.y, t_rotion.z);
        obj.transform.position = _chaaper.boxposition;
        obj.transform.localScale = _chaaper.boxscal;
        obj.transform.name = "Chappter_" + _chaaper.id;
        obj.layer = LayerMask.NameToLayer("Chaapter");
        box.enabled = false;
        BoxList.Add(box);
    }
    public void Show3DShader()
    {
    }

    public void AddChapterState(int chapterid,int state)
    {
        // Overwrites the state when the chapter is already present, so each chapter holds one
        // state.
        if (ChapterState.ContainsKey(chapterid))
        {
            ChapterState[chapterid] = state;
        }
        else 
        {
            ChapterState.Add(chapterid, state);
        }
    }

    public int GetChpterState(int chapterid)
    {
        if (ChapterState.ContainsKey(chapterid))
        {
            return ChapterState[chapterid];
        }
        return 0;
    }

    public GameObject GetNewGameObject(UnityEngine.Object obj)
    {
        return Instantiate(obj)as GameObject;
    }
    /// <summary>
    /// 通过碰撞区域id获取引导信息
    /// </summary>
    /// <param name="cacollider"></param>
    /// <returns></returns>
    public ProtoTutorial GetTutorialDataFromColliderID(int colliderID)
    {
        // Returns the first tutorial in enumeration order whose begin[1] equals the id; an id of 0
        // never matches.
        Dictionary<int, ProtoTutorial> _table_tutorial = ioo.protoManager.ProtoTutorialMgrTable.get();
        foreach (KeyValuePair<int,ProtoTutorial> kvTutorial in _table_tutorial)
        {
            int _collidrid = kvTutorial.Value.begin[1];
            if (_collidrid != 0 && _collidrid == colliderID)
            {
                return kvTutorial.Value;
            }

        }
        return null;
    }

    /// <summary>
    /// 字符串变竖
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public string StringToVertical(string str)
    {
        // Turns lines into columns read from the last line to the first, padding short lines with
        // spaces. For example, "ab\ncde" gives "ca\ndb\ne \n".
        string outPut = string.Empty;
        string input = str.Replace("\n", "|");
        string[] inputlist = input.Split('|');
        int maxcount = 0;
        for (int i = 0; i < inputlist.Length; i++)
        {
            if (inputlist[i].Length > maxcount)
            {
                maxcount = inputlist[i].Length;
            }
        }
        for (int i = 0; i < maxcount; i++)
        {
            for (int j = inputlist.Length - 1; j >= 0; j--)
            {
                if (i < inputlist[j].Length)
                {
                    outPut += inputlist[j][i];
                }
                else
                {
                    outPut += " ";
                }
            }
            outPut += "\n";
        }

        return outPut;
    }

    /// <summary>
    /// Instantiates the prefab and then parents it like AddChildAssetbundle; with a null parent,
    /// the copy stays at the root untouched.
    /// </summary>
    public GameObject CreateGameObject(GameObject parent, GameObject prefab)
    {
        GameObject go = Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }
    /// <summary>
    /// 设置icon的Depth
    /// </summary>
    public void AddGuideIconDepth(GameObject obj, int depth)
    {
        // Adds a depth-carrying UIPanel only when none exists, so an existing panel keeps its
        // depth.
        if (obj.GetComponent<UIPanel>() == null)
        {
            UIPanel panel = obj.AddComponent<UIPanel>();
            panel.depth = depth;
            panel.alpha = 1;
        }
    }
    /// <summary>
    /// 移除icon的depth属性
    /// </summary>
    public void RemoveGuideIconDepth(GameObject obj)
    {
        if (obj.GetComponent<UIPanel>() != null)
        {
            Destroy(obj.GetComponent<UIPanel>());
        }
    }

    /// <summary>
    /// 设置icon的发光效果
    /// </summary>
    /// <param name="Obj"></param>
    /// <returns></returns>
    public GameObject SetIconEffect(GameObject Obj,bool active)
    {
        // Reuses an icon effect already under Obj when there is one, otherwise fetches a new
        // instance, then sets its active state, parents it and scales it for 4:3 screens.
        Transform effectTrans = Obj.transform.FindChild("Effect_UI_Icon_new(Clone)");
        GameObject g = effectTrans != null ? effectTrans.gameObject : null;
        if(g == null)
        {
            g=ioo.efectManager.GetInstance("Effect_UI_Icon_new");
        }
        
        g.gameObject.SetActive(active);
        g.transform.parent = Obj.transform;
        g.transform.localPosition = Vector3.zero;
        g.transform.localScale = Vector3.one;
        ioo.uiManager.SetScaledEffect_4_3(g.gameObject);
        return g;
    }


	public void SendCmdGuide(ushort step)
	{
		var CG = new role_guide_c2s.Data();
		
		// The guide step is stored locally in newhand before the message is sent, so the local
		// value changes even if sending fails.
		CG.guide = step;
		
		ioo.roleAttrManager.newhand = CG.guide;
		
		ioo.networkManager.Send(CG.msgid,CG);
	}
	
	/// <summary>
	/// 竞技场销毁UI
	/// </summary>
	public void DestroyArenaFightUI()
	{
		// Shows the transition panel before destroying the arena fight panel, the same order as
		// DestroyFightUI.
		showUIPanel("panelChangeScene_1", 5, 11);
		DestroyUIPanel("panelArenaFight");
	}
    /// <summary>
    /// 改变image翻转
    /// </summary>
    /// <param name="sp"></param>
    /// <param name="type"></param>
    public void setflip(UISprite sp, int type)
    {
        // 0 flips horizontally and 1 vertically; any other value leaves the flip unchanged.
        if (type == 0)
        {
            sp.flip = UIBasicSprite.Flip.Horizontally;

        }
        else if(type == 1)
        {
            sp.flip = UIBasicSprite.Flip.Vertically;
        }
    }

    //设置ui显示隐藏
    public void SetPanelHideOrShow(bool isShow, string panelName)
    {

        // Only registered panels with a live instance are toggled; unknown names are ignored.
        if (ioo.uiManager.getUIPanelState(panelName))
        {
            ioo.uiManager.getUIPanel(panelName).obj.SetActive(isShow);
        }

    }
    /// <summary>
    /// 设置UIAnchor方向
    /// </summary>
    /// <param name="anchor"></param>
    /// <param name="type"></param>
    public void setanchor(UIAnchor anchor,int type)
    {
        // 0 anchors top left and 1 top right; the anchor is enabled for any type, so other values
        // keep the current side.
        if (type == 0)
        {
            anchor.side = UIAnchor.Side.TopLeft;
        }
        else if (type == 1)
        {
            anchor.side = UIAnchor.Side.TopRight;
        }
        anchor.enabled = true;
    }
}
