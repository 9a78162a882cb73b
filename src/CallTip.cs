/*
 * Opens an item tip panel when this object is clicked. It plays a click sound and, if
 * isSetRenderQueue is on, sends the render-queue settings to the Lua class. It then passes the
 * item to the Lua function and shows the panel.
 */
using UnityEngine;

[AddComponentMenu("UI/CallTip")]
public class CallTip : MonoBehaviour {

	public bool isSetRenderQueue;

	//3000是通过次数模式
	public int renderQueueValue = 3000;

	public int depth;
	//加个模式 中间界面
	public int layer = 6;

	public AssetType assetType = AssetType.CommonUI;

	public bool bShowTip = true;
	public CallTip()
	{
		
	}

	public int ItemID
	{
		get{ return itemProtoID; }
		set{ itemProtoID = value; }
	}
	public int ItemLevel
	{
		get{ return itemLevel; }
		set{ itemLevel = value; }
	}
	public string luaClass = "panelTips";
	public string luaFunction = "SetItemData";
	string luaSetRender = "SetRender";
	public long ItemRealID = 0;

	int itemProtoID;
	int itemLevel = 0;
	
	void Start (){
		UIEventListener.Get(this.gameObject).onClick += OnClickB;
		
	}



	void OnClickB(GameObject go)
	{
		// With bShowTip off the click does nothing, not even the sound.
		if (!bShowTip)
			return;
        
        ioo.audioManager.PlayShort(SysSound.SystemSound_ClickButton.ToString(), false, false);

		if (isSetRenderQueue)
		{
			//这个渲染值一定要先执行
			LuaManager._instance.CallMethodLua(luaSetRender, luaClass, 
				new object[]{isSetRenderQueue, renderQueueValue, depth});
		}

		// A non-zero ItemRealID takes priority. The proto ID is used only when ItemRealID is 0,
		// and with both at 0 no panel opens.
		if (ItemRealID != 0)
		{
			LuaManager._instance.CallMethodLua(luaFunction, luaClass, 
				new object[]{ItemRealID});	
		
			ioo.uiManager.showUIPanel(luaClass, layer, (int)assetType);
		
		}
		else if (itemProtoID != 0)
		{
			// Level 0 drops the level argument, so the Lua function gets two arguments (0 and the
			// proto ID) instead of three.
			if (itemLevel == 0)
			{
				LuaManager._instance.CallMethodLua(luaFunction, luaClass, 
					new object[]{0, itemProtoID});	
			}
			else 
			{
				LuaManager._instance.CallMethodLua(luaFunction, luaClass, 
					new object[]{0, itemProtoID, itemLevel});	
			}
			
			ioo.uiManager.showUIPanel(luaClass, layer, (int)assetType);
			
		}
	}

}
