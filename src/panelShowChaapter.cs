/*
 * Builds the chapter-selection screen over a 3D main scene and lets the player drag the camera and
 * tap chapters to enter them. On start it fills one UI item per select-level record through Lua.
 * For one level it then spawns an empty scene marker per chapter plus a UI label, which
 * ChangePosition pins over the marker's screen position. A tap raycasts against the Chaapter
 * layer: state 1 starts a camera lerp that ends by handing off to the UI manager, and state 3
 * shows a message box. EasyTouch swipes set a target that LateUpdate clamps to the level's bounds
 * and eases toward, once the controller's camera path has stopped playing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class panelShowChaapter : MonoBehaviour
{
	/// <summary>
	/// Template for per-chapter labels; each clone is parented beside it and named
	/// Chapter_&lt;id&gt;.
	/// </summary>
	public GameObject Item;
	/// <summary>
	/// Template for one entry per select-level record, cloned beside itself in CreateAllChaapter.
	/// </summary>
	public GameObject BgItem;

	/// <summary>
	/// Gates ShowInstance so one tap is handled at a time; an accepted tap clears it, and states 0
	/// and 2 or IsOpenRay set it again.
	/// </summary>
	bool isRay = false;
	Vector3 oldPosition;
	Vector3 newPosition;
	GameObject effectObj = null;
	GameObject Createffect;

	int HaveStar;
	int NeedStar;

	List<GameObject> Itemlist = new List<GameObject>();
	/// <summary>
	/// Keyed by marker name "game"+chapter id and mapped to that chapter's label; ChangePosition
	/// looks labels up by the names in objlist, so both collections must stay paired.
	/// </summary>
	Dictionary<string,GameObject> BgItemlist = new Dictionary<string,GameObject>();

	GameObject parentobj;
	/// <summary>
	/// Empty markers parented under MainScene, one per chapter of the level currently built.
	/// </summary>
	List<GameObject> objlist = new List<GameObject>();
	float ptime = 0f;
	GameObject _MainScene;
	Vector3 MoveObj;

	/// <summary>
	/// Z threshold on CameraPosition's local position; crossing it ends the fly-in and enters the
	/// chapter.
	/// </summary>
	float stop = 0f;

	GameObject CameraPosition = null;
	bool isMove = false;
	UISprite bg;
	Dictionary<int,int> ChapterState = new Dictionary<int, int>(); 
	private bool iscanray = true;
	public int SelectDataId{
		get{return selectdataid;}
		set{selectdataid = value;}
	}

	private int selectdataid = 1;
	#region 新的模式



	private GameObject _mainCamera;
	private CameraPathController _cameraPathController;

	private bool isCameraMove = false;

	// Use this for initialization
	void Start ()
	{   
		_mainCamera = ioo.uiManager.mainCamera.gameObject;
		_cameraPathController = _mainCamera.GetComponent<CameraPathController>();
		CreateAllChaapter ();
		CreateChaapterInfo (1);
		_MainScene = GameObject.Find ("MainScene(Clone)");
		// MoveTarget is the transform that dragging moves; its starting local position is kept so
		// RestPosition can put it back.
		MoveTarget = _MainScene.transform.FindChild ("MainCameraPosition").transform;
		MoveOldPostion = MoveTarget.transform.localPosition;
		isRay = true;
		bg = gameObject.transform.FindChild ("Anchor/Sprite").GetComponent<UISprite> ();
		UICamera.onClick += sendRay;
		// Supplies the minX/maxX/minZ/maxZ bounds MoveOnTouch clamps to; CreateChaapterInfo also
		// overwrites it with the level it builds.
		data = ioo.protoManager.Protoselectlevel_Data.get (selectdataid);
		EasyTouchEvent ();
	}

	/// <summary>
	/// Latches isCameraMove to true on the first frame the controller's current camera path is not
	/// playing; nothing here clears it, so dragging stays enabled afterward.
	/// </summary>
	private void ShowUi()
	{
		if(isCameraMove)
			return;

		bool isPlaying = _cameraPathController._currCameraPath.isPlaying;
		if(!isPlaying)
		{
			isCameraMove = true;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		ShowUi ();
		if (isMove) {
			ptime += Time.deltaTime;
			if (ptime >= 0.5f) {
				ptime = 0f;
			}
		}

		// During a fly-in the background sprite gains 0.05 alpha per frame and CameraPosition
		// covers deltaTime*2 of the remaining distance per frame, e.g. about 3.3% at 60 fps, so it
		// approaches MoveObj without exactly reaching it.
		if (isMove) {
			bg.gameObject.SetActive (true);
			bg.alpha += 0.05f;
			CameraPosition.transform.localPosition = Vector3.Lerp (CameraPosition.transform.localPosition, MoveObj, Time.deltaTime * 2);
			// The hand-off happens only once local z exceeds stop, so stop must lie below the z
			// that the lerp heads toward.
			if (CameraPosition.transform.localPosition.z > stop) {
				ShowSelectInstance ();
				isMove = false;
			}
		}
	}

	public void RestPosition()
	{
		MoveTarget.transform.localPosition = MoveOldPostion;
	}

	public void OnDestroy ()
	{
		DestroyEasyTouchEvent ();
		isRay = false;
		isMove = false;
		ClearItem (objlist);
		ClearDicItem (BgItemlist);
		Itemlist.Clear ();
		BgItemlist.Clear ();
		objlist.Clear ();
		effectObj = null;
		Createffect = null;
		HaveStar = 0;
		NeedStar = 0;
		UICamera.onClick -= sendRay;
	}

	public void SetStar (int haveStar, int needStar)
	{
		HaveStar = haveStar;
		NeedStar = needStar;
	}

	public void IsOpenRay (bool isOpenRay)
	{
		isRay = isOpenRay;
	}

	private void sendRay (GameObject obj)
	{
		// Uses NGUI's last touch position as a screen point with z 0.
		IsSendRay (new Vector3 (UICamera.lastTouchPosition.x, UICamera.lastTouchPosition.y, 0));
	}

	private void IsSendRay (Vector3 vec)
	{
		Ray ray = ioo.uiManager.mainCamera.ScreenPointToRay (vec);
		RaycastHit hit;
		// Only Chaapter-layer colliders within 100 units count, and hits are ignored while the
		// pointer is over NGUI widgets.
		Physics.Raycast (ray, out hit, 100f, LayerMask.GetMask ("Chaapter"));
		if (hit.collider != null) {
			if (UICamera.isOverUI) {
				return;
			}
			
			// The hit object's name must parse as an integer chapter id; int.Parse throws
			// otherwise.
			if (hit.collider.gameObject.tag.Equals ("Chapters") || hit.collider.gameObject.transform.parent.tag.Equals ("Chapters")) {
				string name = hit.collider.gameObject.transform.name;
				ShowInstance (int.Parse (name));
			}
		}
	}

	private void Show ()
	{
		ioo.uiManager.showUIPanel ("panelSelectStage", 3);
	}

	/// <summary>
	/// Destroys each object immediately but leaves the entries in place; callers clear the list
	/// afterward.
	/// </summary>
	void ClearItem (List<GameObject> list)
	{
		for (int i = 0; i < list.Count; i++) {
			DestroyImmediate (list [i]);
		}
	}

	void ClearDicItem (Dictionary<string,GameObject> dic)
	{
		foreach (GameObject obj in dic.Values) {
			DestroyImmediate (obj);
		}
	}

	List<Protoselectlevel_Data> DicToList (Dictionary<int,Protoselectlevel_Data> dic)
	{
		List<Protoselectlevel_Data> prolist = new List<Protoselectlevel_Data> ();
		foreach (Protoselectlevel_Data data in dic.Values) {
			prolist.Add (data);
		}
		return prolist;
	}

	/// <summary>
	/// 创建所有章节选关界面
	/// </summary>
	void CreateAllChaapter ()
	{
		// Each record gets a BgItem clone, and Lua's SetItem fills it from the record taken in
		// dictionary enumeration order.
		Dictionary<int,Protoselectlevel_Data> prodic = ioo.protoManager.Protoselectlevel_Data.get ();
		List<Protoselectlevel_Data> prolist = DicToList (prodic);
		if (Itemlist.Count > 0)	{ClearItem (Itemlist); Itemlist.Clear ();}
		for (int i = 0; i < prodic.Count; i++) {
			GameObject Instance = Instantiate (BgItem) as GameObject;
			Protoselectlevel_Data Pdata = prolist [i];
			Instance.transform.parent = BgItem.transform.parent;
			LuaManager._instance.CallMethodLua ("SetItem", "PanelShowChaapter", Instance, Pdata);
		}
	}

	/// <summary>
	/// 创建章节选关界面内容
	/// </summary>
	/// <param name="selectleveldataid">章节Id</param>
	public void CreateChaapterInfo (int selectleveldataid)
	{

		// Rebuilding for another level first destroys the previous markers and labels so the same
		// keys can be added again.
		if (BgItemlist.Count > 0 || objlist.Count > 0) {
			ClearDicItem(BgItemlist);
			ClearItem (objlist);
			objlist.Clear();
			BgItemlist.Clear();
		}
		parentobj = GameObject.Find ("MainScene(Clone)");
		ioo.uiManager.CurSelectLevel = selectleveldataid;
		data = ioo.protoManager.Protoselectlevel_Data.get (selectleveldataid);
		List<int> chapterids = ioo.protoManager.Protoselectlevel_Data.get (selectleveldataid).chaapter_id;
		for (int i = 0; i < chapterids.Count; i++) {
			// A chapter id repeated in chaapter_id would produce the same marker name twice and
			// make BgItemlist.Add throw.
			Protochaapter data = ioo.protoManager.ProtochaapterMgrTable.get (chapterids [i]);
			GameObject Instance = Instantiate (Item) as GameObject;
			GameObject go = new GameObject ();
			go.transform.parent = parentobj.transform;
			go.name = "game" + data.id;
			go.transform.localPosition = data.position;
			go.layer = LayerMask.NameToLayer ("Chaapter");
			Instance.name = "Chapter_" + data.id;
			Instance.transform.parent = Item.transform.parent;
			Instance.transform.localScale = Vector3.one;
			Instance.gameObject.SetActive (true);
			BgItemlist.Add (go.name, Instance);
			objlist.Add (go);
			LuaManager._instance.CallMethodLua ("SetChapterInfo", "PanelShowChaapter", Instance, data);
		}
		// Labels are placed only after every marker exists, then a fresh area effect is spawned.
		ChangePosition ();
		ShowChapterEffect ();
	}

	void ShowChapterEffect ()
	{
		// The effect template is fetched once and cached; each call instantiates a new copy and
		// overwrites Createffect.
		if (effectObj == null) {
			effectObj = ioo.efectManager.Get ("GA_Effect_MainScene_fenqu");
		}
		Createffect = (GameObject)Instantiate (effectObj);
	}

	public void DestroyChapterEffect ()
	{
		Destroy (Createffect.gameObject);
		Createffect = null;
	}

	public static Vector3 WorldToUI (Vector3 point)
	{
		// Projects with Camera.main to screen space, then back through the NGUI camera, flattening
		// z to 0 so the label sits on the UI plane.
		Vector3 pos = Camera.main.WorldToScreenPoint (point);
		Vector3 ret = UICamera.currentCamera.ScreenToWorldPoint (pos);
		ret.z = 0;
		return ret;
	}

	public void ChangePosition ()
	{
		for (int i = 0; i < objlist.Count; i++) {
			Vector3 v = WorldToUI (objlist [i].gameObject.transform.position);
			BgItemlist [objlist [i].name].gameObject.transform.position = new Vector3 (v.x, v.y, v.z);
		}
	}


	/// <summary>
	/// Inserts or overwrites the state for a chapter id.
	/// </summary>
	public void AddChapterState (int chapterid , int state)
	{
		if (ChapterState.ContainsKey (chapterid)) {
			ChapterState [chapterid] = state;
		} else {
			ChapterState.Add (chapterid, state);
		}

	}
	private bool isStop = true;
	/// <summary>
	/// State 0 ignores the tap and reopens rays; 1 starts the fly-in with rays left off; 2 reopens
	/// rays, and ShowMessageBox does nothing for it; 3 shows the message box with rays left off.
	/// Negative or unlisted values leave isRay false.
	/// </summary>
	private void ShowInstance (int chapterid)
	{
		if (!isRay)
			return;
		isRay = false;
		ioo.audioManager.PlayShort ("SystemSound_ClickButton", false, false);
		int state = ioo.uiManager.GetChpterState (chapterid);
		if (state == 0) {
			isRay = true;
			return;
		}

		if (state > 0) {
			CurChapterId = chapterid;
			switch (state) {
			case 1:
				CameraMove (chapterid);
				break;
			case 2:
				ShowMessageBox (state);
				isRay = true;
				break;
			case 3:
				ShowMessageBox (state);
				break;
			}
		}
	}

	/// <summary>
	/// Returns 0 for chapters never given a state.
	/// </summary>
	int GetChpterState (int chapterid)
	{
		if (ChapterState.ContainsKey (chapterid)) {
			return ChapterState [chapterid];
		}
		return 0;
	}


	#region 原始的移动镜头
	int CurChapterId = 1;
	/// <summary>
	/// Arms the Update lerp with the chapter's target local position and z stop value.
	/// </summary>
	void CameraMove (int chapterid)
	{
		//这里的函数只可以查找到处于开启状态下的游戏对象，当场景中的游戏对象未开启时，无法获取到该游戏对象。
		if (_MainScene != null) {
			_MainScene = GameObject.Find ("MainScene(Clone)");
		}
		CameraPosition = _MainScene.transform.FindChild ("MainCameraPosition").gameObject;
		MoveObj = ioo.protoManager.ProtochaapterMgrTable.get (chapterid).moveposition;
		stop = ioo.protoManager.ProtochaapterMgrTable.get (chapterid).stopposition;
		isMove = true;
	}

	void ShowSelectInstance ()
	{
		// Destroys the spawned area effect before the UI manager goes to the chosen chapter.
		DestroyChapterEffect ();
		ioo.uiManager.GoToChapter (CurChapterId);
	}

	/// <summary>
	/// 显示提示规则
	/// </summary>
	/// <param name="state"></param>
	void ShowMessageBox (int state)
	{
		if (state == 2) {
			return;
		}
		if (state == 3) {
			// Passes 161 to the message box's Lua SetData; when getUIPanelState returns true, Lua
			// init is also called after showing.
			ioo.LuaNanager.CallMethodLua ("SetData", "panelMessageBox", 161);
			if (ioo.uiManager.getUIPanelState ("panelMessageBox")) {
				ioo.uiManager.showUIPanel ("panelMessageBox", 5, 11);
				ioo.LuaNanager.CallMethodLua ("init", "panelMessageBox");
			} else {
				ioo.uiManager.showUIPanel ("panelMessageBox", 5, 11);
			}
		}
	}
	#endregion

	public void ChageMaterials (int chapterid)
	{
		panelMain3D.instance.FindObjChageMater (chapterid);
	}

	public void ChageAllMaterials (bool ishight)
	{
		panelMain3D.instance.ChapterMaterialAll (ishight);
	}
	#endregion

	#region 拖动摄像机


	// easy touch event
	private void EasyTouchEvent ()
	{
		// EasyTouch events are subscribed on the class, so DestroyEasyTouchEvent must remove every
		// handler added here.
		EasyTouch.On_TouchStart += OnTouchDown;
		EasyTouch.On_TouchUp += OnTouchUp;
		EasyTouch.On_Swipe += On_Swipe;
		EasyTouch.On_SwipeEnd += On_SwipeEnd;
		EasyTouch.On_SwipeStart += On_SwipeStart;
	}

	private void DestroyEasyTouchEvent ()
	{
		isStop = true;
		isMoveLerp = false;
		isTouchDown = false;
		EasyTouch.On_TouchStart -= OnTouchDown;
		EasyTouch.On_TouchUp -= OnTouchUp;
		EasyTouch.On_Swipe -= On_Swipe;
		EasyTouch.On_SwipeEnd -= On_SwipeEnd;
		EasyTouch.On_SwipeStart -= On_SwipeStart;
	}

	
	bool isMoveLerp = false;
	bool isTouchDown = false;
	private Vector2 lastPos;
	private Vector2 curPos;

	/// <summary>
	/// Resets the target to MoveTarget's current spot, so a new touch does not continue the earlier
	/// glide, and holds still until a one-finger swipe starts.
	/// </summary>
	void OnTouchDown (Gesture gesture)
	{
		ToMove = MoveTarget.localPosition;
		isStop = true;
		isTouchDown = true;
		isMoveLerp = false;
	}
	
	private void On_SwipeStart (Gesture gesture)
	{
		// Swipes that begin over UI or with more than one finger keep the camera still.
		if (UICamera.isOverUI) {
			isStop = true;
		} else if (gesture.touchCount == 1) { // one touch - strafe
			lastPos = new Vector2 (0, 0);
			isStop = false;
		} else {
			isStop = true;
		} 
	}
	
	private Vector3 ToMove;
	float delat_X;
	float delat_Z;
	void On_Swipe (Gesture gesture)
	{
		// Delta is scaled by 1/40 and negated, rotated by the camera's local rotation, then given
		// MoveTarget's height back so only x and z change; e.g. a 40-pixel drag moves the target 1
		// unit.
		delat_X = gesture.deltaPosition.x / 40;
		delat_Z = gesture.deltaPosition.y / 40;
		ToMove = _mainCamera.transform.localRotation * new Vector3 (-delat_X, 0, -delat_Z) +MoveTarget.localPosition;
		ToMove = new Vector3(ToMove.x,MoveTarget.localPosition.y,ToMove.z);
		curPos = gesture.position;
	}
	
	void On_SwipeEnd (Gesture gesture)
	{
	}
	
	void OnTouchUp (Gesture gesture)
	{
		isTouchDown = false;
		// A release more than 2 pixels from lastPos lets the target keep gliding toward ToMove
		// after the finger lifts.
		if (Vector2.Distance (gesture.position, lastPos) > 2) {
			isMoveLerp = true;
		} else {
			isMoveLerp = false;
		}
	}

	void LateUpdate()
	{
		 MoveOnTouch (); 
	}

	private Transform MoveTarget;
	private Vector3 MoveOldPostion;
	void MoveOnTouch ()
	{
		if (!isCameraMove)
			return;
		
		if (isStop) {
			return;		
		}
		// The target is clamped to the current level's bounds before any movement.
		if (ToMove.x > data.maxX) {
			ToMove.x = data.maxX;
		}
		if (ToMove.x < data.minX) {
			ToMove.x = data.minX;
		}
		if (ToMove.z > data.maxZ) {
			ToMove.z = data.maxZ;
		}
		if (ToMove.z < data.minZ) {
			ToMove.z = data.minZ;
		}
		if (isMoveLerp) {
			// After release, eases by deltaTime*2.5 per frame and stops within 0.05 units.
			if (Vector3.Distance (MoveTarget.localPosition, ToMove) > 0.05f) {
				MoveTarget.localPosition = Vector3.Lerp (MoveTarget.localPosition, ToMove, Time.deltaTime * 2.5f);
			}
		} else if (isTouchDown) {
			// The factor 8*deltaTime divided by the distance gives a step of about 8*deltaTime
			// units whatever the distance, e.g. 4 units away at 60 fps: t≈0.033, step≈0.133. At
			// zero distance the factor is infinite, which Lerp clamps to 1.
			MoveTarget.localPosition = Vector3.Lerp (MoveTarget.localPosition, ToMove, 1 / (MoveTarget.localPosition - ToMove).magnitude * 8 * Time.deltaTime);
		}

		// Keeps this frame's swipe position for OnTouchUp's release-distance check.
		lastPos = curPos;
	}

	Protoselectlevel_Data data ;
	#endregion
}
