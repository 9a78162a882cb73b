/*
 * Drives the end-of-level result screen. Start sets the language labels, stops background music,
 * closes any Tips panel, restores time scale and runs Init, which reveals the title, the INS
 * count-up, one head per level hero and then the reward cards. Whether the cards can be clicked
 * depends on whether every hero was killed. Two events feed in while the screen is open: a
 * collected card restarts the INS count-up, and a full bag shows the put-in-box tip. Update
 * watches the collected-card count to reveal the pass button, and OnClickPassBtn writes the
 * results to local data before the next level opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class panelFightResulte : MonoBehaviour
{


	/// <summary>
	/// Set in Awake, so it holds the most recently awakened panel.
	/// </summary>
	public static panelFightResulte _instance;
	public UILabel curlevelINS;
	/// <summary>
	/// These EncryUInt fields only cache the last value read; each property below reloads it from
	/// UnitManager on every call.
	/// </summary>
	private EncryptionMenoryCode.EncryUInt _curInsValue = 0;
	//上一关的胜利奖励
	public GameObject passLevel;
	private int dieMonstorCount;
	List<int> noKillMonstor = new List<int>();
	//装备掉落的物品
	public List<RandomCardItem> cardItem;
	private EncryptionMenoryCode.EncryUInt _curHpValue = 0;
	private EncryptionMenoryCode.EncryUInt _curMpValue = 0;
	public List<ResulteHeadInfo> handInfo = new List<ResulteHeadInfo>();
	public GameObject allKillName;
	public GameObject notAllKillName;
	public GameObject allkillList;
	public GameObject title;
	public GameObject insKuang;
	public GameObject finishObj;
	public GameObject noGet;
	public GameObject youKilledObj;

	public GameObject additionInsObj;
	public UILabel additionInsValue;

	public GameObject putInBox;

	public GameObject allKillTipLabel;

	/// <summary>
	/// Kept so a new count-up can stop the one already running on the same label before starting.
	/// </summary>
	private Coroutine addInsCorotine;
	private Coroutine addSkillInsCorotine;
	/// <summary>
	/// The looping count sound of the curlevelINS count-up, so ChangeInsValue can destroy it when
	/// it interrupts that count.
	/// </summary>
	private GameObject insCountAudio;


    public AnimationCurve aniCurve;

    void Awake()
	{
		_instance = this;
	}
	/// <summary>
	/// Timer and one-shot flag for the delayed reveal in Update.
	/// </summary>
	private float showFinidhTime = 0;
	private bool haveShow = false;
	void Start()
	{
		SetLang ();
		Singleton<AudioManager>.instance.StopBackGround ();
		if (Singleton<UIManager>.instance.getUIPanelState ("Tips")) {
			Singleton<UIManager>.instance.DestroyUIPanel ("Tips");
		}
		// WaitForSeconds in Init and Time.deltaTime in ShowCurInsValue both use scaled time, so at
		// a time scale of 0 the reveal sequence and the counters would stall.
		Time.timeScale = 1f;
		StartCoroutine (Init ());
		// Both events are registered here and removed in OnDestroy.
		Singleton<EventSystemManager>.instance.RegesterEvent( "OnResultGetInsCard", ChangeInsValue);
		Singleton<EventSystemManager>.instance.RegesterEvent("OnResultBagFull", ShowPutInBox);

	}

	void OnDestroy()
	{
		Singleton<EventSystemManager>.instance.RemoveEvent("OnResultGetInsCard", ChangeInsValue);
		Singleton<EventSystemManager>.instance.RemoveEvent("OnResultBagFull", ShowPutInBox);
	}

	void SetLang(){
		if (Singleton<panelFight>.instance == null) {
			return;
		}
		Singleton<panelFight>.instance.SetLanguage (gameObject, "GameObject/PaperShow/NoBounds/Label", 40772);
		Singleton<panelFight>.instance.SetLanguage (gameObject, "GameObject/PaperShow/AdditionINSValue", 40773);
		Singleton<panelFight>.instance.SetLanguage (gameObject, "GameObject/PaperShow/PutInBoxTipsLabel", 40775);
		Singleton<panelFight>.instance.SetLanguage (gameObject, "AllKilledTip/Label", 40776);
		Singleton<panelFight>.instance.SetLanguage (gameObject, "GameObject/PaperShow/GameObject/NotGetLabel", 40911);
		Singleton<panelFight>.instance.SetLanguage (gameObject, "GameObject/PaperShow/GameObject/HaveGetLabel", 40910);
	}

	void ShowPutInBox(object[] args){
		putInBox.SetActive (true);
	}


	public uint CurrentInsValue
	{
		get
		{
			// Reads curExp fresh on each access and casts it to uint.
			_curInsValue = (uint)Singleton<UnitManager>.instance.curExp;
			return (uint)_curInsValue;
		}
	}
	public ushort CurrentHpValue
	{
		get
		{
			_curHpValue = (uint)Singleton<UnitManager>.instance._mainPlayer.SelfData.currentHp;
			// The ushort cast keeps only the low 16 bits; for example, 70000 becomes 4464.
			return (ushort)_curHpValue;
		}
	}
	public ushort CurrentMpValue
	{
		get
		{
			// Each deliriousCount is worth 45. With currentDelirious at 0 the result is
			// deliriousCount * 45. Otherwise currentDelirious replaces the last 45: a count of 3
			// with current 20 gives 20 + 90 = 110, while current 0 gives 135.
			if (Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious == 0)
			{
				_curMpValue = (uint)(Singleton<UnitManager>.instance._mainPlayer.SelfData.deliriousCount * 45);
			}
			else
			{
				_curMpValue = (uint)(Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious + (Singleton<UnitManager>.instance._mainPlayer.SelfData.deliriousCount * 45 - 45));
			}
			return (ushort)_curMpValue;
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Once any card is collected, the all-kill tip is hidden.
		if (Singleton<BagManager>.instance.resultGetItemCount > 0) {
			allKillTipLabel.SetActive(false);
		}
		// Once the collected count reaches cardItem.Count, the title and pass button appear after
		// more than 0.5 unscaled seconds, and only once. With an empty cardItem list this holds
		// from the first frame.
		if (Singleton<BagManager>.instance.resultGetItemCount >= cardItem.Count && !haveShow)
		{
			showFinidhTime += Time.unscaledDeltaTime;
			if(showFinidhTime>0.5f)
			{
				haveShow = true;
				showFinidhTime = 0;
				title.SetActive(true);
				passLevel.SetActive(true);
			}
		}
		// Hidden on every frame while this screen exists.
		Singleton<panelFight>.instance.SPTip.SetActive(false);
	}

	IEnumerator Init()
	{
		title.SetActive(true);
		Singleton<AudioManager>.instance.PlayShort("Audio_UI_Count_00",false,false);
		yield return new WaitForSeconds(0.8f);
		insKuang.SetActive(true);
		Singleton<AudioManager>.instance.PlayShort("Audio_UI_Count_01",false,false);
		yield return new WaitForSeconds(0.8f);
		curlevelINS.gameObject.SetActive(true);
		// When skill 20 is open and roleTypeId is not 2, the first effect value is shown as bonus
		// INS, added through SetInsValue, and counted up from 0. int.Parse throws if that value is
		// not numeric.
		if(Singleton<DataManager>.instance.CurrentSkillIsOpen(20)&&Singleton<UnitManager>.instance.roleTypeId!=2)
		{
			ProtoSkillInfo skillInfo = Singleton<ProtoManager>.instance.protoSkillInfoMgr.get(20);
			additionInsObj.SetActive(true);
			additionInsValue.text = skillInfo.skillEffectValue[0];
			Singleton<panelFight>.instance.SetInsValue(int.Parse(skillInfo.skillEffectValue[0]));
			if(addSkillInsCorotine!=null)
			{
				StopCoroutine(addSkillInsCorotine);
			}
			addSkillInsCorotine = StartCoroutine(ShowCurInsValue(additionInsValue,0,int.Parse(skillInfo.skillEffectValue[0])));
		}else{
			additionInsObj.SetActive(false);
		}
		// A non-positive curLevelIns is clamped to 0 and shown directly, with no count-up.
		if(Singleton<panelFight>.instance.curLevelIns<=0)
		{
			Singleton<panelFight>.instance.curLevelIns = 0;
			curlevelINS.text = Singleton<panelFight>.instance.curLevelIns.ToString();
		}else{
			if(addInsCorotine!=null)
			{
				StopCoroutine(addInsCorotine);
			}
			addInsCorotine = StartCoroutine(ShowCurInsValue(curlevelINS,0,Singleton<panelFight>.instance.curLevelIns));
		}
		yield return new WaitForSeconds(0.8f);
		youKilledObj.SetActive(true);
		yield return new WaitForSeconds(0.8f);
		Protoinstance_level instanceLevel = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
		// handInfo is indexed by hero position, so it needs at least as many entries as heroList.
		for (int i = 0; i < instanceLevel.heroList.Count; i++)
		{
			yield return new WaitForSeconds(0.4f);
			handInfo[i].gameObject.SetActive(true);
			Singleton<AudioManager>.instance.PlayShort("Audio_A01_end01",false,false);
			handInfo[i].SetHeadInfo(instanceLevel.heroList[i]);
			
			// A hero counts as killed when its id is a key in dieMonstorDropItems.
			if (Singleton<panelFight>.instance.dieMonstorDropItems.ContainsKey(instanceLevel.heroList[i]))
			{
				handInfo[i].SetNoKillMonstor(false);
			}
			else
			{
				handInfo[i].SetNoKillMonstor(true);
			}

		}
		yield return new WaitForSeconds(0.8f);
		allKillName.SetActive(true);
		Singleton<AudioManager>.instance.PlayShort("Audio_UI_Count_02",false,false);
		yield return new WaitForSeconds(0.8f);
		finishObj.SetActive(true);
		List<int> npcidList = new List<int>();
		// Only keys between 300000 and 400000 (both exclusive) or above 900000 are counted. The
		// all-kill branch is taken only when that count equals the number of level heroes.
		foreach (var item in Singleton<panelFight>.instance.dieMonstorDropItems)
		{if (( item.Key > 300000 && item.Key < 400000)||item.Key>900000)
			{
				npcidList.Add(item.Key);
			}      
		}
		if (npcidList.Count == instanceLevel.heroList.Count)
		{
			noGet.SetActive(false);
			Singleton<AudioManager>.instance.PlayShort("Audio_UI_Count_YES",false,false);
			allkillList.SetActive(true);
			// On an all-kill, each card draws a random item and gets its collider enabled so it
			// can be clicked. Collected cards then raise resultGetItemCount, which Update checks.
			for (int i = 0; i < cardItem.Count; i++)
			{
				yield return new WaitForSeconds(0.4f);
				cardItem[i].gameObject.SetActive(true);
				Singleton<AudioManager>.instance.PlayShort("Audio_UI_Count_Card_Born",false,false);
				int itemId = Singleton<BagManager>.instance.RandomItem();
				cardItem[i].SetItemInfo(itemId);
				cardItem[i].GetComponent<BoxCollider2D>().enabled = true;
			}
			ioo.audioManager.PlayShort("Audio_UI_Melody_YES",false,false);
			allKillTipLabel.SetActive(true);
		}
		else
		{
			noGet.SetActive(true);
			Singleton<AudioManager>.instance.PlayShort("Audio_UI_Count_NO",false,false);
			allkillList.SetActive(true);
			// Without an all-kill, the cards are shown with colliders disabled. The pass button is
			// then shown here directly instead of waiting for Update's collected-count check.
			for (int i = 0; i < cardItem.Count; i++)
			{
				yield return new WaitForSeconds(0.4f);
				cardItem[i].NoClick();
				cardItem[i].gameObject.SetActive(true);
				cardItem[i].GetComponent<BoxCollider2D>().enabled = false;
				Singleton<AudioManager>.instance.PlayShort("Audio_UI_Count_Card_Born",false,false);
			}
			yield return new WaitForSeconds(1f);
			notAllKillName.SetActive(true);
			ioo.audioManager.PlayShort("Audio_UI_Melody_NO",false,false);
			yield return new WaitForSeconds(0.4f);
			passLevel.SetActive(true);
		}
	}

	/// <summary>
	/// args[0] is the amount just added, and curLevelIns already includes it. With curLevelIns at
	/// 150 and args[0] at 30, the label counts from 120 to 150. Any running count-up and its
	/// looping sound are stopped first.
	/// </summary>
	void ChangeInsValue(object[] args){
		Debug.LogWarning ("###################" + args [0].ToString ());
		int oldValue = (Singleton<panelFight>.instance.curLevelIns - (int)args[0]);
		if(addInsCorotine!=null)
		{
			StopCoroutine(addInsCorotine);
			if(insCountAudio) Destroy(insCountAudio);
		}
		addInsCorotine = StartCoroutine(ShowCurInsValue(curlevelINS,oldValue,Util.GetArgs<int>(args,0)));
	}

	/// <summary>
	/// Over one second of scaled time the label shows oldValue + addValue * progress. Progress is
	/// computed before the timer advances, so the first frame shows oldValue. With oldValue 0 and
	/// addValue 100, the label shows 50 at half a second.
	/// </summary>
	IEnumerator ShowCurInsValue(UILabel label , int oldValue , int addValue){
		GameObject insAudio = new GameObject("Audio_UI_Count_Score");
		Singleton<AudioManager>.instance.PlayShortOnObj(insAudio,"Audio_UI_Count_Score",true,false);
		// Only the curlevelINS sound is tracked; the skill-bonus sound is left to finish with its
		// own coroutine.
		if(label == curlevelINS) insCountAudio = insAudio;
		float prgress = 0f;
		float time = 1f;
		float timer = 0f;
		while (prgress<time){
			prgress = timer / time;
			timer += Time.deltaTime;
			int value = (int)((float)oldValue + (float)addValue* prgress);
			label.text = value.ToString();
			yield return 0;
		}

		if(insAudio){
			Destroy(insAudio);
		}
		// The last loop pass can overshoot when progress goes past 1, so the exact sum is written
		// at the end.
		label.text = (oldValue+addValue).ToString();
	}




	/// <summary>
	/// resultGetItemCount is reset to 0 so the next result screen starts its count fresh.
	/// </summary>
	public void OnClickPassBtn()
	{
		Debug.LogWarning("all exp " + Singleton<UnitManager>.instance.curExp);
		SendMessageToServer();
		PlayerAnimController.instance.OverLevelOpenNext();
		Singleton<BagManager>.instance.resultGetItemCount = 0;
        
        ioo.uiManager.DeletAllBoold();
	}

	/// <summary>
	/// Every local setter runs before ClentToServer, so the final call sees all the updated values.
	/// </summary>
	private void SendMessageToServer()
	{
		SavaDataToLocal();
		SendInsResult();
		SendHpResult();
		SendMpResult();
		SendPassLevelID();
		SendCageInfo();
		SaveMaterilToLacal();
		Singleton<DataManager>.instance.ClentToServer();
	}
	private void SendInsResult()
	{
		ioo.dataManager.SetTotalInsValue((int)CurrentInsValue);
		ioo.dataManager.RefreshLocalIns();
	}

	private void SendHpResult()
	{
		Debug.LogWarning("currentHp: " + CurrentHpValue);
		ioo.dataManager.SetLocalHp(CurrentHpValue);
		ioo.dataManager.playerAttr.hpValue = CurrentHpValue;
	}
	private void SendMpResult()
	{
		Debug.LogWarning(" mp :" + CurrentMpValue);
		ioo.dataManager.SetLocalMp(CurrentMpValue);
		ioo.dataManager.playerAttr.RefreshMp(CurrentMpValue);
	}

	private void SendPassLevelID()
	{
		Debug.LogWarning(" currleveiD" + ioo.sceneManager.currentSceneId);
		// The level string is stored only for scenes not already in KB_OpenScenIdList. Scene
		// 101011 also stores 101012 through SendSpecialLevelID.
		if(!Singleton<DataManager>.instance.KB_OpenScenIdList.Contains((uint)ioo.sceneManager.currentSceneId)){
			ioo.dataManager.SetLocalLevelStr(ioo.sceneManager.currentSceneId);
		}
		if (ioo.sceneManager.currentSceneId == 101011)
		{
			SendSpecialLevelID();
		}
		ioo.dataManager.RefreshLocalLevel();
	}
	private void SendSpecialLevelID()
	{
		int spcilId = 101012;
		ioo.dataManager.SetLocalLevelStr(spcilId);
	}
	void SendCageInfo()
	{
		int cageId =ioo.protoManager.Protoinstance_levelMgrTable.get(ioo.sceneManager.currentSceneId).curLevelQiulongId;
		// Nothing is written when the level has no cage id (0) or when the scene is 101011.
		if(cageId==0 || ioo.sceneManager.currentSceneId == 101011)
		{
			return;
		}
		
		ioo.dataManager.SetQiulongInfoAllStr(cageId, Singleton<DataManager>.instance.GetQiuLongInfo(cageId));
	}
	private void SavaDataToLocal()
	{
		for (int i = 0; i < Singleton<panelFight>.instance.saveIdToLocal.Count; i++)
		{
			PlayerAnimController.instance.SetResultState(Singleton<panelFight>.instance.saveIdToLocal[i]);
		}
	}
	private void SaveMaterilToLacal()
	{
		int cageId = ioo.protoManager.Protoinstance_levelMgrTable.get(ioo.sceneManager.currentSceneId).curLevelQiulongId;
		// curMaterialDelect is indexed in step with curLaolongId, so it must be at least as long.
		// Each id adds 1 material to the current cage and deletes the matching bag equipment.
		for (int i = 0; i < Singleton<panelFight>.instance.curLaolongId.Count; i++)
		{
			Singleton<DataManager>.instance.SetQiuLongMaterial(cageId, Singleton<panelFight>.instance.curLaolongId[i].ToString(), 1);
			Singleton<panelFight>.instance.DeleteBagEquipInfo(Singleton<panelFight>.instance.curMaterialDelect[i]);
		}
	}
}
