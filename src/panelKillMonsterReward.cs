/*
 * Shows the reward cards for a killed monster and pauses the fight behind them. Awake reads the
 * monster id and drop table from the panelFight singleton, copies that monster's drop ids into
 * itemListId and stores in panelFight.isHaveGetXg whether id 1001 is among them. This must happen
 * before Start, which positions the card row from the item count, stops monster AI, blurs the main
 * camera and starts revealing cards. OnClickPassBtn reverses that state, resets panelFight's
 * counters and destroys the panel through the UI manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class panelKillMonsterReward : MonoBehaviour
{
	public List<RandomKillMonsterItem> cardItem;//显示表面的三个物品
	public GameObject allKillName;
	public AnimationCurve aniCurve;

	[HideInInspector]
	public int monstorID;//打死的怪物id
	public UIGrid AllKillParent;

	public int openCount;
	public GameObject CloseBtn;
	public Transform killNameParent;
	/// <summary>
	/// Awake replaces this with panelFight's drop dictionary itself, so this object shares that
	/// dictionary rather than holding a copy.
	/// </summary>
	Dictionary<int,List<int>> itemDic=new Dictionary<int, List<int>>();
	public List<int> itemListId=new List<int>();//物品集合
	void Awake()
	{
		CloseBtn.SetActive(false);
		allKillName.SetActive(true);
		ioo.audioManager.PlayShort("Audio_UI_Count_01",false,false);
		monstorID = Singleton<panelFight>.instance.monstorID;
		itemDic = Singleton<panelFight>.instance.dieMonstorDropItems;
		GetItemInfo();
		Singleton<panelFight>.instance.isHaveGetXg=IsGetGold();
	}
	void Start()
	{
		SetKillParentPos();
		PlayerAnimController.instance.StopMonstorAI(true);
		Camera.main.GetComponent<CameraEffect>().blurRadius=5;
		Init();
	}

	void Init()
	{
		SetLang();
		StartCoroutine(ShowDropItemInfo());
		// This is set as soon as the coroutine starts, before any card is revealed.
		Singleton<panelFight>.instance.CheckCount=itemListId.Count;
	}

	void SetLang()
	{
		// Every label below is set through panelFight.SetLanguage, so nothing is localized when
		// that singleton is missing.
		if(Singleton<panelFight>.instance==null){return;}
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem1/Open/HeadLabel",40153);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem1/Open/ItemNameLabel",40154);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem1/Open/EmptyTip",40155);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem1/Open/TipLabel",40156);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem1/BagFullTip",40169);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem1/GetRewardLabel",40153);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem1/HaveNothingLabel",40160);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem1/Button/Label1",40161);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem1/Button/Label2",40162);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem2/Open/EmptyTip",40155);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem2/Open/TipLabel",40156);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem2/BagFullTip",40169);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem2/HaveNothingLabel",40160);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem2/GetRewardLabel",40153);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem2/Button/Label1",40161);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem2/Button/Label2",40162);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem2/Open/EmptyTip",40155);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem2/Open/HeadLabel",40153);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem2/Open/ItemNameLabel",40177);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem2/Open/TipLabel",40156);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem3/BagFullTip",40169);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem3/HaveNothingLabel",40181);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem3/GetRewardLabel",40153);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem3/Button/Label1",40161);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem3/Button/Label2",40162);
		Singleton<panelFight>.instance.SetLanguage(gameObject, "GameObject/PaperShow/KillNowParent/CardItem3/Open/TipLabel",40156);
	}

	void SetKillParentPos()
	{
		int itemCount=itemListId.Count;
		// The row is shifted right by 75 for each card fewer than three: three items give x 0, two
		// give 75, and one, none or more than three give 150.
		if(itemCount==3)
		{
			killNameParent.localPosition=new Vector3(0,0,0);
		}
		else if(itemCount==2)
		{
			killNameParent.localPosition=new Vector3(75,0,0);
		}
		else
		{
			killNameParent.localPosition=new Vector3(150,0,0);
		}

	}



	/// <summary>
	/// 获得物品的信息
	/// </summary>
	void GetItemInfo()
	{
		itemListId.Clear();
		foreach(KeyValuePair<int,List<int>> item in itemDic)
		{
			// Keys are unique, so at most one list is copied; when the monster has no entry,
			// itemListId stays empty and no card is shown.
			if(item.Key==monstorID)
			{
				for(int i=0;i<item.Value.Count;i++)
				{
					itemListId.Add(item.Value[i]);
				}
			}
		}
	}

	/// <summary>
	/// Returns true as soon as id 1001 appears in itemListId, and false for an empty list.
	/// </summary>
	bool IsGetGold()
	{
		for(int i=0;i<itemListId.Count;i++)
		{
			if(itemListId[i]==1001)
				return true;
		}
		return false;
	}

	IEnumerator ShowDropItemInfo()
	{
		// Each card waits 0.4 seconds before it appears, so with three items they show at 0.4, 0.8
		// and 1.2 seconds. Card i shows item i, so cardItem must hold at least as many entries as
		// itemListId.
		for(int i=0;i<itemListId.Count;i++)
		{
			yield return new WaitForSeconds(0.4f);
		    //创建出生的卡片
		    cardItem[i].gameObject.SetActive(true);
			cardItem[i].ShowCollider();
			cardItem[i].transform.localScale=Vector3.one;
			ioo.audioManager.PlayShort("Audio_UI_Count_Card_Born",false,false);
			cardItem[i].GetComponent<BoxCollider2D>().enabled=true;
            cardItem[i].cardItemId=itemListId[i];
			cardItem[i].SetItemInfo(itemListId[i]);
			cardItem[i].closetBtn=CloseBtn;
			// The flag is read again for every card, so a change made on panelFight while cards
			// are still appearing affects the later ones.
			if(!Singleton<panelFight>.instance.isHaveGetXg)
			{
				cardItem[i].ShowOpenRevert();
			}
		}
	}

	void OnClickPassBtn()
	{
		Singleton<panelFight>.instance.ShowPanelJoystick(true);
		Camera.main.GetComponent<CameraEffect>().blurRadius=0;
		Singleton<panelFight>.instance.CheckCount=0;
		Singleton<panelFight>.instance.ChangePlayerIdle();
		Singleton<panelFight>.instance.currentCount=0;
		Singleton<panelFight>.instance.isOnClickDieSurveyBtn=false;
		Singleton<panelFight>.instance.isHaveGetXg=false;
		// Destroying the panel comes last, after the blur, monster AI and panelFight flags set up
		// for the reward have been restored.
		Singleton<panelFight>.instance.PlayMonstorAI();
		ioo.uiManager.DestroyUIPanel("panelKillMonsterReward");
	}

}
