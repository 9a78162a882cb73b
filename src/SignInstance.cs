/*
 * Builds a 28-slot sign-in reward grid. SignShowInfo appends the 28 sign lists of a Protodaysign
 * row to nowMath, each read as item id, amount, VIP level and a fourth value passed to IconView.
 * InstanceGame clones Game once per entry and sets each slot's state by comparing its 1-based
 * position with ioo.noticeManager.SignNum, using Lingqu for the current slot. Earlier slots get a
 * check mark and perhaps a crown. The current unclaimed slot gets an effect and fills Protid and
 * Num_Prot for the GoinBag check, and later slots have their collider turned off.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class SignInstance :MonoBehaviour
{
	public GameObject Game;
	public GameObject GameParent;
	public GameObject ObjParent;
	BaseLua _targetLua;
	GameObject EffectGame;
	List<List<int>>nowMath=new List<List<int>>();
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// 传入7日奖励表
	/// </summary>
	/// <param name="mathe">Mathe.</param>
	public void SignShowInfo(Protodaysign mathe,BaseLua target)
	{
		// Entries are appended, never cleared here, so a second call doubles nowMath and the
		// number of slots InstanceGame builds.
		_targetLua=target;
		nowMath.Add(mathe.sign_1);
		nowMath.Add(mathe.sign_2);
		nowMath.Add(mathe.sign_3);
		nowMath.Add(mathe.sign_4);
		nowMath.Add(mathe.sign_5);
		nowMath.Add(mathe.sign_6);
		nowMath.Add(mathe.sign_7);
		nowMath.Add(mathe.sign_8);
		nowMath.Add(mathe.sign_9);
		nowMath.Add(mathe.sign_10);
		nowMath.Add(mathe.sign_11);
		nowMath.Add(mathe.sign_12);
		nowMath.Add(mathe.sign_13);
		nowMath.Add(mathe.sign_14);
		nowMath.Add(mathe.sign_15);
		nowMath.Add(mathe.sign_16);
		nowMath.Add(mathe.sign_17);
		nowMath.Add(mathe.sign_18);
		nowMath.Add(mathe.sign_19);
		nowMath.Add(mathe.sign_20);
		nowMath.Add(mathe.sign_21);
		nowMath.Add(mathe.sign_22);
		nowMath.Add(mathe.sign_23);
		nowMath.Add(mathe.sign_24);
		nowMath.Add(mathe.sign_25);
		nowMath.Add(mathe.sign_26);
		nowMath.Add(mathe.sign_27);
		nowMath.Add(mathe.sign_28);
	}
	public int IconVIP(int id)
	{
		// Index 2 of an entry is its VIP level; id here is zero-based, unlike the 1-based loop in
		// InstanceGame.
		return nowMath[id][2];
	}
	/// <summary>
	/// 实例化界面
	/// </summary>
	public void InstanceGame()
	{
		int count=0;
		int iconId=ioo.noticeManager.SignNum;
		int   lingqu=ioo.noticeManager.Lingqu;
		// i runs from 1 to Count and slot i reads nowMath[i-1]; with SignNum 3, slots 1 to 3 are
		// earlier, slot 4 is current and 5 onward are later.
		for(int i=1;i<nowMath.Count+1;i++)
		{
			GameObject instanceGame1=(GameObject)Instantiate(Game);
			instanceGame1.transform.parent=GameParent.transform;
			instanceGame1.transform.localPosition=new Vector3(1,1,1);
			instanceGame1.transform.localScale=Vector3.one;
			instanceGame1.gameObject.SetActive(true);
			_targetLua.AddClickObj(instanceGame1.gameObject);

			count++;
			UISprite icon=instanceGame1.transform.Find("Icon").GetComponent<UISprite>();
			_targetLua.AddClickObj(icon.gameObject);
			ProtoItemInfo items=ioo.protoManager.ProtoItemInfoMgrTable.get(nowMath[i-1][0]);
			// Index 0 is the item id, index 1 the amount that is also checked against bag space,
			// and index 3 a further value passed to IconView.Set.
			instanceGame1.GetComponent<IconView>().Set(items,nowMath[i-1][1],nowMath[i-1][3]);
			GameObject doubleObj=instanceGame1.transform.Find("double").gameObject;
			if(nowMath[i-1][2]!=0)//是否是VIP
			{
				UILabel vipLevel=instanceGame1.transform.Find("double/Songti_VIPLever").gameObject.GetComponent<UILabel>();
				vipLevel.text=nowMath[i-1][2].ToString();
				doubleObj.gameObject.SetActive(true);
			}else
			{
				doubleObj.gameObject.SetActive(false);
			}
			if(i>iconId+1)//未签到的图标
			{
				instanceGame1.GetComponent<UnityEngine.BoxCollider2D>().enabled=false;
				// The "Icon-" plus item id name is the form CopyItem searches for.
				icon.name="Icon-"+nowMath[i-1][0];
			}else if(i==iconId+1)//当前应该签到的图标
			{
				// With Lingqu 0, the current item and amount become the only entries of Protid and
				// Num_Prot and the claim effect starts; with 1, the slot is disabled like a later
				// one.
				if(lingqu==0)
				{
					Protid.Clear();
					Num_Prot.Clear();
					Protid.Add(items.id);
					Num_Prot.Add(nowMath[i-1][1]);
					ShowAnimation(lingqu,instanceGame1);
				}else if(lingqu==1)
				{
					instanceGame1.gameObject.GetComponent<UnityEngine.BoxCollider2D>().enabled=false;
					icon.name="Icon-"+nowMath[i-1][0];
				}


			}else if(i<iconId+1)//签到过的图标
			{
				ShowKing(instanceGame1,nowMath[i-1][2]);
				icon.name="Icon-"+nowMath[i-1][0];
			}
		}
	}
	/// <summary>
	/// 显示皇冠
	/// </summary>
	public void ShowKing(GameObject Go,int viplever)
	{
		Go.gameObject.GetComponent<UnityEngine.BoxCollider2D>().enabled=false;
		var gou=Go.transform.Find("Sige_ylog").gameObject;
		gou.gameObject.SetActive(true);
		// The crown shows only for VIP entries whose level is at most ioo.mallmanger.viplevel.
		if(viplever!=0&& viplever<=ioo.mallmanger.viplevel)//大于VIP等级领取
		{
			var king =Go.gameObject.transform.Find("king").gameObject;
			king.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// 如果没有签到，创建特效动画
	/// </summary>
	/// <param name="Lingqu">Lingqu.</param>
	public void ShowAnimation(int Lingqu,GameObject Go)
	{
		var icon=Go.transform.Find("Icon").gameObject;
	if(Lingqu==0)
		{
			Go.gameObject.GetComponent<UnityEngine.BoxCollider2D>().enabled=true;
			// The slot's collider is on and the inner icon's is off, so a tap goes to the slot
			// instead of the icon.
			icon.gameObject.GetComponent<UnityEngine.BoxCollider2D>().enabled=false;
			var chouka= ioo.uiManager.SetIconEffect(Go,true);
			EffectGame=chouka;
			EffectGame.gameObject.SetActive(true);
		}
	}
	public void SetActiveEffect(bool OpanGame)
	{
		// EffectGame stays null until ShowAnimation has run for an unclaimed slot.
		if(EffectGame==null)
			return;
		EffectGame.gameObject.SetActive(OpanGame);
	}
	public void OpanelICon(int day,GameObject obj)
	{
	
				obj.gameObject.GetComponent<UnityEngine.BoxCollider2D>().enabled=false;
				obj.gameObject.transform.Find("Icon").GetComponent<UnityEngine.BoxCollider2D>().enabled=true;
		// day is 1-based, matching the slot numbering in InstanceGame.
		obj.gameObject.transform.Find("Icon").name="Icon-"+nowMath[day-1][0];
	}

	/// <summary>
	/// 背包是否已满
	/// </summary>
	/// <returns></returns>
	public bool GoinBag()
	{
		// Uses the single item set aside by InstanceGame; both lists stay empty when the current
		// slot had Lingqu 1.
		return ioo.itemManager.IsBagFull(Protid,Num_Prot);
	}
	List<int>Protid=new List<int>();
	List<int>Num_Prot=new List<int>();

	/// <summary>
	/// 在领取物品改变他的Esacale
	/// </summary>
	/// <param name="obj">Object.</param>

	public void CopyItem(GameObject obj)//特效预设克隆创建
	{
		// Drops the first five characters of the object's name and enables the child named "Icon-"
		// plus the rest. The clone goes 150 units left under ObjParent, is named "Item" and is
		// registered for clicks.
		string name1=obj.name.ToString().Substring(5);
		obj.transform.Find("Icon-"+name1).GetComponent<UnityEngine.BoxCollider2D>().enabled=true;
		GameObject item=(GameObject)Instantiate(obj);
		item.transform.parent=ObjParent.transform;
		item.transform.localScale=Vector3.one;
		item.transform.localPosition=new Vector3(-150,0,0);
		item.name="Item";
		item.gameObject.GetComponent<UnityEngine.BoxCollider2D>().enabled=true;
		_targetLua.AddClickObj(item.gameObject);
	}
}
