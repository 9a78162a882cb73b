/*
 * Drives a head-up panel that follows a target in the 3D world. Update places it above the target
 * each frame through WorldToUI. For NPCs (billBoardType 2) it also runs an HP bar whose follow
 * slider eases toward the real value. UpdateHpSlider is the entry point for a hit: it builds a
 * floating hint label and refreshes HP, and that refresh raises isHurt. The per-frame checks use
 * isHurt to show the panel and then hide it after hideBillboardTime. The timer field is shared by
 * the HP-hide countdown and the short counter-attack tag, and RefreshHpSlider and ShowFanjiTag
 * each turn off the other's object, so normally only one of the two advances it.
 */
using UnityEngine;
using System.Collections;


public class PanelBillboard : MonoBehaviour
{
	//单例
	private static PanelBillboard _instance;
	public static PanelBillboard instance {
		get {
			return _instance;
		}
	}

	/// <summary>
	/// Extra height added on top of the NPC's billboard_height when placing the damage hint.
	/// </summary>
	private const float HINT_ADD_HEIGHT = 0.7f;

	public Transform targetObj;
	public UISlider hpSlider;
	public UILabel nameLabel;
	public UISprite nameBG;
	public UISprite TypeIcon;
	public UISlider hpFollowSlider;
	public GameObject fanjiTag;
	public TweenAlpha fanjiTagAlpha;
	public TweenScale fanjiTagScale;
	public TweenAlpha fanjiBgAlpha;
	public TweenScale fanjiBgScale;
	public GameObject hpObj;

	private GameObject _billboardObj;
	/// <summary>
	/// Read once in Start: 3 treats the target as a player and 2 as an NPC, so it must be set
	/// before Start runs.
	/// </summary>
	[HideInInspector] public int billBoardType = 3;
	
	/// <summary>
	/// Reference camera distance used by RefreshBillboardPosition to compute a scale ratio.
	/// </summary>
	private float _distance = 6;
	private float _timeCounter;
	private PlayerController _controller;
	private NpcController _NPC_Controller;
	private NPC _NpcInfo;
	private CharacterController _characterController;
	private Vector3 _mScale;

	public float hideBillboardTime = 2;
	private float timer;
	public bool isHurt = false;

	#region 启动、初始化功能
	void Awake()
	{
		_instance = this;

		_billboardObj = gameObject;

		hpSlider.value = 1;
		hpFollowSlider.value = 1;

		float scale = Singleton<UIManager>.instance.scaleValue;
		_mScale = new Vector3(scale, scale, scale);
	}

	void Start()
	{
		// Any value other than 3 or 2 caches neither controller, and later NPC-only paths are
		// skipped because they also check for type 2.
		if(billBoardType == 3)
		{
			_controller = targetObj.gameObject.GetComponent<PlayerController>();
			_initPlayerNoFightBillboard();
		}
		else if (billBoardType == 2)
		{
			_NpcInfo = targetObj.gameObject.GetComponent<NPC>();
			_NPC_Controller = targetObj.gameObject.GetComponent<NpcController>();
			_initNPCBillboard();
		}
		// Cached for UpdateHpSlider, which copies its height into each hint label.
		_characterController = targetObj.gameObject.GetComponent<CharacterController>();

		UIAtlas boldRes = ioo.uiManager.GetAtlasResource("Atlas_Public_F");
		nameBG.atlas = boldRes;
		boldRes = null;
	}
	#endregion


	#region 每帧检测、运行时功能
	void Update()
	{
		if (hpObj.activeSelf)
			_countingTime();
		if (fanjiTag.gameObject.activeSelf)
			ShowTime();

		RefreshBillboardPosition();
	}
	/// <summary>
	/// Projects through the main camera to screen pixels, then back through the current UI camera
	/// into UI world space. Setting z to 0 keeps the result on the UI plane.
	/// </summary>
	public static Vector3 WorldToUI(Vector3 point)
	{
		Vector3 pos = Camera.main.WorldToScreenPoint(point);
		Vector3 UIPos = UICamera.currentCamera.ScreenToWorldPoint(pos);
		UIPos.z = 0;
		return(UIPos);
	} 
	#endregion


	#region 私有/局部功能
	void _initPlayerNoFightBillboard()
	{
		hpSlider.gameObject.SetActive(false);
		hpFollowSlider.gameObject.SetActive(false);

		int _playerProtoId = Singleton<HeroAttrMgr>.instance.AllProtoIdValue[_controller.playerEntityID];
		Protohero_create _protoData = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(_playerProtoId);

	}
	void _initNPCBillboard()
	{
		hpSlider.gameObject.SetActive(true);
		hpFollowSlider.gameObject.SetActive(true);

		int _npcProtoId = _NpcInfo.protoID;
		string _npcName = ioo.protoManager.ProtoMonstorInfoMgrTabel.get(_npcProtoId).monsterName;
		nameLabel.text = _npcName;

	}

	void _countingTime()
	{
		timer += Time.deltaTime;
		if (billBoardType == 2)
		{
	
			// isHurt is raised by RefreshHpSlider and consumed here once: the panel is reactivated
			// and the countdown restarts from 0.
			if (isHurt)
			{
				base.gameObject.SetActive(true);
				timer = 0;
				isHurt = false;
			}
			// timer counts up from the last hit, so the panel hides hideBillboardTime seconds after it.
			if (timer > hideBillboardTime && !isHurt)
			{
				base.gameObject.SetActive(false);
			}
		}
	}

	void ShowTime()
	{
		timer += Time.deltaTime;
		if (billBoardType == 2)
		{
			// Once the counter-attack tag has been visible for more than 0.3 s, an NPC panel
			// deactivates itself and the shared timer restarts.
			if (timer > 0.3f)
			{
				base.gameObject.SetActive(false);
				timer = 0;
			}
		}
	}
	#endregion


	#region 对外提供功能
	public void UpdateHpSlider(int hurtValue, int type, bool bCritical, bool bSameType, bool bMolingSameTypeHurt = false)
	{
		_timeCounter = Time.time;
		
		// Only type 2 does anything. A zero hit that is not same-type shows an immune hint and
		// leaves HP untouched. Any other hit refreshes HP, and a critical hit flies to the top
		// right instead of the top.
		if (type == 2)
		{
			HintLabelData _hintLabelData = new HintLabelData();
			Vector3 _hintPosition = targetObj.position;
			_hintPosition.y += _NPC_Controller.npcInfo.billboard_height;
			_hintPosition.y += HINT_ADD_HEIGHT;
			var screenPos = WorldToUI(_hintPosition);
			_hintLabelData.position = screenPos;
			_hintLabelData.type = HintLabelData.HintType.NPC;
			if (hurtValue == 0 && !bSameType)
			{
				_hintLabelData.bIsImmune = true;
				_hintLabelData.flyingPos = HintLabelData.FlyingPos.Top;
			}
			else
			{
				RefreshHpSlider();
				
				_hintLabelData.bIsCritical = bCritical;
				_hintLabelData.bIsSameType = bSameType;
				_hintLabelData.contentNum = hurtValue;
				if (_hintLabelData.bIsCritical)
				{
					_hintLabelData.flyingPos = HintLabelData.FlyingPos.TopRight;
				}
				else
				{
					_hintLabelData.flyingPos = HintLabelData.FlyingPos.Top;
				}
			}
			_hintLabelData.targetHeight = _characterController.height;
			panelHintHolder.instance.SetHintLabel_Fight(_hintLabelData, bMolingSameTypeHurt);
		}
	}
	public void RefreshHpSlider()
	{
		base.gameObject.SetActive(true);
		hpObj.SetActive(true);
		fanjiTag.gameObject.SetActive(false);
		// Fetches the NPC lazily for an NPC panel whose Start has not cached it yet.
		if (_NpcInfo == null && billBoardType == 2)
		{
			_NpcInfo = targetObj.GetComponent<NPC>();
			float sliderValue = (float)(_NpcInfo.SelfData.currentHp) / _NpcInfo.SelfData.selfData.m_allHP;
			hpSlider.value = sliderValue;
			StartCoroutine(RefreshFollowSlider(hpFollowSlider, hpFollowSlider.value, sliderValue, 0.8f));
			isHurt = true;

			if (_NpcInfo.SelfData.currentHp <= 0)
			{
				StartCoroutine(DestoryBlood());
			}
		}
		if (_NpcInfo != null)
		{
			// The bar shows the current HP as a fraction, for example 300 / 1200 = 0.25. The main
			// slider jumps straight to that value while the follow slider animates from wherever
			// it currently sits.
			float sliderValue = (float)(_NpcInfo.SelfData.currentHp) / _NpcInfo.SelfData.selfData.m_allHP;

			hpSlider.value = sliderValue;
			StartCoroutine(RefreshFollowSlider(hpFollowSlider, hpFollowSlider.value, sliderValue, 0.8f));
			isHurt = true;

			if (_NpcInfo.SelfData.currentHp <= 0)
			{
				StartCoroutine(DestoryBlood());
			}
		}
	}

	/// <summary>
	/// 显示反击提示
	/// </summary>
	public void ShowFanjiTag()
	{
		// Zeroing the timer makes ShowTime measure its 0.3 s from this call.
		timer = 0;
		hpObj.SetActive(false);
		fanjiTag.gameObject.SetActive(true);
		fanjiTagAlpha.ResetToBeginning();
		fanjiTagAlpha.Play();
		fanjiTagScale.ResetToBeginning();
		fanjiTagScale.Play();
		fanjiBgAlpha.ResetToBeginning();
		fanjiBgAlpha.Play();
		fanjiBgScale.ResetToBeginning();
		fanjiBgScale.Play();
	}
	IEnumerator DestoryBlood()
	{
		// After 1.5 s, asks uiManager to delete the entry keyed by this NPC's data id.
		yield return new WaitForSeconds(1.5f);
		ioo.uiManager.DeleteSingleBoold(_NpcInfo.SelfData.selfData.id);
	}

	IEnumerator RefreshFollowSlider(UISlider slider, float start, float target, float speed)
	{
		// The local timer shadows the field and is only this coroutine's clock. Progress runs from
		// 0 to 1 at speed per second, so a speed of 0.8 takes about 1.25 s.
		float prgress = 0;
		float time = 1;
		float timer = 0;

		while (prgress < time)
		{
			prgress = timer / time;
			timer += Time.deltaTime * speed;
			slider.value = start + (target - start) * prgress;

			yield return 0;
		}

		// The last loop step can use a progress above 1, so the slider is snapped exactly to
		// target here.
		slider.value = target;
	} 
	#endregion


	#region 对外提供功能  更新头顶血槽的位置
	public void RefreshBillboardPosition()
	{
		if (targetObj == null)
		{
			return;
		}
		// When the camera is exactly _distance units away, the ratio is exactly 1 and the panel
		// keeps its previous position for that frame.
		float scale = _distance / Vector3.Distance(targetObj.position, Camera.main.transform.position);

		if (scale == 1)
		{
			return;
		}

		//只是当前对象头顶上部的中点
		Vector3 _targetPos = targetObj.transform.position;
		// Anchors the panel 2.2 units above the target's pivot.
		_targetPos.y += 2.2f;
		var _newscreenPos = WorldToUI(_targetPos);
		_billboardObj.transform.position = _newscreenPos;
		// The scale is reapplied every frame from UIManager's current scaleValue.
		_billboardObj.transform.localScale = new Vector3(Singleton<UIManager>.instance.scaleValue, Singleton<UIManager>.instance.scaleValue, Singleton<UIManager>.instance.scaleValue);

	} 
	#endregion

}
