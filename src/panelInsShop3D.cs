/*
 * Builds the scrolling lists of a shop panel from the ProtoInsShopInfo table and records per-id
 * state through DataManager. Awake caches the ViewPresenter on the same object and splits the
 * table rows into normalDic and specialDic. Start then fills either the screen grid or the normal
 * grid with the normal rows, depending on ioo.uiManager.scaleScreen, and always fills the special
 * grid. Each row becomes one prefab instance that is registered for clicks and handed to the Lua
 * ShowItem function with its id.
 */
using UnityEngine;
using System.Collections.Generic;

public class panelInsShop3D : MonoBehaviour 
{
	public GameObject				itemPrefab;
	public UIScrollView				normalScrollview;
	public UIScrollView				specialScrollView;
	public UIScrollView				screenScrollView;
	public UIGrid					normalGrid;
	public UIGrid					specialGrid;
	public UIGrid					screenGrid;
	
	private ViewPresenter			_targetLua;
	private List<ProtoInsShopInfo>	normalDic = new List<ProtoInsShopInfo>();
	private List<ProtoInsShopInfo>	specialDic = new List<ProtoInsShopInfo>();

	public List<ProtoInsShopInfo> normalList
	{
		get{ return normalDic; }
	}

	public List<ProtoInsShopInfo> specialList
	{
		get{ return specialDic; }
	}
	void Awake()
	{
		_targetLua = gameObject.GetComponent<ViewPresenter>();
		SetInfo();
	}

	/// <summary>
	/// Rows with itemType 0 go to the normal list and rows with itemType 1 to the special list;
	/// rows with any other itemType are dropped. Order follows the table's enumeration order, and
	/// clearing first keeps a repeat call from duplicating rows.
	/// </summary>
	void SetInfo()
	{
		normalDic.Clear();
		specialDic.Clear();
		//数据整理
		foreach(KeyValuePair<int, ProtoInsShopInfo> pair in ioo.protoManager.ProtoInsShopInfoMgrTabel.get())
		{
			if(pair.Value.itemType == 0)
			{
				normalDic.Add(pair.Value);
			}
			if(pair.Value.itemType == 1)
			{
				specialDic.Add(pair.Value);
			}

		}
	}

	void Start()
	{
		// Only the scroll view being filled is activated, so exactly one of screenScrollView and
		// normalScrollview shows the normal rows; a scaleScreen of exactly 1 takes the normal
		// branch.
		if(ioo.uiManager.scaleScreen > 1f){
			screenScrollView.gameObject.SetActive(true);
			normalScrollview.gameObject.SetActive(false);
			SetScreenInfo();
		}else{
			screenScrollView.gameObject.SetActive(false);
			normalScrollview.gameObject.SetActive(true);
			SetNormalInfo();
		}
		SetSpecialInfo();
	}
	void Update()
	{

	}

	void SetScreenInfo()
	{
		for(int i = 0; i<normalList.Count;i++)
		{				  
			GameObject _instance = (GameObject)GameObject.Instantiate(itemPrefab);
			// Assigning parent keeps the world transform, so the local scale, position and
			// rotation are reset afterwards to sit the item at the grid origin before Reposition
			// lays it out.
			_instance.transform.parent = screenGrid.transform;
			_instance.transform.localScale = Vector3.one;
			_instance.transform.localPosition = Vector3.zero;
			_instance.transform.localRotation = Quaternion.Euler(Vector3.zero);
			_targetLua.AddClickObj(_instance);
			LuaManager._instance.CallMethodLua("ShowItem","panelInsShop",new object[] {_instance,normalList[i].id});
		}
		screenGrid.Reposition();
	}

	void SetNormalInfo()
	{
		for(int i = 0; i<normalList.Count;i++)
		{				  
			GameObject _instance = (GameObject)GameObject.Instantiate(itemPrefab);
			_instance.transform.parent = normalGrid.transform;
			_instance.transform.localScale = Vector3.one;
			_instance.transform.localPosition = Vector3.zero;
			_instance.transform.localRotation = Quaternion.Euler(Vector3.zero);
			_targetLua.AddClickObj(_instance);
			LuaManager._instance.CallMethodLua("ShowItem","panelInsShop",new object[] {_instance,normalList[i].id});
		}
		normalGrid.Reposition();
	}

	void SetSpecialInfo()
	{
		for(int i = 0; i<specialList.Count;i++)
		{				  
			GameObject _instance = (GameObject)GameObject.Instantiate(itemPrefab);
			_instance.transform.parent = specialGrid.transform;
			_instance.transform.localScale = Vector3.one;
			_instance.transform.localPosition = Vector3.zero;
			_instance.transform.localRotation = Quaternion.Euler(Vector3.zero);
			_targetLua.AddClickObj(_instance);
			LuaManager._instance.CallMethodLua("ShowItem","panelInsShop",new object[] {_instance,specialList[i].id});
		}
		specialGrid.Reposition();
	}

	public void SaveIdToServer(int id)
	{
		Singleton<DataManager>.instance.SetSafeHouseDoorState(id,1);
		Singleton<DataManager>.instance.ClentToServer();
	}

	public bool CheckIsSaveToLocal(int id)
	{
		if(Singleton<DataManager>.instance.GetSafeHouseDoorState(id)==1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

}
