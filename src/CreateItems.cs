/*
 * Fills a bag grid with items over several frames: Init stores the grid, Lua target, drag camera
 * and view camera, and StartCreate then runs a coroutine that instantiates one item about every
 * 0.01 seconds, lets the panelBag Lua code fill it by index, and repositions the grid as it goes.
 */
using UnityEngine;
using System.Collections;

public class CreateItems : MonoBehaviour 
{
	public GameObject ItemInstance;
	GameObject _mUIGrid;
	BaseLua _targetLua;
	UIDraggableCamera _mDragCamera;
	GameObject _mViewCamera;
	/// <summary>
	/// When true, each item's UIDragCamera is tied to _mDragCamera.
	/// </summary>
	bool _bSetDrag = false;

	void Start () {}
	
	void Update () {}
	
	
	/// <summary>
	/// Must be called before StartCreate; the coroutine uses every field set here.
	/// </summary>
	public void Init(GameObject mGrid, BaseLua targetLua, UIDraggableCamera mDragCamera, GameObject mViewCamera, bool bSetDrag)
	{
		_mUIGrid = mGrid;
		_targetLua = targetLua;
		_mDragCamera = mDragCamera;
		_mViewCamera = mViewCamera;
		
		_bSetDrag = bSetDrag;
	}
	
	public void StartCreate(int itemNumber)
	{
		// Items already created by a stopped run stay under the grid; this does not remove them.
		StopCoroutine("startCreateItems");       // 如果持续点击就会出错那么就停止在进行
		StartCoroutine("startCreateItems", itemNumber);  // 然后开始
	}
	
	IEnumerator startCreateItems(object num)       
	{
		int itemNum = (int)num;      // 将传进来的数值强制转为int
		_mUIGrid.SetActive(true);    //将UIGrid设置为true显示出来
		
		for(int i = 0;i < itemNum; i ++)  // 然后开始一个一个的创建装备
		{
			GameObject itemObj = (GameObject)Instantiate(ItemInstance);  //创建一个装备将其实例化
			itemObj.transform.parent = _mUIGrid.transform;               //让itemObj的父级为UIGrid
			itemObj.transform.localScale = Vector3.one;         //设置itemObj的缩放
			itemObj.transform.localPosition = new Vector3(-250,0,0);  // 设置位置，-250
			itemObj.name = "Item_" + i.ToString();               // 每一个装备都是独立的所以设置name防止重名
			
			LuaManager._instance.CallMethodLua("SetItemInfo","panelBag",new object[]{i,itemObj}); 
			
			UISprite bg = itemObj.transform.Find("BGNormal/BGIcon").gameObject.GetComponent<UISprite>();
			// Backgrounds cycle through four sprites by i % 4, so items 0, 4 and 8 share one.
			if( i % 4 == 0)                       // 为每一个装备指定背景，i表示是第几个
			{
				bg.spriteName = "BB_Icon_0001_xx";
			}
			else if( i%4 == 1)
			{
				bg.spriteName = "BB_Icon_0002_mh";
			}
			else if(i%4 == 2)
			{
				bg.spriteName = "BB_Icon_0003_ht";
			}
			else if(i%4 == 3)
			{
				bg.spriteName = "BB_Icon_0004_fk";
			}
			
			itemObj.SetActive(true);  // 设置创建的物品显示出来
			
			_targetLua.AddClickObj(itemObj); // 将itemObj添加到一个物体上，以供点击的时候进行触发
			if(this._bSetDrag == true)	// 设置装备的拖拽，这个要看是否需要拖拽
			{
				itemObj.GetComponent<UIDragCamera>().draggableCamera = _mDragCamera;  // 设置装备是否可拖拽
			}
			if( i%16 == 0)		// 这个意思是每隔16个装备调整一次，即达到效果，（这样效果好看）如果每一个装备都调整这样装备填满一行后才看到有显示
			{
				_mUIGrid.GetComponent<UIGrid>().Reposition();		// Reposition 意思为：重新定位，也就是刷新一次，调整一次，相对填满整个行后刷新
			}
			
			_mViewCamera.transform.localPosition = new Vector3(3000, 2750, 0); // 将摄像机的局部位置设置好
			yield return new WaitForSeconds(0.01f);   // 显示整个装备的时候要等待多少秒
		}		
		
		// This final pass also places the items added since the last multiple of 16.
		_mUIGrid.GetComponent<UIGrid>().Reposition();     // 刷新一次UIGrid，将所有空间的位置进行重新分布。
		yield return new WaitForSeconds(0.3f);			// 等待0.3秒显示
		_mViewCamera.transform.localPosition = new Vector3(3000, 2750, 0);   // 调整摄像机位置设置摄像机位置
	}
}
