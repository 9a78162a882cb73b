/*
 * Drives a level-select view placed over a 3D chapter scene. When changeLeveCamera has a chapter
 * id, Start finds the chapter's scene clone, creates one UI marker per level, lets Lua fill each
 * marker, and places it over its level object. A press is raycast against the LevelScene layer,
 * and the object that is hit grows while it is held. SendRay parses that object's name as a level
 * id and either opens the level info or, for a locked level, shows a message box. Each frame also
 * cycles a speech line set by SetLanguage and calls the Lua MoveUi routine.
 */
using System.Collections.Generic;
using UnityEngine;
public class SelectCustomsPass3D:MonoBehaviour
{
	private List<int> FontListId=new List<int>();
	/// <summary>
	/// Seconds each speech line stays on GirlLabel before GirlShowLanguange moves to the next one.
	/// </summary>
	private float allTime=5.0f;
	public UILabel GirlLabel;
	public GameObject characterPre;
	GameObject parentGame;
	public GameObject parentObj;
	int count;
	float showTime;
	Vector3 oldPosition;
	Vector3 newPosition;

	//摄像机移动成功或者失败的标记
	bool isRay=false;

	ChangeLeveCamera Icamera;

	LeveObject leveObject;

	BaseLua _targetLua;
	bool isOpenGirl;

	//是否开启射线检测
	public void OpenRay(bool isOpen)
	{
		isRay=isOpen;
	}
	void Open()
	{
		isRay=false;
	}


	public bool SetOpenGirl
	{
		get{return isOpenGirl;}
		set{isOpenGirl=value;}
	}

	void Awake()
	{
		_targetLua=this.gameObject.GetComponent<BaseLua>();

		IsNormlLevel();
	}
	// Use this for initialization
	void Start () {
		// When the camera reports a newly opened object, the unlock effect plays and isRay is held
		// true until Open clears it 1.5 seconds later.
		bool isOpen=ioo.cameraController.changeLeveCamera.isNewOpenObj;
		if(isOpen)
		{
			OpenRay(true);
			CameraController.instance.changeLeveCamera.CreateJieSuoEffect();
			Invoke("Open",1.5f);
		}
		if(CameraController.instance.changeLeveCamera.chaID!=0)
		{
			string sceneName= ioo.protoManager.ProtochaapterMgrTable.get(CameraController.instance.changeLeveCamera.chaID).scencename;
			// The chapter's scene prefab must already exist under its default "(Clone)" name, or
			// GameObject.Find returns null and reading .gameObject throws.
			parentGame=GameObject.Find(sceneName+"(Clone)").gameObject;
			leveObject=parentGame.GetComponent<LeveObject>();
			// leveObject must be assigned first, because CreatUICharpter ends in ChangePosition,
			// which walks leveObject.LevelObj.
			CreatUICharpter();
		}
	}
	List<GameObject> objList=new List<GameObject>();
	public  bool IsNormlLevel()
	{
	
		if(CameraController.instance.changeLeveCamera.chaID!=0)
		{
			return true;
		}
		return false;
	}

	public void SetCameraPos(int levelId)
	{
		leveObject.MoveToCenter(levelId);
	}

	void OnDestroy()
	{
		// The message box is destroyed along with this view, so it does not stay open after the
		// view is gone.
		pressObj=null;
		if(ioo.uiManager.getUIPanelState("panelMessageBox"))
		{
			ioo.uiManager.DestroyUIPanel("panelMessageBox");
		}
	}
	void OnDragEvent(GameObject obj,Vector2 delat)
	{
		// A drag cancels the press: Update then restores the original scale and SendRay ignores
		// the release.
		isPress=false;
	}
	GameObject pressObj;
	Vector3 oldScale=Vector3.one;
	bool isPress=false;
	void OnPressEvent(GameObject obj,bool state)
	{
		if(state)
		{
			// Touches over NGUI widgets are ignored so that tapping UI does not also pick a level
			// behind it.
			if(UICamera.isOverUI)
			{
				return;
			}

			Ray ray1=ioo.uiManager.mainCamera.ScreenPointToRay(new Vector3(UICamera.lastTouchPosition.x,UICamera.lastTouchPosition.y,0));
			RaycastHit hit1;
			// Only colliders on the LevelScene layer within 100 units count; on a miss hit1 stays
			// default and its collider is null.
			Physics.Raycast(ray1,out hit1,100,LayerMask.GetMask(new string[]{"LevelScene"}));
			if(hit1.collider!=null)
			{				
				isRay=true;
				string ObjName=hit1.collider.gameObject.transform.name;
				isPress=true;
				pressObj=hit1.collider.gameObject;
				// The scale is saved so Update can restore it exactly when the press ends.
				oldScale=pressObj.transform.localScale;
			}
		}
	}

	void Update()
	{
		if(pressObj!=null && isPress)
		{
			// Recomputed from oldScale every frame, so the held object stays 0.2 larger on each
			// axis instead of growing frame after frame.
			pressObj.transform.localScale=new Vector3(oldScale.x+0.2f,oldScale.y+0.2f,oldScale.z+0.2f);
		}
		if(pressObj!=null && !isPress)
		{
			pressObj.transform.localScale=oldScale;
		}
		if(isOpenGirl)
		{
			GirlShowLanguange();
		}

		if(CameraController.instance.changeLeveCamera.chaID!=0)
		{
			LuaManager._instance.CallMethodLua("MoveUi","PanelSelectCustomsPass");
		}
	}

	void SendRay(GameObject obj)
	{
		if(pressObj!=null && isPress)
		{
			isPress=false;
			// The level object's name must be a plain integer level id, otherwise int.Parse
			// throws.
			int index=int.Parse((pressObj.name.ToString()));
			CameraController.instance.changeLeveCamera.currentLevelID=index;
			GotoLevel(index);
			ioo.audioManager.PlayShort("SystemSound_ClickButton",false,false);
		}
	}

	void ShowLevelInfo(int levelid)
	{
		if(pressObj!=null)
		{
			pressObj.transform.localScale=oldScale;
		}
		ioo.cameraController.changeLeveCamera.LeveObj.IsCanRotate=false;
		ioo.cameraController.changeLeveCamera.PitchOnMove(levelid);
		LuaManager._instance.CallMethodLua("InitInstance","PanelSelectCustomsPass",levelid);
	}
	void GotoLevel(int levelid)
	{
		if(Icamera==null)
		{
			Icamera=CameraController.instance.changeLeveCamera;
		}
		NewLevelInfo data=Icamera.GetEnterLevel(levelid);
		// For a locked level, Lua gets the notice status first; both branches then show the same
		// panel, and the already-open case also reruns its Lua init.
		if(data.canEnterOrdinaryLevel)
		{
			ShowLevelInfo(levelid);
		}
		else
		{
			isRay=false;
			ioo.LuaNanager.CallMethodLua("SetData","panelMessageBox",(int)GlobalParam.noticeStatus.JIANSHODNEIGLI);
			if(ioo.uiManager.getUIPanelState("panelMessageBox"))
			{
				ioo.uiManager.showUIPanel("panelMessageBox",(int)GlobalParam.UIPanelLayer.BUFF,(int)GlobalParam.UIPanelID.panelMessageBox);
				ioo.LuaNanager.CallMethodLua("init","panelMessageBox");
			}
			else 
			{
				ioo.uiManager.showUIPanel("panelMessageBox",(int)GlobalParam.UIPanelLayer.BUFF,(int)GlobalParam.UIPanelID.panelMessageBox);
			}
		}
	}
	//统一控制多言语列表
	public void SetLanguage(int id)
	{
		// Restarts the cycle at the first entry with a fresh timer; Update keeps cycling while
		// isOpenGirl stays true.
		FontListId= ioo.protoManager.Porto_Fontlist.get(id).listid;
		count=0;
		isOpenGirl=true;
		showTime=0;
		GirlLabel.text=ioo.protoManager.ProtoLanguageMgrTable.get(FontListId[count]).character;
	}
	//创建游戏关卡UI
	void CreatUICharpter()
	{

		if(Icamera==null)
		{
			Icamera=CameraController.instance.changeLeveCamera;
		}
		// One marker per level: it is named "cha" plus the ordinary level id but stored in
		// BgItemlist under the bare id, and a repeated id makes Dictionary.Add throw.
		for(int i=0;i<Icamera.AllLevel.Count;i++)
		{
			Protoinstanceeffect okData=ioo.protoManager.ProtoInstanceEffectMgrTable.get(Icamera.AllLevel[i].ordinary.id);
			if(characterPre!=null)
			{
				GameObject chapterMapObj=(GameObject)Instantiate(characterPre);
				chapterMapObj.transform.parent=parentObj.transform;
				chapterMapObj.transform.localScale=Vector3.one;
				chapterMapObj.name="cha"+okData.id.ToString();
				_targetLua.AddClickObj(chapterMapObj);
				ioo.LuaNanager.CallMethodLua("SetChapterInfo","PanelSelectCustomsPass",chapterMapObj,i);
				BgItemlist.Add(okData.id.ToString(),chapterMapObj);
			}
		}
		ChangePosition();
	}
	Dictionary<string,GameObject> BgItemlist=new Dictionary<string, GameObject>();
	/// <summary>
	/// 显示界面
	/// </summary>
	public void ChangePosition()
	{
		for(int i=0;i<leveObject.LevelObj.Count;i++)
		{
			// Each scene level object's name must equal a BgItemlist key, the bare id, or the
			// indexer throws KeyNotFoundException.
			Vector3 newPos=MapWordToUIPosition(leveObject.LevelObj[i].gameObject.transform.position);
			BgItemlist[(leveObject.LevelObj[i].name)].gameObject.transform.position=new Vector3(newPos.x,newPos.y,newPos.z);
		}
	}
	/// <summary>
	/// 开启游戏语言类
	/// </summary>
	void GirlShowLanguange()
	{
		showTime+=Time.deltaTime;
		if(showTime>=allTime)
		{
			// Advances one line every allTime (5 s). After the last entry it wraps back to the
			// first.
			count++;
			if(count>=FontListId.Count)
			{
				count=0;
			}
			GirlLabel.text=ioo.protoManager.ProtoLanguageMgrTable.get(FontListId[count]).character;
			showTime=0;
		}
	}

	/// <summary>
	/// 将世界坐标转换成UI界面的坐标
	/// </summary>
	/// <returns>The word to UIP osition.</returns>
	/// <param name="point">Point.</param>
	private Vector3 MapWordToUIPosition(Vector3 point)
	{
		// Projects the point through the main camera to screen pixels and then back into the NGUI
		// camera's world space; z is set to 0 so the marker sits on the UI plane.
		Vector3 result = Camera.main.WorldToScreenPoint(point);
		Vector3 result1=UICamera.currentCamera.ScreenToWorldPoint(result);
		result1.z=0;
		return result1;
	}
}
