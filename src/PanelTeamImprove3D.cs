/*
 * Runs a 3D team screen: it plays an entry camera path, shows the UI anchors when that path ends,
 * and places up to three partner models at slots read from Lua. Awake reads the slot positions and
 * rotations. Start finds the scene's camera paths and starts the entry path, which a coroutine
 * polls frame by frame. Update turns left-click releases on the pet layer into a Lua call carrying
 * the id parsed from the hit object's name. PlayCameraPath flies the camera along one of three
 * paths, and Update polls that path until it stops, then reopens this UI or asks Lua to open the
 * combine panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PanelTeamImprove3D : MonoBehaviour {

	public GameObject Anchor;
	public GameObject AnchorBottomLeft;	
	public GameObject AnchorBottom;
	public GameObject AnchorBottomRight;

	public SpinWithMouse rotation_1;
	public SpinWithMouse rotation_2;
	public SpinWithMouse rotation_3;
	public SpinWithMouse rotation;

	private GameObject _mainCamera;
	private Vector3 ItemPos_1;
	private Vector3 ItemPos_2;
	private Vector3 ItemPos_3;
	
	private Vector3 ItemRos_1;
	private Vector3 ItemRos_2;
	private Vector3 ItemRos_3;

	private GameObject temp;
	private int number;
	private CameraPathBezierAnimator cur_camerapath;
	private CameraPathBezierAnimator camerapath;
	private CameraPathBezierAnimator camerapath_1;
	private CameraPathBezierAnimator camerapath_2;
	private CameraPathBezierAnimator camerapath_3;
	private bool isMove = false;
	private bool isOpenUi = false;
	private bool isRay = false;
	/// <summary>
	/// SendRay sets this to true on a hit and nothing here clears it, so clicks stay blocked until
	/// a caller sets it back to false.
	/// </summary>
	public bool IsRayState{
		set { isRay = value; }
		get { return isRay; }
	}
	/// <summary>
	/// The same layer tags each created pet in CreatePet and masks the raycast in SendRay, so only
	/// pets can be clicked.
	/// </summary>
	private string layername = "SuWuBox";
	private Dictionary<int,GameObject> ItmeObj = new Dictionary<int, GameObject>();

	/// <summary>
	/// Each Lua call returns an object array whose first element is cast to Vector3; a call
	/// returning anything else throws here.
	/// </summary>
	void Awake(){
		object[] itemPoss_1 = LuaManager._instance.CallMethodLua ("GetItemPos_1", "LuaFunctions", new object[]{});
		ItemPos_1 = (Vector3)itemPoss_1 [0];
		
		object[] itemPoss_2 = LuaManager._instance.CallMethodLua ("GetItemPos_2", "LuaFunctions", new object[]{});
		ItemPos_2 = (Vector3)itemPoss_2 [0];
		
		object[] itemPoss_3 = LuaManager._instance.CallMethodLua ("GetItemPos_3", "LuaFunctions", new object[]{});
		ItemPos_3 = (Vector3)itemPoss_3 [0];
		
		
		object[] itemRoss_1 = LuaManager._instance.CallMethodLua ("GetItemRos_1", "LuaFunctions", new object[]{});
		ItemRos_1 = (Vector3)itemRoss_1 [0];
		
		object[] itemRoss_2 = LuaManager._instance.CallMethodLua ("GetItemRos_2", "LuaFunctions", new object[]{});
		ItemRos_2 = (Vector3)itemRoss_2 [0];
		
		object[] itemRoss_3 = LuaManager._instance.CallMethodLua ("GetItemRos_3", "LuaFunctions", new object[]{});
		ItemRos_3 = (Vector3)itemRoss_3 [0];
	}

	// Use this for initialization
	void Start () {
		_mainCamera = ioo.uiManager.mainCamera.gameObject;
		// Found by its exact clone name; if that scene object is absent, temp is null and the Find
		// calls below throw.
		temp = GameObject.Find ("Scene_hui_huang_ge(Clone)");
		camerapath_1 = temp.transform.Find ("CameraPath/CameraPath_001").gameObject.GetComponent<CameraPathBezierAnimator> ();
		camerapath_2 = temp.transform.Find ("CameraPath/CameraPath_002").gameObject.GetComponent<CameraPathBezierAnimator> ();
		camerapath_3 = temp.transform.Find ("CameraPath/CameraPath_003").gameObject.GetComponent<CameraPathBezierAnimator> ();
		
		EnterSceneMoveCamera ();
	}
	
	// Update is called once per frame
	void Update () {
		SendRay ();

		// isMove is set by PlayCameraPath and cleared by PlayCameraStop once the current path
		// stops.
		if (isMove)
		{
			PlayCameraStop();
		}
	}

	//进入主场景摄像机动画
	private void EnterSceneMoveCamera(){
		camerapath = temp.transform.Find ("CameraPath/CameraPath_01").gameObject.GetComponent<CameraPathBezierAnimator> ();
		camerapath.animationTarget = _mainCamera.transform;
		camerapath.Play ();
		StartCoroutine(EnterSceneIsPlayOver ());
	}
	
	/// <summary>
	/// Waits one frame and then starts itself again instead of looping, so it checks isPlaying once
	/// per frame; when the entry path has stopped, the UI opens and the Lua guide runs once.
	/// </summary>
	private IEnumerator EnterSceneIsPlayOver()
	{
		yield return 0;
		if (!isStopCamerMove()) {
			StartCoroutine(EnterSceneIsPlayOver ());
		}
		else
		{
			OpenUi(true);
			LuaManager._instance.CallMethodLua("ParterGuide","panelNewbieGuide",new object[]{});
		}
	}

	public void OpenUi(bool isOpen){
		Anchor.gameObject.SetActive (isOpen);
		AnchorBottom.gameObject.SetActive (isOpen);
		AnchorBottomLeft.gameObject.SetActive (isOpen);
		AnchorBottomRight.gameObject.SetActive (isOpen);
	}

	/// <summary>
	/// Returns the negation of isPlaying: true once the entry path is no longer playing.
	/// </summary>
	private bool isStopCamerMove(){
		bool result = camerapath.isPlaying;
		if (result) {
			return false;
		}else {
			return true;
		}
	}

	//生成宠物
	public void CreatePet(long itemID,int num){
		Vector3 pos = Vector3.zero;
		Vector3 rot = Vector3.zero;

		if (num == 1) {
			pos = ItemPos_1;
			rot = ItemRos_1;
		}else if (num == 2) {
			pos = ItemPos_2;
			rot = ItemRos_2;
		}else if(num == 3){
			pos = ItemPos_3;
			rot = ItemRos_3;
		}

		GameObject PetPrefab = ioo.unitManager.CreatePartnerAtPosition (itemID , pos ,rot ,true , false);
		PetPrefab.transform.parent.gameObject.layer = LayerMask.NameToLayer(layername);

		if (num == 1) {
			rotation_1.target = PetPrefab.transform;
		}else if (num == 2) {
			rotation_2.target = PetPrefab.transform;
		}else if(num == 3){
			rotation_3.target = PetPrefab.transform;
		}
		rotation.target = PetPrefab.transform;
	}

	//射线检测
	private void SendRay(){
		if (isRay || isMove) {
			return;
		}
		if (Input.GetMouseButtonUp(0)) {
			Ray ray=ioo.uiManager.mainCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// The bool result is ignored; a miss leaves hit.collider null, which the next check
			// relies on.
			Physics.Raycast(ray,out hit,1000f,LayerMask.GetMask(new string[]{layername}));
			if(hit.collider!=null){
				isRay = true;
				string str = hit.collider.gameObject.transform.name;
				int sring = str.LastIndexOf("_");
				int protoid = int.Parse(str.Substring(sring + 1));
				LuaManager._instance.CallMethodLua("RayClick","panelTeamImprove",new object[]{protoid});
			}
		}
	}

	/// <summary>
	/// Stops the entry path first so the two paths don't both drive the camera. A num outside 1 to
	/// 3 keeps the previous cur_camerapath, which is null on the first call. isOpenUi stores the
	/// direction so that PlayCameraStop can pick the follow-up.
	/// </summary>
	public void PlayCameraPath(int num , bool isReverse){
		
		camerapath.Stop ();
		number = num;
		isOpenUi = isReverse;
		
		if(num == 1){
			camerapath_1.animationTarget = _mainCamera.transform;
			cur_camerapath = camerapath_1;
		}else if(num == 2){
			camerapath_2.animationTarget = _mainCamera.transform;
			cur_camerapath = camerapath_2;
		}else if (num == 3) {
			camerapath_3.animationTarget = _mainCamera.transform;
			cur_camerapath = camerapath_3;
		}
		
		if (isReverse) {
			cur_camerapath.mode = CameraPathBezierAnimator.modes.reverse;
			OpenPet();
		}
		else
		{
			cur_camerapath.mode = CameraPathBezierAnimator.modes.once;
			OpenUi(false);
		}
		cur_camerapath.Play ();
		isMove = true;
	}

	/// <summary>
	/// Clearing isMove makes the follow-up run only once per path: a reverse flight reopens this UI
	/// and a forward flight calls Lua to open the combine panel.
	/// </summary>
	private void PlayCameraStop(){
		bool result = cur_camerapath.isPlaying;
		if (result) {
			
		}else {
			isMove = false;
			if(isOpenUi){
				OpenUi(true);
			}
			else
			{
				LuaManager._instance.CallMethodLua("OpenUI","panelPartnerCombine",new object[]{});
			}
		}
	}

	/// <summary>
	/// Hides the single-pet rotation control and activates every pet in the unit manager's
	/// CreatePet map.
	/// </summary>
	private void OpenPet(){
		rotation.gameObject.transform.parent.gameObject.SetActive (false);
		foreach (GameObject go in ioo.unitManager.CreatePet.Values) {
			go.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Hides each pet whose item proto id differs from protoid. It points the shared rotation at
	/// the PartnerController child of a matching pet, and if several pets match, the last one
	/// visited wins.
	/// </summary>
	public void ClosePet(int protoid){
		foreach (long item in ioo.unitManager.CreatePet.Keys)
		{
			int protoId = Singleton<ItemManager>.instance.GetItemDataFromItemID(item).protoid;
			if(protoId != protoid){
				ioo.unitManager.CreatePet[item].gameObject.SetActive(false);
			}else{
				rotation.target = ioo.unitManager.CreatePet[item].gameObject.GetComponentInChildren<PartnerController>().gameObject.transform;
			}
		}
		rotation.gameObject.transform.parent.gameObject.SetActive (true);
	}

	//展示选中宠物的特效
	public void EffectSelectPet(int protoid,GameObject effect){
		foreach (long item in ioo.unitManager.CreatePet.Keys)
		{
			int tempProtoId = Singleton<ItemManager>.instance.GetItemDataFromItemID(item).protoid;
			if(protoid == tempProtoId){
				effect.gameObject.transform.parent = ioo.unitManager.CreatePet[item].gameObject.transform;
				effect.transform.localPosition = Vector3.zero;
				return;
			}
		}
	}
}
