/*
 * Runs the item inspection tip. SetModelControll hides the joystick, instantiates the item's
 * prefab under modelParent and fills the labels. After half a second, ShowSecondSurvey blurs the
 * camera, sets up the survey and close buttons from rotationLimit and pauses the game with
 * timeScale 0. Each frame RotationModel turns mouse drags into yaw and tilt; while the yaw is
 * inside the rotationLimit window, the survey button is wired to ModelSurvey, which shows the
 * description list and records the item. SetLabelText and SetNextTips chain text pages through
 * nextTipId, and OnClickCloseBtn undoes the blur, the pause, and the joystick and button changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TipsModelController : Singleton<TipsModelController>
{

	public GameObject tipsLabel;
	
	public GameObject modelParent;
	
	public GameObject bagItemIcon;
	public GameObject headIcon;

	public GameObject closeBtn;
	
	public GameObject littleTips;

	public UILabel topTipsLabel;
	
	public UILabel topContent;
	
	public GameObject listTips;

	public GameObject nextTip;

	public int nextTipId;
	public UILabel labelTxt;

	//文本数组
	public List<GameObject> listTipLabel = new List<GameObject>();

	public int LableTextID;

	[HideInInspector]
	public bool isSetBlurRadius = true;
	
	public bool isModle;
	
	/// <summary>
	/// Sign of the last horizontal drag larger than 1 pixel. A drag the other way resets precent to
	/// 0.
	/// </summary>
	private float lastRotation = 1;

	/// <summary>
	/// Mouse position from the previous held frame. Vector3.zero marks a fresh press, so nothing
	/// turns on its first frame.
	/// </summary>
	private Vector3 lastpoint = new Vector3(0, 0, 0);

	private float precent = 0f;

	private GameObject obj;

	private ProtoitemMessage protoItemMsg;
	
	private float rotationY = 0.0f;

	private float precent_x = 0f;
	
	private int curNpcId;
	
	private bool isShow;
	
	/// <summary>
	/// Set by the first SetModelControll. Later calls on this instance only hide the joystick and
	/// return.
	/// </summary>
	private bool isSecond;
	
	private int count;
		
	void Awake()
	{
		Singleton<TipsModelController>._instance = this;
	}

	public void SetLabelText(int languageID, bool activeNextBtn = true, string content = "")
	{
		// The item ID is the first four decimal digits of curSurveyItemId; for example, 12345678
		// gives 1234. An ID with fewer than four digits makes Substring throw.
		if (Singleton<panelFight>.instance.curSurveyItemId != 0)
		{
			int itemId = int.Parse(Singleton<panelFight>.instance.curSurveyItemId.ToString().Substring(0, 4));
			ProtoitemMessage protoItemMsg = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(itemId);
			// Type 2 shows no icon. Type 3 gets the knife sprite, and every other type gets the
			// fire sprite.
			if (protoItemMsg.itemType != 2)
			{
				bagItemIcon.SetActive(true);
				bagItemIcon.GetComponent<UISprite>().atlas = Singleton<UIManager>.instance.GetAtlasResource("Atlas_Icon_KB");
				if (protoItemMsg.itemType == 3)
				{
					bagItemIcon.GetComponent<UISprite>().spriteName = "Fight_Icon_knife0";
				}
				else 
				{
					bagItemIcon.GetComponent<UISprite>().spriteName = "Fight_Icon_fire0";
				}
			}
		}
		
		nextTip.gameObject.SetActive(activeNextBtn);
		
		// Non-empty content is shown as given. Only empty content looks up languageID, stores it
		// in LableTextID and chains its nextCharacter page.
		if (string.IsNullOrEmpty(content))
		{
			ProtolanguageKB languageData = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(languageID);

			//设置除了答题模式之外的语言结构
			LableTextID = languageID;
			if (Singleton<panelFight>.instance.curSurveyItemId != 0)
			{
				int itemId = int.Parse(Singleton<panelFight>.instance.curSurveyItemId.ToString().Substring(0, 4));
				ProtoitemMessage protoItemMsg = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(itemId);
				// For type 1 items, the word num in the text is replaced with xingKuangCount.
				if (protoItemMsg.itemType == 1)
				{
					labelTxt.text = languageData.character.Replace("num", Singleton<panelFight>.instance.xingKuangCount.ToString());
				}
				else
				{
					labelTxt.text = languageData.character;
				}
			}
			else
			{
				labelTxt.text = languageData.character;
			}
			SetNextTips(languageData.nextCharacter);
		}
		else 
		{
			labelTxt.text = content;
		}
	}

	//设置无任何id模式的语言结构(目前只有二三次npc现场拉习惯处用到)
	public void SetLabelText(string language, string title, string topContentStr, bool noTween = false)
	{
		if (noTween)
		{
			// Forces every child tweener, inactive ones included, to its end state with zero
			// duration and unit scale, so the panel appears at once.
			UITweener[] tweens = this.gameObject.GetComponentsInChildren<UITweener>(true);
			for (int i = 0; i < tweens.Length; i++)
			{
				tweens[i].tweenFactor = 1;
				tweens[i].duration = 0;
				tweens[i].transform.localScale = Vector3.one;
			}
		}
		
		topTipsLabel.gameObject.SetActive(true);
		topContent.gameObject.SetActive(true);
		
		topTipsLabel.text = title;
		
		topContent.text = topContentStr;
		
		// With a non-empty language string, ID 0 is never looked up and the next button stays
		// hidden.
		SetLabelText(0, false, language);
	}

	public void SetNextTips(int nextId = 0)
	{
		count++;
		nextTipId = nextId;
		// Only a non-zero nextId shows the next button; OnClickNextBtn then opens that page.
		if (nextId != 0)
		{
			nextTip.SetActive(true);
		}
		else
		{
			nextTip.SetActive(false);
		}
	}
	
	void OnClickNextBtn()
	{
		// Shows nextTip first; SetNextTips inside SetLabelText then hides it again if the new page
		// has no follower.
		SetLabelText(nextTipId);
	}
	
	public void SetModelNpcID(int npcid)
	{
		curNpcId = npcid;
		protoItemMsg = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(npcid);

		SetListTipLabel();
	}
	
	//从npc调用的调查方法
	//参数为调查物品的Id
	public void SetModelControll(int npcId)
	{
		panelJoystick.instance.gameObject.SetActive(false);
		panelJoystick.instance.openBagBtn.SetActive(false);
		
		//二次调查的话
		if (isSecond)
		{
			return;
		}

		curNpcId = npcId;
		protoItemMsg = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(npcId);
		
		// Type 1 items load their prefab through GetEffectResource, and all other types through
		// GetMarterResource.
		if (protoItemMsg.itemType == 1)
		{
			obj = Instantiate(Singleton<UIManager>.instance.GetEffectResource(protoItemMsg.prefebName)) as GameObject;
		}
		else
		{
			obj = Instantiate(Singleton<UIManager>.instance.GetMarterResource(protoItemMsg.prefebName)) as GameObject;
		}
		obj.transform.parent = modelParent.transform;
		obj.transform.localPosition = new Vector3(protoItemMsg.positon_parent.x, protoItemMsg.positon_parent.y, 0f);
		obj.transform.localScale = new Vector3(protoItemMsg.scale_parent, protoItemMsg.scale_parent, protoItemMsg.scale_parent);
		obj.transform.localRotation = Quaternion.Euler(protoItemMsg.rotation_parent);
		
		Singleton<UIManager>.instance.SetLayer(obj, "UI", true);
		//设置文本
		SetListTipLabel();
		
		StartCoroutine(ShowSecondSurvey());
		isSecond = true;
		isModle = true;
		Singleton<panelFight>.instance.ShowHideSkillBtn(false);

		//关闭爨龙颜解除恐惧
		Singleton<panelFight>.instance.IsHideDieBtn = true;
	}
	
	//模型出来之后，调整按钮的位置和开启旋转功能
	//并且暂停人物动作和场景的动画
	IEnumerator ShowSecondSurvey()
	{

		panelJoystick.instance.gameObject.SetActive(false);
		// WaitForSeconds runs on scaled time, so the game is paused only after this wait. Pausing
		// first would leave the coroutine waiting with no end.
		yield return new WaitForSeconds(0.5f);

		if (isSetBlurRadius)
		{
			Camera.main.GetComponent<CameraEffect>().blurRadius = 5f;
		}
		//新手教学2的灯笼被点击开，显示的特殊显示
		if (protoItemMsg.rotationLimit[0] == 0 && protoItemMsg.rotationLimit[1] == 360)
		{
			// A 0 to 360 window counts as always open: the survey button is wired to ModelSurvey
			// at once and the close button is hidden. isShow keeps RotationModel from rewiring the
			// button.
			isShow = true;

			Singleton<panelFight>.instance.SetSurveyBtnPos(1);
			closeBtn.SetActive(false);
			Singleton<panelFight>.instance.surveyBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(ModelSurvey));
			Singleton<panelFight>.instance.surveyBtn.GetComponent<UIEventsToPlaymakerFSM>().enabled = false;
		}
		//完全无角度限制调查
		else if (protoItemMsg.rotationLimit[0] == 0 && protoItemMsg.rotationLimit[1] == 0)
		{
			// A 0 to 0 window means there is no survey step: the survey button is hidden and the
			// close button shown.
			isShow = true;

			Singleton<panelFight>.instance.surveyBtn.SetActive(false);
			closeBtn.SetActive(true);
			panelJoystick.instance.isShowSprite(false);
			Singleton<panelFight>.instance.surveyBtn.GetComponent<UIButton>().onClick.Remove(new EventDelegate(ModelSurvey));
		}
		else 
		{
			// Any other window leaves the survey button to RotationModel, which wires it while the
			// yaw lies strictly between rotationLimit[0] and rotationLimit[1].
			closeBtn.SetActive(false);
		}
		Time.timeScale = 0f;
	}

	void OnDestroy()
	{
		isModle = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Singleton<panelFight>.instance.SPTip.SetActive(false);
		RotationModel();
	}

	/// <summary>
	/// Drag to spin: horizontal drags build up precent in [-1, 1], and each frame adds precent ×
	/// 180 degrees of yaw. Vertical drags tilt modelParent by between -18 and 9 degrees. Drags are
	/// timed in unscaled time, as the inspection holds timeScale at 0.
	/// </summary>
	void RotationModel() 
	{
		if (listTips.activeSelf)
		{
			return;
		}
		//一定要仔细判断
		if (obj != null && Input.GetMouseButton(0))
		{
			Vector3 delta = Input.mousePosition - lastpoint;
			if (Mathf.Abs(delta.x) > 1f && (lastpoint != Vector3.zero))
			{
				// A reversal of drag direction zeroes precent, so the spin does not carry over
				// from the previous direction.
				if (lastRotation == 1f && delta.x < -1f || lastRotation == -1f && delta.x > 1f)
				{
					precent = 0;
				}
				
				Vector3 normalizePoint = Vector3.Normalize(delta);
				if (Vector3.Dot(normalizePoint, Vector3.left) > 0)
				{
					// Left drags raise precent and right drags lower it. Example: a 50-pixel left
					// drag at 60 fps adds 1/60 × 50 × 0.004 ≈ 0.0033, turning the model about 0.6
					// degrees that frame.
					precent += Time.unscaledDeltaTime * 1f * delta.magnitude * 0.004f;
				}
				else if (Vector3.Dot(normalizePoint, Vector3.right) > 0)
				{
					precent -= Time.unscaledDeltaTime * 1f * delta.magnitude * 0.004f;
				}
				precent = Mathf.Clamp(precent, -1, 1);
				
				rotationY += precent * 180;
				// Brings rotationY into 0 to 360. For example, 400 becomes 40, and -370 becomes
				// -10 and then 350.
				if (rotationY > 360 || rotationY < -360)
				{
					rotationY %= 360;
				}
				
				if (rotationY < 0)
				{
					rotationY += 360;
				}
				
				//超出旋转范围，使模型位置调整到较近的限制角度
				if (rotationY < protoItemMsg.rotationMaxValue[0] && rotationY > protoItemMsg.rotationMaxValue[1])
				{
					// rotationMaxValue[1] to rotationMaxValue[0] is a forbidden band, and a yaw
					// inside it snaps to the nearer edge, with ties going to [0]. Example: with a
					// band of 60 to 300 and a yaw of 100, the distances are 200 against 40, so the
					// yaw becomes 60.
					if (protoItemMsg.rotationMaxValue[0] - rotationY <= rotationY - protoItemMsg.rotationMaxValue[1])
					{
						//往上较近
						rotationY = protoItemMsg.rotationMaxValue[0];
					}
					else
					{
						//往下较近
						rotationY = protoItemMsg.rotationMaxValue[1];
					}
				}
				obj.transform.localRotation = Quaternion.Euler(protoItemMsg.rotation_parent.x, rotationY, protoItemMsg.rotation_parent.z);
				
				if (!isShow)
				{
					// This compares the yaw angle in degrees with the survey limits.
					if (rotationY > protoItemMsg.rotationLimit[0] && rotationY < protoItemMsg.rotationLimit[1])
					{
						Singleton<panelFight>.instance.SetSurveyBtnPos(1);
						// Removing before adding keeps ModelSurvey registered only once while the
						// drag stays inside the window.
						Singleton<panelFight>.instance.surveyBtn.GetComponent<UIButton>().onClick.Remove(new EventDelegate(ModelSurvey));
						Singleton<panelFight>.instance.surveyBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(ModelSurvey));
						Singleton<panelFight>.instance.surveyBtn.GetComponent<UIEventsToPlaymakerFSM>().enabled = false;
					}
					else
					{
						Singleton<panelFight>.instance.surveyBtn.SetActive(false);
						Singleton<panelFight>.instance.surveyBtn.GetComponent<UIButton>().onClick.Remove(new EventDelegate(ModelSurvey));
					}
				}
			}
			
			if (Mathf.Abs(delta.y) > 5f && (lastpoint != Vector3.zero))
			{
				Vector3 normalizePoint = Vector3.Normalize(delta);
				// Example: a 100-pixel upward drag at 60 fps adds 1/60 × 2 × 100 × 0.005 ≈ 0.0167
				// to precent_x, tilting modelParent 1.5 degrees.
				if (Vector3.Dot(normalizePoint, new Vector3(0, 1, 0)) > 0)
				{
					precent_x += Time.unscaledDeltaTime * 2f * delta.magnitude * 0.005f;
				}
				else if (Vector3.Dot(normalizePoint, new Vector3(0, -1, 0)) > 0)
				{
					precent_x -= Time.unscaledDeltaTime * 2f * delta.magnitude * 0.005f;
				}
				
				precent_x = Mathf.Clamp(precent_x, -0.2f, 0.1f);
				modelParent.transform.localRotation = Quaternion.Euler(precent_x * 90f, 0, 0);
			}
			
			lastpoint = Input.mousePosition;
			if (delta.x > 1f)
			{
				lastRotation = 1;
			}
			else if (delta.x < -1f)
			{
				lastRotation = -1;
			}
		}
		//停止点击的时候记录重置一下
		if (Input.GetMouseButtonUp(0))
		{
			// Checked outside the held branch, because GetMouseButton is already false on the
			// release frame.
			lastpoint = Vector3.zero;
		}
	}
	
	public void OnClickCloseBtn()
	{
		count = 0;
		// The die button, and for role type 2 the eye button, are restored only while panelFight1
		// is open.
		if (ioo.uiManager.getUIPanelState("panelFight1"))
		{
			Singleton<panelFight>.instance.IsHideDieBtn=false;
            if (Singleton<UnitManager>.instance.roleTypeId == 2)
			{
				PlayerAnimController.instance.ShowEyeBtn(true);
			}
		}

		if (Singleton<UIManager>.instance.getUIPanelState("Tips"))
		{
			Singleton<UIManager>.instance.DestroyUIPanel("Tips");
		}
		if (isSetBlurRadius)
		{
			Camera.main.GetComponent<CameraEffect>().blurRadius = 0f;
			
			panelJoystick.instance.gameObject.SetActive(true);
			panelJoystick.instance.SetTouchSpriteState(false, true);
		}

		if (panelJoystick.instance.openBagBtn)
		{
			panelJoystick.instance.openBagBtn.SetActive(true);
		}

		if (Singleton<panelFight>.instance.surveyBtn)
		{
			Singleton<panelFight>.instance.surveyBtn.GetComponent<UIButton>().onClick.Remove(new EventDelegate(ModelSurvey));
			Singleton<panelFight>.instance.surveyBtn.GetComponent<UIEventsToPlaymakerFSM>().enabled = true;
		}

		if (Singleton<panelFight>.instance.surveyObj)
		{
			Singleton<panelFight>.instance.surveyObj.SetActive(true);
		}

		if (Singleton<panelFight>.instance.survey_Effect)
		{
			Singleton<panelFight>.instance.survey_Effect.SetActive(true);
		}

		//恢复游戏的时间比例
		Time.timeScale = 1;

		if (ioo.uiManager.isOpenRelice)
		{
			panelJoystick.instance.SetTouchSpriteState(true,false);
		}

		// The touch state above is set before this block clears the flag; swapping the two blocks
		// would skip it.
		if (ioo.uiManager.isOpenRelice)
		{
			ioo.uiManager.isOpenRelice = false;
			ioo.uiManager.SetPanelHideOrShow(true, "panelRelicesKB");	
		}
	}
	
	//模型出来之后点击调查效果
	public void ModelSurvey()
	{
		littleTips.SetActive(false);
		listTips.SetActive(true);
		closeBtn.SetActive(true);

		if (!ioo.uiManager.isOpenRelice)
		{
			obj.SetActive(false);
		}
		Singleton<panelFight>.instance.ShowPanelJoystick(false);
		Singleton<panelFight>.instance.surveyBtn.SetActive(false);
		Singleton<panelFight>.instance.surveyBtn.GetComponent<UIButton>().onClick.Remove(new EventDelegate(ModelSurvey));
		if (!PlayerAnimController.instance.surviedItemId.Contains(curNpcId))
		{
			PlayerAnimController.instance.surviedItemId.Add(curNpcId);
		}
	}
	
	//设置提示的内容
	private void SetListTipLabel()
	{
		tipsLabel.GetComponent<UILabel>().text = protoItemMsg.itemName;
		
		// Each label shows one describe entry, and labels past the end of the list are hidden. For
		// item types 6 and 1 the first entry is skipped and the head icon is shown. Example: with
		// three entries and type 1, labels 0 and 1 show entries 1 and 2, and label 2 and beyond
		// are hidden.
		for (int i = 0; i < listTipLabel.Count; i++)
		{
			if (i < protoItemMsg.itemDescribe.Count)
			{
				listTipLabel[i].SetActive(true);
				string tip;
				if (protoItemMsg.itemType == 6 || protoItemMsg.itemType == 1)
				{
					headIcon.GetComponent<UISprite>().atlas = Singleton<UIManager>.instance.GetAtlasResource("Atlas_Icon_KB");
					headIcon.GetComponent<UISprite>().spriteName = protoItemMsg.iconName;
					headIcon.SetActive(true);
					if (i + 1 < protoItemMsg.itemDescribe.Count)
					{
						// Literal backslash-n sequences in the language text become real line
						// breaks.
						tip = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(protoItemMsg.itemDescribe[i + 1]).character.Replace("\\n", "\n");
					}
					else
					{
						listTipLabel[i].SetActive(false);
						tip = string.Empty;
					}

				}
				else
				{
					headIcon.SetActive(false);
					tip = Singleton<ProtoManager>.instance.ProtoLanguageKBMgrTabel.get(protoItemMsg.itemDescribe[i]).character.Replace("\\n", "\n");
				}

				//黑色加粗
				string strMatchB = "M";
				if (tip.Contains(strMatchB))
				{
				}

				//红色加粗
				string strMatchR = "R";
				if (tip.Contains(strMatchR))
				{
				}
				
				listTipLabel[i].GetComponent<UILabel>().text = tip;
				
			}
			else
			{
				listTipLabel[i].SetActive(false);
			}
		}
	}
}
