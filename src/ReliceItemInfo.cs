/*
 * Fills one slot of a relic collection grid with item data, moves a selection marker onto it when
 * clicked, and orders slots by the number at the end of their object names. SetItemInfo takes the
 * item id from the given value, or looks it up in ioo.bagManager.relicIconDic by the slot key when
 * the value is 0. It then sets the icon, the title and a three-digit number label. RemoveItemInfo
 * hides those same widgets. OnClickReliceItem passes itemValue to the shared PanelRelicesControll
 * instance before asking that instance to refresh.
 */
using UnityEngine;
using System;using System.Collections;
using System.Collections.Generic;
public class ReliceItemInfo : MonoBehaviour, IComparable<ReliceItemInfo>
{
	public int itemKey;
	
	public int itemValue;
	public UISprite iconSprite;
	
	public UISprite bgSprite;
	
	public UILabel number;
	public UILabel titleName;
	
	/// <summary>
	/// Scans every entry instead of indexing the dictionary, so a key that is absent returns 0, and
	/// SetItemInfo then passes that 0 on to the item table.
	/// </summary>
	int GetCurrentItemId(int id)
	{
		int itemId=0;
		foreach(KeyValuePair<int,int> pair in ioo.bagManager.relicIconDic)
		{
			if(pair.Key==id)
			{
				itemId=pair.Value;
			}
		}
		return itemId;
	}
	/// <summary>
	/// 想猎物图标槽放入扑获的怪物
	/// </summary>
	/// <param name="key">Key(是想猎物图标的Id).</param>
	/// <param name="value">Value(是图鉴Item的ID).</param>
	public void SetItemInfo(int key,int value)
	{
		itemKey=key;
		int id=value;
		// A nonzero value shows that item's icon in full colour; a zero value resolves the slot's
		// default item through GetCurrentItemId and draws the same icon tinted black.
		if(value!=0)
		{
			ProtoitemMessage item=Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(value);
			iconSprite.gameObject.SetActive(true);
			bgSprite.gameObject.SetActive(true);
			iconSprite.atlas=Singleton<UIManager>.instance.GetAtlasResource("Atlas_Icon_KB");
			iconSprite.spriteName=item.iconName;
			iconSprite.color=Color.white;
		}
		else
		{
			id=GetCurrentItemId(key);
			ProtoitemMessage item=Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(id);
			iconSprite.gameObject.SetActive(true);
			bgSprite.gameObject.SetActive(true);
			iconSprite.atlas=Singleton<UIManager>.instance.GetAtlasResource("Atlas_Icon_KB");
			iconSprite.spriteName=item.iconName;
			iconSprite.color=Color.black;
		}

		//如果id下标存在
		if(Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get().ContainsKey(id))
		{
			ProtoitemMessage item=Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(id);
			titleName.gameObject.SetActive(true);
			titleName.text=item.titleContent;
		}
		else
		{
			titleName.gameObject.SetActive(true);
			titleName.text="未知";
		}
		// itemValue keeps the raw argument, so it stays 0 for a black slot even though id was
		// resolved, and OnClickReliceItem hands on that 0.
		itemValue=value;
		number.gameObject.SetActive(true);
		string numberString;
		// The number is id minus 6000, padded to three digits: 6007 gives "007", 6042 gives "042"
		// and 6123 gives "123".
		int realindex=id-6000;
		if(realindex>=100)
		{
			numberString=realindex.ToString();
		}else if(realindex<100 && realindex>=10)
		{
			numberString="0" + realindex.ToString();
		}else
		{
			numberString="00"+realindex.ToString();
		}
		number.text=numberString;
	}
	/// <summary>
	/// 移除ItemInfo
	/// </summary>
	public void RemoveItemInfo()
	{
		number.gameObject.SetActive(false);
		iconSprite.gameObject.SetActive(false);
		bgSprite.gameObject.SetActive(false);
		titleName.gameObject.SetActive(false);
	}
	/// <summary>
	/// 当想猎物图标被选中，面版的改变
	/// </summary>
	public void OnClickReliceItem()
	{
		PanelRelicesControll.instance.curChooseItem.SetActive(true);
		// The one marker object is reparented under whichever slot was clicked last, so it appears
		// on one slot at a time.
		PanelRelicesControll.instance.curChooseItem.transform.parent=this.gameObject.transform;
		PanelRelicesControll.instance.curChooseItem.transform.localPosition=new Vector3(-12.9f,-0.7f,0);
		PanelRelicesControll.instance.curChooseItem.transform.localScale=new Vector3(1f,1f,1f);

		PanelRelicesControll.instance.isLeft=true;
		PanelRelicesControll.instance.LookAtBtn.SetActive(true);
		PanelRelicesControll.instance.putOnDeskBtn.SetActive(false);

		// The id is stored before RefreshPanel so that the refresh reads this slot's value.
		PanelRelicesControll.instance.curChooseItemID=itemValue;
		PanelRelicesControll.instance.RefreshPanel();
	}

	/// <summary>
	/// Sorting a list with this puts the highest name suffix first, so "Slot_3" comes before
	/// "Slot_1". A null or destroyed other returns -1, and a last '_' segment that is not an
	/// integer makes int.Parse throw.
	/// </summary>
	public int CompareTo(ReliceItemInfo other)
	{
		int result=-1;
		if(!other)
		{
			return result;
		}
		string[] index1=this.gameObject.name.Split('_');
		string[] index2=other.gameObject.name.Split('_');
		int a=int.Parse(index1[index1.Length-1]);
		int b=int.Parse(index2[index2.Length-1]);
		// Returns 1 when this index is smaller, -1 when it is larger and 0 when they are equal.
		if(a<b)
		{
			result=1;
		}
		else if(a>b)
		{
			result=-1;
		}
		else
		{
			result=0;
		}
		return result;
	}
}
