using System;
using UnityEngine;

public class panelSelectCustomsPass : MonoBehaviour {

	
	// 开始坐标位置
	private Vector3 oldPosition;
	// 结束坐标位置
	private Vector3 newPosition;
	
	private bool isRay;
	
	private ChangeLeveCamera Icamera;
	
	void Start () 
	{
		
	}
	void Update()
	{  
		if(Input.GetMouseButtonDown(0))
		{ 
			oldPosition = Input.mousePosition; 
		}  
		if(Input.GetMouseButtonUp(0))
		{ 
			newPosition = Input.mousePosition; 
			// The pointer counts as a tap only if it moved under 1 pixel horizontally between
			// press and release; vertical movement is not checked.
			if(Mathf.Abs(oldPosition.x - newPosition.x) < 1f)
			{ 
				// After a level is entered, later taps are ignored for the rest of this component's
				// life.
				if(isRay)
					return;
				
				Ray r = ioo.uiManager.mainCamera.ScreenPointToRay(newPosition); 
				RaycastHit hit;
			    Physics.Raycast(r,out hit,100f,LayerMask.GetMask("LevelScene")); 
				if(hit.collider != null)
				{  
					isRay = true;
				    string name = hit.collider.gameObject.transform.name;
				    int index = name.LastIndexOf("_");
				    // The level id is the text after the collider's last underscore; int.Parse
				    // throws if that text is not numeric.
				    int levelid = int.Parse(name.Substring(index+1));
				    GotoLevel(levelid);
				} 
			} 
		} 
	}
	
	/// <summary>
	/// 跳转关卡
	/// </summary>
	/// <param name="levelid"></param>
	void GotoLevel(int levelid)
	{  
		if(Icamera == null)
			Icamera = CameraController.instance.changeLeveCamera;
		NewLevelInfo info = Icamera.GetEnterLevel(levelid);
		// The join request and loading panel are sent only for ordinary levels that can be
		// entered; otherwise the tap does nothing and isRay is cleared.
		if(info.canEnterOrdinaryLevel)
		{
			msg_class.join_instance_level_c2s.Data req = new msg_class.join_instance_level_c2s.Data();
            req.levelid = (uint)levelid;
            req.activityid = 0;
            ioo.networkManager.Send(req.msgid, req);
			ioo.uiManager.showUIPanel("panelChangeScene_1", 3, 11);
		}
		else
		{
			isRay = false;
		}
	}  
}
