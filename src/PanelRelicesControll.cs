/*
 * Drives the relic panel, built from three scrolling lists kept in typeForRelices. Slot 0 lists
 * the ids in panelFight.relicesList, slot 1 runs over every entry of BagManager.relicBgDic, and
 * slot 2 lists BagManager.relicsOnDesk. UIWrapContent calls itemInitialize whenever it recycles a
 * row, and setItem then fills the row according to which list holds it. RefreshPanel,
 * PutRelicOnDesk and LookAtReliceInfo all work on curChooseItemID. PutRelicOnDesk moves that relic
 * out of the carried lists into BagManager's desk data, and RefreshReliceList then rebinds the
 * affected rows and clears the selection before redrawing. closeType tells OnClickClose whether to
 * bring back the open-bag button.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelRelicesControll : MonoBehaviour
{
    private static PanelRelicesControll _instance;
    public static PanelRelicesControll instance { get { return _instance; } }
	public Vector3 moveVec;
	public TweenPosition anchorLeft;
	public TweenPosition anchorRight;
	public TweenPosition anchorRightOnDesk;
	//左右滚动列表的控件
	public GameObject scrollLeft;
	public GameObject scrollRight;
	public GameObject scrollRightOnDesk;
	
	public List<GameObject> typeForRelices = new List<GameObject>();
	
	public GameObject reliceItem;    //文件袋里面的遗物预制体
	public GameObject reliceItemOnDesk;
    public GameObject reliceItemIsOnDesk;
    public GameObject curChooseItem;  //当前选中的物品
    public int curChooseItemID;  //当前选中的物品的id
    public GameObject itemPlace;   //物品3d显示的位置
    public UILabel itemName;     //物品名称
    public GameObject emptyLabel;    //没有选中物品时提示用的
    public GameObject putOnDeskBtn;   //物品放到遗物桌上按钮
    public GameObject LookAtBtn;      //查看物品按钮
    public UILabel itemDesLabel;     //物品说明
    public UILabel allLabel;  //文件袋上面的标签
    public UILabel hadReliceLabel;
    public bool isLeft;
    public UILabel reliceCount;
	
	/// <summary>
	/// Set to 2 by LookAtReliceInfo and back to 1 by PutRelicOnDesk and OnClickClose. Only value 1
	/// makes OnClickClose restore and rewire the open-bag button.
	/// </summary>
	private int closeType = 1;   //进入界面方式 ----  1 主界面    2  物品查看界面
    /// <summary>
    /// TurnOnDeskType flips this between 1 and 2, and RefreshPanel uses it to choose which
    /// right-hand scroll list to reset. Its starting value of 2 matches the label texts Awake
    /// assigns.
    /// </summary>
    private int onDeskType = 2;  //右侧遗物是否摆放在桌上显示    1  不是   2 是 

	void Awake()
	{
		// The static instance is set first, so any code reached from the rest of Awake can already
		// find this panel through instance.
		_instance = this;
		
		SetLang();
		
		InitBag();
		
		Singleton<panelFight>.instance.surveyBtn.SetActive(false);
		
		panelJoystick.instance.isShowSprite(false);
		
		panelJoystick.instance.openBagBtn.SetActive(false);
        allLabel.text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40722).character;
        hadReliceLabel.text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40891).character;
		
		// A screen scale below 1 shrinks the 3D item display by the same factor on all axes, so
		// 0.8 gives a scale of 0.8. Scales of 1 or more keep unit size, so the model is never
		// enlarged.
		if(ioo.uiManager.scaleScreen < 1)
        {
            itemPlace.transform.localScale = new Vector3(ioo.uiManager.scaleScreen, ioo.uiManager.scaleScreen, ioo.uiManager.scaleScreen);
        }
        else
        {
            itemPlace.transform.localScale = new Vector3(1,1,1);
        }
        // The text shows placed relics over all relic slots, so 3 ids in relicsOnDesk and 10
        // entries in relicBgDic read "3/10". PutRelicOnDesk rewrites it the same way.
        reliceCount.text = Singleton<BagManager>.instance.relicsOnDesk.Count + "/" + Singleton<BagManager>.instance.relicBgDic.Count;
	}
	
	void SetLang()
	{
		// Localization is skipped entirely when the panelFight singleton is not available.
		if (Singleton<panelFight>.instance == null)
			return;

		Singleton<panelFight>.instance.SetLanguage(this.gameObject, "ItemName", 40462);
		Singleton<panelFight>.instance.SetLanguage(this.gameObject, "EmptyLabel", 40650);
		Singleton<panelFight>.instance.SetLanguage(this.gameObject, "EquipOrThrowBtn/LookAtBtn/Label", 40711);
		Singleton<panelFight>.instance.SetLanguage(this.gameObject, "EquipOrThrowBtn/PutOnDeskBtn/Label", 40712);
		
		Singleton<panelFight>.instance.SetLanguage(this.gameObject, "Left/Anchorleft/Label", 40717);
		Singleton<panelFight>.instance.SetLanguage(this.gameObject, "Right/AnchorRight/Label", 40722);
		Singleton<panelFight>.instance.SetLanguage(this.gameObject, "Right/AllReliceLabel", 40722);
		Singleton<panelFight>.instance.SetLanguage(this.gameObject, "Right/AllReliceLabel/HadRelice", 40891);

	}

	void Update()
	{
		// The blur and the hidden joystick sprite are applied again every frame while the panel
		// exists. OnClickClose sets the blur radius back to 0.
		Camera.main.GetComponent<CameraEffect>().blurRadius = 5;
		panelJoystick.instance.isShowSprite(false);
	}
	
	/// <summary>
	///根据遗物id获取该遗物的位置id 
	/// </summary>
	int GetCurrentItemId(int id)
	{
		// Returns the relicIconDic value stored under key id, or 0 when no key matches. Dictionary
		// keys are unique, so at most one entry can match.
		int itemId = 0;
		foreach(KeyValuePair<int, int> key in ioo.bagManager.relicIconDic)
		{
			if(key.Key == id)
			{
				itemId = key.Value;	
			}	
		}
		return itemId;
	}

	/// <summary>
	///初始化所有物品 
	/// </summary>
	public void InitBag()
	{
		// Builds seven rows in each of the three lists, using one prefab per list. Each row is
		// filled once through setItem with index and realIndex both equal to i.
		for(int j = 0; j < 3; j++)
		{
			for(int i = 0; i < 7; i++)
			{
		 		GameObject obj;
				if(j == 0)
				{
					obj = Instantiate(reliceItem) as GameObject;	
				}
				else if(j == 1)
				{
					obj = Instantiate(reliceItemOnDesk) as GameObject;	
				}
				else
				{
					obj = Instantiate(reliceItemIsOnDesk) as GameObject;	
				}
				// The parent must be set before setItem runs, because setItem decides how to fill
				// the row by comparing obj's parent with each list transform.
				obj.transform.parent = typeForRelices[j].transform;
				obj.transform.localScale = new Vector3(1,1,1);
				obj.SetActive(true);
				
				setItem(i, obj, i);
			}
			
			typeForRelices[j].GetComponent<UIWrapContent>().enabled = true;
			// The handler is attached only after the first seven rows are filled. From then on,
			// UIWrapContent drives every refill through itemInitialize.
			typeForRelices[j].GetComponent<UIWrapContent>().onInitializeItem += itemInitialize;	
		}
		
	}
	
	void itemInitialize(GameObject obj, int wrapIndex, int realIndex)
	{
		// The list-0 and list-2 branches of setItem read the negated value, while the list-1
		// branch reads realIndex unchanged. For example, realIndex -3 passes 3 as index and -3 as
		// realIndex.
		int index = -realIndex;
		setItem(index, obj, realIndex);
	}
	
	
	void setItem(int index, GameObject obj, int realIndex)
	{
		
		
		
		
		// The row's parent transform decides which data source fills it.
		if(obj.transform.parent == typeForRelices[0].transform)
		{
			int curIndex = index;
			// BagManager.GetIndex turns the row index into a position in relicesList, and
			// GetCountName supplies the number used in the row's name.
			curIndex = Singleton<BagManager>.instance.GetIndex(curIndex, Singleton<panelFight>.instance.relicesList);
			int countName = Singleton<BagManager>.instance.GetCountName(index);
			
			obj.name = "item_relice_" + countName;
			// Positions at or past the end of relicesList empty the row instead of showing an
			// item.
			if(curIndex >= Singleton<panelFight>.instance.relicesList.Count)
			{
				obj.GetComponent<PanelItemInfo>().RemoveItemInfo();	
			}
			else
			{
			    int curItemID = Singleton<panelFight>.instance.relicesList[curIndex];
			    int itemType = int.Parse(curItemID.ToString().Substring(0, 4));
				obj.GetComponent<PanelItemInfo>().SetItemInfo(curItemID, 1);
			}
		}	
		else if(obj.transform.parent == typeForRelices[1].transform)
		{
			// Maps realIndex to a 1-based key between 1 and the relicBgDic count, wrapping in both
			// directions. With a count of 10, realIndex 0 gives 1, -2 gives 3, and -12 gives 13,
			// wrapped to 3.
			int curIndex = realIndex;
			int itemID;
            if (curIndex <= 0)
            {
                curIndex = Mathf.Abs(curIndex);
                curIndex++;

                while (curIndex > Singleton<BagManager>.instance.relicBgDic.Count)
                {
                    curIndex -= Singleton<BagManager>.instance.relicBgDic.Count;
                }
            }
            else
            {
                // Positive indexes count down from the last key. With a count of 10, realIndex 1
                // gives 10 - 0 = 10, 2 gives 9, and 12 gives 10 - 11 = -1, which wraps up to 9.
                curIndex--;
                curIndex = Singleton<BagManager>.instance.relicBgDic.Count - curIndex;

                while (curIndex <= 0)
                {
                    curIndex += Singleton<BagManager>.instance.relicBgDic.Count;
                }
            }
            obj.name = "item_reliceOnDesk_" + curIndex;
            // The key is looked up in relicIconDic, 6000 is subtracted from the result, and that
            // number is the key into relicsDic. The value found there goes to the row along with
            // the key.
            itemID = GetCurrentItemId(curIndex) - 6000;
            int value = Singleton<BagManager>.instance.relicsDic[itemID];
            obj.GetComponent<ReliceItemInfo>().SetItemInfo(curIndex, value);
        }
        else if(obj.transform.parent == typeForRelices[2].transform)
        {
            // Same scheme as list 0, except that positions are taken against relicsOnDesk.
            int curIndex = index;
            Debug.LogWarning("遗物桌index===="+index);
            curIndex = Singleton<BagManager>.instance.GetIndex(curIndex, Singleton<BagManager>.instance.relicsOnDesk);
            Debug.LogWarning("aaaa====" + curIndex);
            int countName = Singleton<BagManager>.instance.GetCountName(index);
            Debug.LogWarning("名字下标i===="+countName);
            obj.name = "item_reliceOnDesk_" + countName;
        
            // Positions past the end of relicsOnDesk empty the row.
            if(curIndex >= Singleton<BagManager>.instance.relicsOnDesk.Count)
            {
                obj.GetComponent<ReliceItemInfo>().RemoveItemInfo();	
            }
            else
            {
                int curItemID = Singleton<BagManager>.instance.relicsOnDesk[curIndex];
                int id = 0;
                // Reverse lookup: finds the first relicIconDic key whose value equals the desk
                // item id. If nothing matches, id stays 0.
                foreach(KeyValuePair<int, int> key in Singleton<BagManager>.instance.relicIconDic)
                {
                    if(key.Value == curItemID)
                    {
                        id = key.Key;
                        break;	
                    }	
                }
                obj.GetComponent<ReliceItemInfo>().SetItemInfo(id, curItemID);
            }
        }
	}

	/// <summary>
	///显示右侧是查看还是已经整理到桌上物品 
	/// </summary>
	public void TurnOnDeskType()
	{
	    // In mode 1 the plain right anchor is visible, and this branch switches to the on-desk
	    // anchor (mode 2). The two header labels swap texts, so allLabel always names the list now
	    // in view.
	    if(onDeskType == 1)
        {
            anchorRight.gameObject.SetActive(false);
            anchorRightOnDesk.gameObject.SetActive(true);
            onDeskType = 2;
            allLabel.text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40722).character;
            hadReliceLabel.text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40891).character;

        }
        else
        {
            anchorRight.gameObject.SetActive(true);
            anchorRightOnDesk.gameObject.SetActive(false);
            onDeskType = 1;
            allLabel.text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40891).character;
            hadReliceLabel.text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40722).character;
        }
	}

	/// <summary>
	///刷新界面 
	/// </summary>
	public void RefreshPanel()
	{
        Debug.LogWarning("RefreshPanel Start");

	    // Turning the visible scroll list off and on makes its components run their disable and
	    // enable callbacks again. Only the list for the current onDeskType is reset.
	    if(onDeskType == 1)
        {
            scrollRight.SetActive(false);
            scrollRight.SetActive(true);
        }
        else
        {
            scrollRightOnDesk.SetActive(false);
            scrollRightOnDesk.SetActive(true);
        }


        //重置itemplace下物品
        if (itemPlace.transform.childCount > 0)
        {
            // Destroy takes effect only after the current frame, so the children stay in place
            // while this loop goes through them.
            foreach (Transform obj in itemPlace.transform)
            {
                Destroy(obj.gameObject);
            }
        }

        //重置当前选中的物品展示
        if (curChooseItemID > 0)
        {
            // The first four decimal digits of the id form the prototype key, so id 123456 gives
            // 1234. The id must have at least four digits, or Substring throws.
            int itemType = int.Parse(curChooseItemID.ToString().Substring(0, 4));
            ProtoitemMessage item = ioo.protoManager.ProtoItemMessageMgr.get(itemType);
            GameObject cloneItem;
            // Prototypes with itemType 1 load their prefab from effect resources. All other types
            // load from material resources.
            if (item.itemType == 1)
            {
                cloneItem = Instantiate(ioo.uiManager.GetEffectResource(item.prefebName)) as GameObject;
            }
            else
            {
                cloneItem = Instantiate(ioo.uiManager.GetMarterResource(item.prefebName)) as GameObject;
            }

            ioo.uiManager.SetLayer(cloneItem, "UI", true);
            cloneItem.gameObject.transform.parent = itemPlace.transform;
            float scale = item.scale_parent;
            cloneItem.gameObject.transform.localScale = new Vector3(scale, scale, scale);
            cloneItem.gameObject.transform.localPosition = item.positon_parent;
            // Only the prototype's x and z rotation are used, and y is forced to 0. The holder is
            // reset to no rotation, so each model starts from the same pose.
            cloneItem.gameObject.transform.localRotation = Quaternion.Euler(item.rotation_parent.x, 0, item.rotation_parent.z);
            itemPlace.transform.localRotation = Quaternion.Euler(Vector3.zero);


            itemName.gameObject.SetActive(true);
            // An itemDescribeInfo of 0 means there is no description, so the label is hidden.
            // Otherwise the language text is passed through SetNewLine first.
            if (item.itemDescribeInfo == 0)
            {
                itemDesLabel.gameObject.SetActive(false);
            }
            else
            {
                itemDesLabel.gameObject.SetActive(true);
                string str = ioo.uiManager.SetNewLine(ioo.protoManager.ProtoLanguageKBMgrTabel.get(item.itemDescribeInfo).character);
                itemDesLabel.text = str;
            }
            itemName.text = item.name;
            emptyLabel.SetActive(false);
        }
        else
        {
            itemName.gameObject.SetActive(false);
            itemDesLabel.gameObject.SetActive(false);

            emptyLabel.SetActive(true);
            // The empty-state prompt uses a different language entry depending on isLeft.
            if (isLeft)
            {
                emptyLabel.GetComponent<UILabel>().text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40650).character;
            }
            else
            {
                emptyLabel.GetComponent<UILabel>().text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40155).character;
            }

            // Both action buttons are hidden when nothing is selected. This method never shows
            // them again.
            LookAtBtn.SetActive(false);
            putOnDeskBtn.SetActive(false);
        }
        Debug.LogWarning("RefreshPanel END");
	}

	/// <summary>
	///将选中的遗物 放到桌上 
	/// </summary>
	public void PutRelicOnDesk()
	{	
		// The order is: save the relic through DataManager, record it as bag item info with type
		// 3, update BagManager's desk data, drop it from panelFight's lists, fire the event,
		// reduce the carried weight, then refresh.
		Singleton<DataManager>.instance.SetRelic(curChooseItemID);

        BagItemInfo itemInfo = Singleton<BagManager>.instance.AddBagItemInfo(curChooseItemID, 0, 0);
        Singleton<DataManager>.instance.SetEquipInfoList(curChooseItemID, itemInfo, 3);

        // The relicsDic key is the id modulo 6000, so 6012 gives key 12, and the assignment
        // overwrites any id already stored under that key.
        int itemType = curChooseItemID % 6000;
		Singleton<BagManager>.instance.relicsDic[itemType] = curChooseItemID;      //将遗物id加到当前BagManager的relicsDic中
		Singleton<BagManager>.instance.relicsOnDesk.Add(curChooseItemID);
		
		// List.Remove deletes only the first matching entry and does nothing when the id is
		// absent.
		Singleton<panelFight>.instance.relicesList.Remove(curChooseItemID);        //将遗物从ui的relicesList中移除
        Singleton<panelFight>.instance.weaponIdList2.Remove(curChooseItemID);
        Singleton<panelFight>.instance.equipInfoList.Remove(curChooseItemID);

        Singleton<EventSystemManager>.instance.ExcuteEvent("OnPutDownRelics", new object[] { curChooseItemID });

        // Resetting to 1 means the next close restores the open-bag button, even if the panel had
        // been entered from the inspect view.
        closeType = 1;   //进入方式 设置为从主界面进入
        ProtoitemMessage protoItem = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(curChooseItemID);
        // The carried weight drops by the prototype's itemweight for the relic just placed.
        PlayerAnimController.instance.bagSupportWeight -= protoItem.itemweight;

        reliceCount.text = Singleton<BagManager>.instance.relicsOnDesk.Count + "/" + Singleton<BagManager>.instance.relicBgDic.Count;
        // Must run while curChooseItemID still holds the placed relic, because RefreshReliceList
        // matches rows against it and clears it only at the end.
        RefreshReliceList();
	}

	/// <summary>
	///打开遗物说明界面 
	/// </summary>
	public void LookAtReliceInfo()
	{
		ProtoitemMessage curItem = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(curChooseItemID);
		// With closeType 2, OnClickClose will not restore the open-bag button.
		closeType = 2;
        ioo.uiManager.isOpenRelice = true;
		panelJoystick.instance.easyTouchSprite.SetActive(false);
		// This panel is hidden rather than destroyed while the Tips panel shows the relic.
		ioo.uiManager.SetPanelHideOrShow(false, "panelRelicesKB");
		Singleton<UIManager>.instance.showUIPanel("Tips", 3, 9);

		// The first entry of itemDescribe is the text id handed to TipsModelController. The relic
		// id itself is also stored on panelFight and passed as the model id.
		int id = curItem.itemDescribe[0];
        Singleton<panelFight>.instance.curSurveyItemId = curChooseItemID;
        Singleton<TipsModelController>.instance.SetLabelText(id, true, string.Empty);
        Singleton<TipsModelController>.instance.SetModelNpcID(curChooseItemID);
        Singleton<TipsModelController>.instance.ModelSurvey();
		SetCamerPosition();
	}

	/// <summary>
	///更新右侧的遗物列表
	/// </summary>
	void RefreshReliceList()
	{
		// Any carried-list row still showing the placed relic is emptied.
		for(int i = 0; i < typeForRelices[0].transform.childCount; i++)
		{
			GameObject obj = typeForRelices[0].transform.GetChild(i).gameObject;
			PanelItemInfo itemInfo = obj.GetComponent<PanelItemInfo>();
			if(itemInfo.itemRealID == curChooseItemID)
			{
				itemInfo.RemoveItemInfo();
			}	
		}

		// Passing true includes inactive rows, so rows hidden by the wrap list are considered too.
		ReliceItemInfo[] itemRIA = typeForRelices[2].GetComponentsInChildren<ReliceItemInfo>(true);
		List<ReliceItemInfo> listRII = new List<ReliceItemInfo>(itemRIA);
		// Sorting uses ReliceItemInfo's own ordering, so the empty slot chosen below is the first
		// one in that order.
		listRII.Sort();
		for(int i = 0; i < listRII.Count; i++)
		{
			// The placed relic goes into the first desk row whose itemValue is 0, with 6000
			// subtracted from the id as its key. Only one row is filled because of the break.
			if(listRII[i].itemValue == 0)
			{
			    int tempItemType = curChooseItemID - 6000;
                Debug.LogWarning("当前选中的遗物id--------------" + curChooseItemID);
			    listRII[i].SetItemInfo(tempItemType, curChooseItemID);
			    break;
			}
		}
        // In the full relic list, the row whose key maps through relicIconDic to the placed id is
        // rebound with that id.
        ReliceItemInfo[] itemarr = typeForRelices[1].GetComponentsInChildren<ReliceItemInfo>(true);
        List<ReliceItemInfo> list = new List<ReliceItemInfo>(itemarr);
        list.Sort();
        for (int i = 0; i < list.Count; i++)
        {
            if (Singleton<BagManager>.instance.relicIconDic.ContainsKey(list[i].itemKey) == true)
            {
                int itemType = curChooseItemID - 6000;
                int itemID = Singleton<BagManager>.instance.relicIconDic[list[i].itemKey];
                if (itemID == curChooseItemID)
                {
                    Debug.LogWarning("=====" + curChooseItemID);
                    list[i].SetItemInfo(list[i].itemKey, curChooseItemID);
                    break;
                }
            }
        }

		// The selection is cleared before RefreshPanel, so the panel switches to its empty state.
		curChooseItemID = 0;
        
        RefreshPanel();
	}
    /// <summary>
    /// 设置视角位置
    /// </summary>
    public  void SetCamerPosition()
    {
        // Switches the camera to a fixed offset and position for inspecting relics.
        PlayerAnimController.instance.ChangeCameraTriggerState(true);
        CameraController.instance.isLookAtNull = true;
        CameraController.instance.offset = new Vector3(40.39f,181.4f,-1.4f);
        CameraController.instance.setPosition = new Vector3(-1.92f,4.94f,7.96f);
    }

	/// <summary>
	/// 关闭界面按钮
	/// </summary>
	public void OnClickClose()
	{
		 
		// The open-bag button is re-enabled and pointed at PlayerAnimController.OpenRelice only
		// when closeType is 1.
		if(closeType == 1)
		{
    		panelJoystick.instance.openBagBtn.SetActive(true);
            panelJoystick.instance.SetTouchSpriteState(false, true);
            panelJoystick.instance.openBagBtn.GetComponent<UIButtonMessage>().target = PlayerAnimController.instance.gameObject;
            panelJoystick.instance.openBagBtn.GetComponent<UIButtonMessage>().functionName = "OpenRelice";
		}
        // Data is sent to the server on every close, whichever way the panel was entered.
        Singleton<DataManager>.instance.ClentToServer();
        panelJoystick.instance.SetTouchSpriteState(false, true);
        Singleton<UIManager>.instance.DestroyUIPanel("panelRelicesKB");

        // Removes the blur that Update kept applying while the panel was open.
        Camera.main.GetComponent<CameraEffect>().blurRadius = 0;
        closeType = 1;
    }
}
