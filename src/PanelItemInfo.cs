/*
 * Shows one item slot in an NGUI panel. SetItemInfo takes a real item id, takes its first four
 * decimal digits as the base id, loads that proto and sets the icon, title, counters and markers
 * by item type. bigType chooses where per-item counts come from: 1 reads panelFight.equipInfoList,
 * 2 reads BagManager.reorganizitionBox, and SetEquipUseTime falls back to the proto for other
 * values. The click handlers move a shared selection marker onto this slot and refresh the box
 * panel or the relic panel. CompareTo orders slots by the number after the last underscore in
 * their names, highest first.
 */
using UnityEngine;

public class PanelItemInfo : MonoBehaviour, System.IComparable<PanelItemInfo>
{
    /// <summary>
    /// proto表中的物品id
    /// </summary>
    public int itembaseID;

    /// <summary>
    /// 物品的真实Id
    /// </summary>
    public int itemRealID;

    /// <summary>
    /// icon的图标
    /// </summary>
    public UISprite iconSprite;

    /// <summary>
    /// 每个引用的背景图icon的图标
    /// </summary>
    public UISprite bgSprite;

    /// <summary>
    /// 危险提示
    /// </summary>
    public UISprite dangerousImg;

    /// <summary>
    /// 使用时间
    /// </summary>
    public UILabel useTimeLabel;

    /// <summary>
    /// NumberImg
    /// </summary>
    public GameObject numberImg;

    public int bigType;

    public UILabel titleName;

    /// <summary>
    /// 物品左下角的小图标
    /// </summary>
    public UISprite littleIcon;

    public UILabel additionUseTimeLabel;

    /// <summary>
    /// 物品信息
    /// </summary>
    private ProtoitemMessage itemMessage;

    /// <summary>
    /// 初始化四个分类中的物品
    /// </summary>
    /// <param name="id"></param>
    public void SetItemInfo(int id, int type = 1)
    {
        itemRealID = id;
        // The base id is the first four digits, e.g. 30010025 gives 3001. The id needs at least
        // four digits or Substring throws.
        itembaseID = int.Parse(itemRealID.ToString().Substring(0, 4));
        itemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(itembaseID);

        bigType = type;

        // 设置icon图标
        iconSprite.gameObject.SetActive(true);
        bgSprite.gameObject.SetActive(true);
        iconSprite.atlas = Singleton<UIManager>.instance.GetAtlasResource("Atlas_Icon_KB");  
        iconSprite.spriteName = itemMessage.iconName;

        // The literal text "null" marks an item with no title.
        if (itemMessage.titleContent != "null")
        {
            titleName.text = itemMessage.titleContent;
            titleName.gameObject.SetActive(true);
        }
        else
        {
            titleName.gameObject.SetActive(false);
        }

        // Type 3 shows use counts, type 1 shows the gold amount, type 6 shows a padded number,
        // type 5 shows the small icon, and every other type hides the label.
        if (itemMessage.itemType == 3)
        {
            // 设置装备物品的使用次数和危险标志
            // 可强化的装备
            SetEquipUseTime(itemRealID);
        }
        else if (itemMessage.itemType == 1)
        {
            // 设置金条的金币数量
            useTimeLabel.gameObject.SetActive(true);
            useTimeLabel.enabled = true;
            littleIcon.gameObject.SetActive(false);
            numberImg.SetActive(false);
            // Gold is written only when equipInfoList has key 1001; otherwise the label keeps
            // whatever text it had.
            if (Singleton<panelFight>.instance.equipInfoList.ContainsKey(1001))
            {
                useTimeLabel.text = ioo.dataManager.Gold.ToString();
            }
			//铜钱数量不显示在icon上
			if(id==1002)
			{
				useTimeLabel.gameObject.SetActive(false);
			}
			
			//铜钱数量不显示在icon上
			if(id==1003)
			{
				useTimeLabel.gameObject.SetActive(false);
			}
        }
        else if (itemMessage.itemType == 6)
        {
            useTimeLabel.gameObject.SetActive(true);
            useTimeLabel.enabled = true;
            littleIcon.gameObject.SetActive(false);

            numberImg.SetActive(true);
            // The remainder is padded to three digits: id 6007 gives "007", 6042 gives "042" and
            // 6123 gives "123".
            int timeID = id % 6000;
            string endString;
            if (timeID >= 100)
            {
                endString = timeID.ToString();
            }
            else if (timeID < 100 && timeID >= 10)
            {
                endString = "0" + timeID.ToString();
            }
            else
            {
                endString = "00" + timeID.ToString();
            }
            useTimeLabel.text = endString;
        }
        else if (itemMessage.itemType == 5)
        {
            useTimeLabel.gameObject.SetActive(true);
            useTimeLabel.enabled = false; 
            numberImg.SetActive(false);
            littleIcon.gameObject.SetActive(true);
        }
        else
        {
            useTimeLabel.gameObject.SetActive(false);
        }

        // 特殊处理4026（技能觉醒石）
        if (itembaseID == 4026)
        {
            useTimeLabel.gameObject.SetActive(true);
            numberImg.gameObject.SetActive(false);
            useTimeLabel.text = Singleton<BagManager>.instance.ItemCount(itembaseID).ToString();
            additionUseTimeLabel.gameObject.SetActive(false);
        }
        // Called last so that its label visibility wins over the settings above.
        SetAdditionUseTime(id);
    }

    /// <summary>
    /// 把物品面板上面的物品拿下来
    /// </summary>
    public void RemoveItemInfo()
    {
        // Zeroed ids make any later click on this slot select id 0.
        itemRealID = 0;
        itembaseID = 0;
        iconSprite.gameObject.SetActive(false);
        bgSprite.gameObject.SetActive(false);
        dangerousImg.gameObject.SetActive(false);
        useTimeLabel.gameObject.SetActive(false);
        titleName.gameObject.SetActive(false);
    }

    private void SetAdditionUseTime(int id)
    {
        if (bigType == 1)
        {
            // The real id is compared here, whereas the special case above checked the base id.
            if (id != 4026)
            {
                if (Singleton<panelFight>.instance.equipInfoList[id].additionUseTime > 0)
                {
                    additionUseTimeLabel.text = Singleton<panelFight>.instance.equipInfoList[id].additionUseTime.ToString();
                    additionUseTimeLabel.gameObject.SetActive(true);
                }
                else
                {
                    additionUseTimeLabel.gameObject.SetActive(false);
                }
            }
        }
        else if (bigType == 2)
        {
            // Other bigType values leave the addition label as it was.
            if(Singleton<BagManager>.instance.reorganizitionBox[id].additionUseTime >0)
            {
                additionUseTimeLabel.text = Singleton<BagManager>.instance.reorganizitionBox[id].additionUseTime.ToString();
                additionUseTimeLabel.gameObject.SetActive(true);
            }
            else
            {
                additionUseTimeLabel.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 装备的使用次数和危险标志
    /// </summary>
    /// <param name="id"></param>
    private void SetEquipUseTime(int id)
    {
        int itemBaseID = int.Parse(id.ToString().Substring(0, 4));
        ProtoitemMessage protoItem = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(itemBaseID);
        UISprite littleSpr = null;
        // A negative proto useTime means unlimited uses: the count text and danger mark are
        // hidden, a double-size icon is shown, and the method returns early.
        if (protoItem.useTime < 0)
        {
            //不消耗次数-无限次数
            dangerousImg.gameObject.SetActive(false);
            useTimeLabel.enabled = false;
            littleIcon.gameObject.SetActive(true);
            littleIcon.transform.localScale = new Vector3(2, 2, 2);

            littleSpr = littleIcon.GetComponent<UISprite>();
            littleSpr.spriteName = "Common_Icon_WQ";
            numberImg.SetActive(false);
            return;
        }
        int timesValue;
        // The count is looked up by the real id in whichever table bigType selects, with the
        // proto's useTime as the default.
        if (bigType == 1)
        {
            timesValue = Singleton<panelFight>.instance.equipInfoList[id].useTime;
        }
        else if (bigType == 2)
        {
            timesValue = Singleton<BagManager>.instance.reorganizitionBox[id].useTime;
        }
        else
        {
            timesValue = itemMessage.useTime;
        }
        useTimeLabel.gameObject.SetActive(true);
        useTimeLabel.enabled = true;
        littleIcon.gameObject.SetActive(false);
        // The scale is reset to 1 because a reused slot may still carry the 2x scale from the
        // unlimited branch.
        littleIcon.transform.localScale = new Vector3(1, 1, 1);
        littleSpr = littleIcon.GetComponent<UISprite>();
        littleSpr.spriteName = "Common_Icon_key";
        numberImg.SetActive(false);
        useTimeLabel.text = timesValue.ToString();
        // The danger mark shows at 5 uses or fewer, e.g. 5 shows it and 6 hides it, except for
        // proto id 1001.
        if (timesValue <= 5 && itemMessage.id != 1001)
        {
            dangerousImg.gameObject.SetActive(true);
        }
        else
        {
            dangerousImg.gameObject.SetActive(false);
        }
    }

    public void OnClickItem()
    {
        panelBoxControll.instance.curChooseItem.SetActive(true);
        // The marker is reparented before its local position and scale are set, so those values
        // are relative to this slot.
        panelBoxControll.instance.curChooseItem.transform.parent = this.gameObject.transform;
        this.gameObject.transform.parent.parent.gameObject.SetActive(false);
        this.gameObject.transform.parent.parent.gameObject.SetActive(true);
        panelBoxControll.instance.curChooseItem.transform.localPosition = new Vector3(-12.9f, -0.7f, 0);
        panelBoxControll.instance.curChooseItem.transform.localScale = new Vector3(1, 1, 1);
        panelBoxControll.instance.curChooseItem.transform.GetComponent<UISprite>().alpha = 1;
        panelBoxControll.instance.curChooseItem.transform.GetComponent<UISprite>().depth = 53;
        // The panel is refreshed only when the selection changes, so clicking the selected slot
        // again does not refresh it.
        if (panelBoxControll.instance.curChooseItemID != itemRealID)
        {
            panelBoxControll.instance.curChooseItemID = itemRealID;
            panelBoxControll.instance.RefreshPanel(bigType);
        }
    }

	public void OnClickReliceItem()
	{
        // Unlike OnClickItem, this sets the relic panel's selection and refreshes it on every
        // click.
        PanelRelicesControll.instance.curChooseItem.SetActive(false);
        PanelRelicesControll.instance.curChooseItem.transform.parent = this.gameObject.transform;
        PanelRelicesControll.instance.curChooseItem.transform.localPosition = new Vector3(-12.9f, -0.7f, 0);
        PanelRelicesControll.instance.curChooseItem.transform.localScale = new Vector3(1, 1, 1);
        PanelRelicesControll.instance.curChooseItem.SetActive(true);
        PanelRelicesControll.instance.isLeft=false;
        PanelRelicesControll.instance.LookAtBtn.SetActive(false);
        PanelRelicesControll.instance.putOnDeskBtn.SetActive(true);
        PanelRelicesControll.instance.curChooseItemID = itemRealID;
        PanelRelicesControll.instance.RefreshPanel();
	}
	
	public int CompareTo(PanelItemInfo other)
	{
		// Unity's bool check treats destroyed objects as null too. They return -1, which places
		// this slot first.
		if(!other)
		{
			return -1;
		}
		// "Item_3" against "Item_7" returns 1 because 3 < 7, so an ascending Sort puts higher
		// numbers first. A name whose last part is not numeric makes int.Parse throw.
		string[] nameArray = transform.name.Split('_');
		string[] otherNames = other.gameObject.name.Split('_');
		int number = int.Parse(nameArray[nameArray.Length-1]);
		int otherNumber = int.Parse(otherNames[otherNames.Length-1]);
		if(number<otherNumber)
		{
			return 1; 
		}
		if(number>otherNumber)
		{
			return -1;
		}
		return 0;
	}

    /// <summary>
    /// Applies the same ordering against a GameObject's name; this overload is not part of
    /// IComparable&lt;PanelItemInfo&gt;.
    /// </summary>
    public int CompareTo(GameObject otherObj)
    {
        if (!otherObj)
        {
            return -1;
        }
        string[] nameArray = transform.name.Split('_');
        string[] otherNames = otherObj.gameObject.name.Split('_');
        int number = int.Parse(nameArray[nameArray.Length - 1]);
        int otherNumber = int.Parse(otherNames[otherNames.Length - 1]);

        if (number < otherNumber)
        {
            return 1;
        }
        if (number > otherNumber)
        {
            return -1;
        }
        return 0;
    }

}
