/*
 * Runs a two-page bag panel. One page lists panelFight.weaponIdList, the other lists
 * BagManager.ListWeaponId(), and a third grid holds combinable materials gathered from both. Start
 * builds seven recycled cells per grid, and setItem fills each cell: it picks the source list from
 * the cell's parent and names the cell with a trailing index that later refreshes parse back.
 * Update polls the mouse through TabBagType, which either follows a horizontal drag by sampling
 * the page tweens directly or flips pages through PlayBagAni, whose odd/even counter decides the
 * direction. The public methods add, use, drop, equip or combine items by editing panelFight's id
 * lists and equipInfoList, the carried weight on PlayerAnimController and, in scene 90101,
 * DataManager's saved records, and then patch the visible cells in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class panelChangeMaterialKBController : MonoBehaviour
{
	public GameObject weapon;

	public UIScrollView scrollView;

	public Transform anchorPosition;

	/// <summary>
	/// Index 0 is the page backed by panelFight.weaponIdList and index 1 the page backed by
	/// BagManager.ListWeaponId(). setItem, OnEnable and the drag code use only these two indexes,
	/// while InitBag fills every entry.
	/// </summary>
	public List<GameObject> typeForBag = new List<GameObject>();

	/// <summary>
	/// Grid for the material page; its cells are named item_weaponMaterial_N and show
	/// materialsList[N].
	/// </summary>
	public GameObject typeForMaterial;

	/// <summary>
	/// Template cloned for the cells of typeForBag[0]; weaponItem2 is cloned for every later page
	/// and materialItem for the material grid.
	/// </summary>
	public GameObject weaponItem;

	public GameObject weaponItem2;

	public GameObject materialItem;

	public GameObject equipOrThrowBtn;

	public GameObject anchorLeft;

	public GameObject anchorRight;

	public UIScrollView scrollView2;

	public GameObject anchor;

	public GameObject anchorBottom;

	public GameObject anchorType2;

	public GameObject anchorType3;

	public GameObject itemStore;

	public GameObject itemStoreBG;

	public GameObject itemDescribTips;

	public GameObject itemPlace;

	/// <summary>
	/// A single marker object; SetCurEquipIcon reparents it, so it sits on at most one cell at a
	/// time.
	/// </summary>
	public GameObject curEquipIcon;

	public GameObject ThrowBtn;

	public GameObject useOrequipBtn;

	public GameObject takeOffBtn;

	public GameObject type2UseBtn;

	public GameObject ItemParent;

	public UILabel weightLabel;

	public UILabel weightLabel1;

	public UILabel WeightLabel_skill_additional;

	public UILabel bagTypeName;

	public UILabel bagTypeNameDown;

	/// <summary>
	/// Update shows exactly one of these two masks: itemMengban while page 1 is current,
	/// equipMengban while page 2 is.
	/// </summary>
	public GameObject equipMengban;

	public GameObject itemMengban;

	private bool isRotate;

	private Vector3 startPosition;

	private Vector3 endPosition;

	/// <summary>
	/// Set when a press starts on a cell of scrollView while page 1 is current; while set,
	/// TabBagType treats mouse motion as a page drag. It is cleared on release, when the first
	/// movement is not horizontal, on a committed flip and by PlayBagAni.
	/// </summary>
	private bool isOnScrollView;

	/// <summary>
	/// Counterpart of isOnScrollView for a press on scrollView2 while page 2 is current.
	/// </summary>
	private bool isOnScrollView2;

	public float speed = 6f;

	/// <summary>
	/// 1 when the first page (scrollView) is current, 2 for the second; TabBagType and PlayBagAni
	/// write it, Update applies it every frame and Reset picks its direction from it.
	/// </summary>
	public int curBagType = 1;

	/// <summary>
	/// Instance id of the selected item, set back to 0 by UseSurveyItem. Cells whose itemRealID
	/// equals it get the selection frame, and RefreshBagData(false) and RefreshBag remove exactly
	/// this id.
	/// </summary>
	public int curChooseItem;

	/// <summary>
	/// Fetched in Awake; InitBag and InitMaterialList register every created cell with it, so Awake
	/// must run before them.
	/// </summary>
	private BaseLua _targetLua;

	private UIPanel scrollViewPanel;

	/// <summary>
	/// Counter whose parity sets the page: PlayBagAni plays the tweens forward to page 2 for odd
	/// values and in reverse to page 1 for even ones. Starting from 0, the first flip makes it 1
	/// (page 2) and the second makes it 2 (page 1).
	/// </summary>
	private int tweenType;

	/// <summary>
	/// Frame that marks the first chosen material, the cell whose itemRealID equals curChooseItem.
	/// </summary>
	public GameObject chooseKuang;

	/// <summary>
	/// Id of the second chosen material; setItem moves chooseAddMaterialobj onto the material cell
	/// with this itemRealID.
	/// </summary>
	public int ClickAddMaterilId;

	public GameObject chooseAddMaterialobj;

	/// <summary>
	/// Rebuilt by SetMaterialList; cell N of the material grid shows entry N.
	/// </summary>
	public List<int> materialsList = new List<int>();

	/// <summary>
	/// These six tweens are cached in OnEnable from anchorLeft, anchorRight and the two page
	/// objects. The position and alpha tweens are sampled directly during a drag, and PlayBagAni
	/// plays all six.
	/// </summary>
	private TweenPosition tweenPosition;

	private TweenPosition rightPositon;

	private TweenAlpha tweenAlpha;

	private TweenAlpha rightAlpha;

	private TweenScale tweenScale;

	private TweenScale rightScale;

	/// <summary>
	/// Mouse position from the previous drag-tracking frame; its difference to the current position
	/// gives the per-frame drag step. It is not reset on press, so the first tracked frame measures
	/// from wherever the last tracked drag ended.
	/// </summary>
	private Vector3 lastpoint;

	/// <summary>
	/// Drag progress from page 1 toward page 2, clamped to 0..1; above 0.6 the flip is committed.
	/// </summary>
	private float precent;

	/// <summary>
	/// Drag progress from page 2 back toward page 1; the tweens are sampled at 1 - turnPrecent.
	/// </summary>
	private float turnPrecent;

	/// <summary>
	/// Handle of the running Reset coroutine, kept so a new release can stop the old one before
	/// starting another.
	/// </summary>
	private Coroutine reset;

	/// <summary>
	/// Mouse position on the first frame the press moved more than 5 pixels horizontally.
	/// isfirstPos lets the direction test run once per press and is set back to true on release.
	/// </summary>
	private Vector3 firstPos;

	private bool isfirstPos = true;

	/// <summary>
	/// Time.time when the press began, used for the 10-second gate on drag following and the
	/// 8-second limit on a release swipe.
	/// </summary>
	private float startTime;

	/// <summary>
	/// Unity runs this after Awake and OnEnable, so _targetLua and the cached tweens already exist
	/// when InitBag builds and registers cells.
	/// </summary>
	private void Start()
	{
		SetLang();
		InitBag(curBagType);
	}

	/// <summary>
	/// Binds localized text to child objects of this panel; each call pairs a child path with a
	/// language table id. Nothing is bound when panelFight has no instance.
	/// </summary>
	private void SetLang()
	{
		if (!(Singleton<panelFight>.instance == null))
		{
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "BagIsFull", 40406);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "firstItemName", 40526);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/UseOrEquipBtn/GameObject", 40412);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/UseOrEquipBtn/GameEN", 40413);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/TakeOffEquipBtn/GameObject", 40414);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/TakeOffEquipBtn/GameEN", 40415);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/ThrowFromBagBtn/GameObject", 40416);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/ThrowFromBagBtn/GameEN", 40417);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/GameObject/GameObject", 40418);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/GameObject/GameEN", 40419);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/CheakOutBtn/GameObject", 40420);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/CheakOutBtn/GameEN", 40421);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/AddAnotherMaterial/GameObject", 40422);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/AddAnotherMaterial/GameEN", 40423);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/CompouBtn/GameObject", 40424);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/EquipOrThrowBtn/CompouBtn/GameEN", 40417);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/Tips/GameObject", 40155);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/Tips/GameEN", 40427);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/CompoundBtn/Cancel/GameObject", 40428);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/CompoundBtn/Cancel/GameEN", 40429);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/CompoundBtn/Confirm/GameObject", 40430);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/CompoundBtn/Confirm/GameEN", 40431);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/CompoundBtn/PutInBox/GameObject", 40432);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/CompoundBtn/PutInBox/GameEN", 40433);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/CannotComponteLabel", 40434);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/OutWeightLabel", 40435);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "AnchorType2/researchEquip/EquipBtn/GameObject", 40412);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "AnchorType2/researchEquip/EquipBtn/GameEN", 40413);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "AnchorType2/researchEquip/ThrowBtn/GameObject", 40438);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "AnchorType2/researchEquip/ThrowBtn/GameEN", 40439);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "AnchorType2/researchEquip/OpenBag/GameObject", 40440);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "AnchorType2/researchEquip/OpenBag/GameEN", 40441);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/ItemStore/GameObject/LabelDown", 40443);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/ItemStore/GameObject/LabelUp", 40444);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "Anchor/ItemStore/Label", 40448);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "AnchorLeft/ItemName", 40462);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "AnchorLeft/itemWeight/Label", 40464);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "AnchorLeft/itemAT/Label", 40466);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "AnchorType3/PutInBox/GameObject", 40467);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "AnchorType3/PutInBox/GameEN", 40419);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "ChooseItemTips", 40469);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "CanNotCompound", 40470);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "CompoundsResult", 40471);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "AnchorChangeMaterial/PutOnDeskBtn/Label", 40473);
			Singleton<panelFight>.instance.SetLanguage(base.gameObject, "UseLabel", 40474);
		}
	}

	/// <summary>
	/// Hides the bag and survey buttons while the panel is open (CloseBag shows them again), picks
	/// a layout from panelFight.openBagType and preselects the equipped item. An openBagType other
	/// than 1, 2 or 3 leaves the layout objects as they are.
	/// </summary>
	private void Awake()
	{
		panelJoystick.instance.openBagBtn.SetActive(false);
		Singleton<panelFight>.instance.surveyBtn.SetActive(false);
		Singleton<panelFight>.instance.surveyBtnWithSkill.SetActive(false);
		if (Singleton<panelFight>.instance.openBagType == 1)
		{
			ShowBagTypeOne();
		}
		else if (Singleton<panelFight>.instance.openBagType == 2)
		{
			ShowBagTypeTwo();
		}
		else if (Singleton<panelFight>.instance.openBagType == 3)
		{
			ShowBagTypeThr();
		}
		_targetLua = base.gameObject.GetComponent<BaseLua>();
		this.isRotate = false;
		// A curEquipID of 0 leaves curChooseItem at its default, so nothing is preselected.
		if (Singleton<panelFight>.instance.curEquipID != 0)
		{
			curChooseItem = Singleton<panelFight>.instance.curEquipID;
		}
		// The cast uses Unity's object test, so an unassigned or destroyed scrollView is skipped
		// as well.
		if ((bool)scrollView)
		{
			scrollViewPanel = scrollView.GetComponent<UIPanel>();
		}
	}

	private IEnumerator Scroll()
	{
		float time = Time.unscaledTime;
		while (true)
		{
			scrollView2.MoveRelative(Vector3.up * (time - Time.unscaledTime));
			yield return 0;
		}
	}

	/// <summary>
	/// Hooks the press highlight on the three buttons and caches the page tweens. Each tween is
	/// sampled at 0, so the panel opens on page 1's layout whatever state the tweens were saved in.
	/// typeForBag needs at least two entries here.
	/// </summary>
	private void OnEnable()
	{
		UIEventListener.Get(ThrowBtn).onPress += OnPress;
		UIEventListener.Get(useOrequipBtn).onPress += OnPress;
		UIEventListener.Get(takeOffBtn).onPress += OnPress;
		tweenPosition = anchorLeft.GetComponent<TweenPosition>();
		tweenPosition.Sample(0f, true);
		rightPositon = anchorRight.GetComponent<TweenPosition>();
		rightPositon.Sample(0f, true);
		tweenAlpha = typeForBag[0].GetComponent<TweenAlpha>();
		tweenAlpha.Sample(0f, true);
		rightAlpha = typeForBag[1].GetComponent<TweenAlpha>();
		rightAlpha.Sample(0f, true);
		tweenScale = anchorLeft.GetComponent<TweenScale>();
		tweenScale.Sample(0f, true);
		rightScale = anchorRight.GetComponent<TweenScale>();
		rightScale.Sample(0f, true);
	}

	/// <summary>
	/// Builds seven cells per page and hooks UIWrapContent recycling, fills the weight labels,
	/// closes an open Tips panel and rebuilds materialsList.
	/// </summary>
	public void InitBag(int bagType)
	{
		// Cells are added while typeForBag[0]'s wrap content is off, and each page's wrap content
		// is switched on only after its seven cells are children.
		typeForBag[0].GetComponent<UIWrapContent>().enabled = false;
		for (int i = 1; i <= typeForBag.Count; i++)
		{
			// These seven cells are the ones recycled; a list longer than seven is shown by
			// refilling them through itemInitialize.
			for (int j = 0; j < 7; j++)
			{
				GameObject cell;
				if (i == 1)
				{
					cell = UnityEngine.Object.Instantiate(weaponItem) as GameObject;
				}
				else
				{
					cell = UnityEngine.Object.Instantiate(weaponItem2) as GameObject;
				}
				// Setting transform.parent keeps the world scale, so localScale is put back to 1
				// afterwards.
				cell.transform.parent = typeForBag[i - 1].transform;
				cell.transform.localScale = new Vector3(1f, 1f, 1f);
				cell.SetActive(true);
				// setItem picks its source list from the parent, so the parent has to be set
				// before this call.
				setItem(j, cell);
				_targetLua.AddClickObj(cell);
			}
			typeForBag[i - 1].GetComponent<UIWrapContent>().enabled = true;
			typeForBag[i - 1].GetComponent<UIWrapContent>().onInitializeItem += itemInitialize;
		}
		// The left label shows the current carried weight, the right one BagManager's maximum.
		weightLabel.text = PlayerAnimController.instance.bagSupportWeight.ToString();
		weightLabel1.text = Singleton<BagManager>.instance.mostBagWeight.ToString();
		int skill_additional_Weight = Singleton<BagManager>.instance.skill_additional_Weight;
		if (skill_additional_Weight != 0)
		{
			WeightLabel_skill_additional.gameObject.SetActive(false);
			WeightLabel_skill_additional.text = "+" + skill_additional_Weight;
		}
		else
		{
			WeightLabel_skill_additional.gameObject.SetActive(false);
		}
		Debug.LogWarning("All bag weight -> " + Singleton<BagManager>.instance.GetAllBagWeight());
		// A Tips panel left open, such as the one CheakItem opens, is closed when the bag is
		// built.
		if (Singleton<UIManager>.instance.getUIPanelState("Tips"))
		{
			Singleton<UIManager>.instance.DestroyUIPanel("Tips");
		}
		SetMaterialList();
	}

	/// <summary>
	/// Recomputes the carried weight from DataManager's saved equipment. It starts at 0 and adds an
	/// entry's proto itemweight only when the player role type and the entry's roleType are both 2,
	/// so for any other role the result stays 0.
	/// </summary>
	public void GetBagWait()
	{
		PlayerAnimController.instance.bagSupportWeight = 0;
		Dictionary<int, BagItemInfo> equipInfoDic = Singleton<DataManager>.instance.GetEquipInfoDic(string.Empty);
		foreach (KeyValuePair<int, BagItemInfo> equipEntry in equipInfoDic)
		{
			// Item ids have at least four decimal digits, and the first four are the proto key.
			// Repeat copies carry a four-digit suffix, as in 30050002 for key 3005, copy 2. An id
			// below 1000 makes Substring throw.
			int key = int.Parse(equipEntry.Key.ToString().Substring(0, 4));
			ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(key);
			if (Singleton<UnitManager>.instance.roleTypeId == 2 && equipEntry.Value.roleType == 2)
			{
				PlayerAnimController.instance.bagSupportWeight += protoitemMessage.itemweight;
			}
		}
	}

	/// <summary>
	/// Collects the ids that may be combined: first every weaponIdList2 entry whose proto itemType
	/// is 9, then every weaponIdList entry of itemType 3 that passes CheckCurrentEquieUsetimes. The
	/// material grid shows them in this order.
	/// </summary>
	private void SetMaterialList()
	{
		materialsList.Clear();
		for (int i = 0; i < Singleton<panelFight>.instance.weaponIdList2.Count; i++)
		{
			int key = int.Parse(Singleton<panelFight>.instance.weaponIdList2[i].ToString().Substring(0, 4));
			ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(key);
			if (protoitemMessage.itemType == 9)
			{
				materialsList.Add(Singleton<panelFight>.instance.weaponIdList2[i]);
			}
		}
		for (int j = 0; j < Singleton<panelFight>.instance.weaponIdList.Count; j++)
		{
			int itemId = Singleton<panelFight>.instance.weaponIdList[j];
			int key = int.Parse(Singleton<panelFight>.instance.weaponIdList[j].ToString().Substring(0, 4));
			ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(key);
			if (protoitemMessage.itemType == 3 && CheckCurrentEquieUsetimes(itemId))
			{
				materialsList.Add(Singleton<panelFight>.instance.weaponIdList[j]);
			}
		}
	}

	/// <summary>
	/// Returns true only for an item that is not the weapon instance the main player holds and
	/// whose equipInfoList record has a useTime at or above the proto useTime. With a proto useTime
	/// of 5, a record of 5 or 6 gives true, 4 gives false, and a missing record gives false.
	/// </summary>
	public bool CheckCurrentEquieUsetimes(int itemid)
	{
		int key = int.Parse(itemid.ToString().Substring(0, 4));
		ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(key);
		if (Singleton<UnitManager>.instance._mainPlayer.SelfData.weaponInsID == itemid)
		{
			return false;
		}
		if (Singleton<panelFight>.instance.equipInfoList.ContainsKey(itemid) && Singleton<panelFight>.instance.equipInfoList[itemid].useTime >= protoitemMessage.useTime)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Refreshes materialsList, then either repaints the existing cells or, on the first call,
	/// creates seven.
	/// </summary>
	public void InitMaterialList()
	{
		SetMaterialList();
		// Seven or more children means the cells were made on an earlier call. Each is repainted
		// from the index in its name (item_weaponMaterial_3 shows materialsList[3]) and emptied
		// when that index is past the end of the list.
		if (typeForMaterial.transform.childCount >= 7)
		{
			for (int i = 0; i < typeForMaterial.transform.childCount; i++)
			{
				GameObject cell = typeForMaterial.transform.GetChild(i).gameObject;
				PanelItemInfo itemInfo = cell.GetComponent<PanelItemInfo>();
				string[] nameParts = cell.name.Split('_');
				int cellIndex = int.Parse(nameParts[nameParts.Length - 1]);
				if (cellIndex >= materialsList.Count)
				{
					itemInfo.RemoveItemInfo();
					continue;
				}
				int itemId = materialsList[cellIndex];
				int key = int.Parse(itemId.ToString().Substring(0, 4));
				itemInfo.SetItemInfo(itemId);
				// The first-choice frame is moved onto the cell showing curChooseItem through the
				// Lua side.
				if (itemId == curChooseItem)
				{
					chooseKuang.SetActive(true);
					LuaManager._instance.CallMethodLua("SetFirstChooseParent", "panelChangeMaterialKB", cell, chooseKuang);
				}
			}
			return;
		}
		// On the first call, cells are created as in InitBag but from the materialItem template,
		// and the grid's wrap content is switched on afterwards.
		for (int j = 0; j < 7; j++)
		{
			GameObject cell = UnityEngine.Object.Instantiate(materialItem) as GameObject;
			cell.transform.parent = typeForMaterial.transform;
			cell.transform.localScale = new Vector3(1f, 1f, 1f);
			cell.SetActive(true);
			setItem(j, cell);
			_targetLua.AddClickObj(cell);
		}
		typeForMaterial.GetComponent<UIWrapContent>().enabled = true;
		typeForMaterial.GetComponent<UIWrapContent>().onInitializeItem += itemInitialize;
	}

	/// <summary>
	/// Hides the first-choice frame chooseKuang.
	/// </summary>
	public void ClearMaterialList()
	{
		chooseKuang.SetActive(false);
		PanelItemInfo[] componentsInChildren = typeForMaterial.GetComponentsInChildren<PanelItemInfo>(true);
		List<PanelItemInfo> cellInfos = new List<PanelItemInfo>(componentsInChildren);
		cellInfos.Sort();
	}

	/// <summary>
	/// UIWrapContent calls this when it recycles a cell. realIndex is negated before it reaches
	/// setItem, so a realIndex of -9 asks for entry 9.
	/// </summary>
	private void itemInitialize(GameObject obj, int wrapIndex, int realIndex)
	{
		int index = 0 - realIndex;
		setItem(index, obj);
	}

	/// <summary>
	/// Fills one cell, with the data source picked from the cell's parent: typeForBag[0] reads
	/// weaponIdList, typeForBag[1] reads BagManager.ListWeaponId(), typeForMaterial reads
	/// materialsList, and a cell with any other parent is left alone. The index first goes through
	/// a BagManager mapping; the mapped value becomes the name suffix, and a value past the end of
	/// the list empties the cell.
	/// </summary>
	private void setItem(int index, GameObject obj)
	{
		if (obj.transform.parent == typeForBag[0].transform)
		{
			int weaponIndex = index;
			weaponIndex = Singleton<BagManager>.instance.GetIndex(weaponIndex, Singleton<panelFight>.instance.weaponIdList);
			// RefreshReliceList parses the trailing number back, so the name must end in an
			// underscore and an integer.
			obj.name = "item_weapon_" + weaponIndex;
			if (weaponIndex >= Singleton<panelFight>.instance.weaponIdList.Count)
			{
				obj.GetComponent<PanelItemInfo>().RemoveItemInfo();
				return;
			}
			int itemId = Singleton<panelFight>.instance.weaponIdList[weaponIndex];
			int key = int.Parse(itemId.ToString().Substring(0, 4));
			obj.GetComponent<PanelItemInfo>().SetItemInfo(itemId);
			// The equipped instance gets the shared equipped marker.
			if (itemId == Singleton<panelFight>.instance.curEquipID)
			{
				SetCurEquipIcon(obj);
			}
		}
		else if (obj.transform.parent == typeForBag[1].transform)
		{
			int weaponTwoIndex = index;
			weaponTwoIndex = Singleton<BagManager>.instance.GetWeaponTwoIndex(weaponTwoIndex, Singleton<BagManager>.instance.ListWeaponId());
			obj.name = "item_weapon2_" + weaponTwoIndex;
			if (weaponTwoIndex >= Singleton<BagManager>.instance.ListWeaponId().Count)
			{
				obj.GetComponent<PanelItemInfo>().RemoveItemInfo();
				return;
			}
			int itemId = Singleton<BagManager>.instance.ListWeaponId()[weaponTwoIndex];
			int key = int.Parse(itemId.ToString().Substring(0, 4));
			// A 0 in the list leaves whatever the cell showed before, and the selection test below
			// then runs on that old itemRealID.
			if (itemId != 0)
			{
				obj.GetComponent<PanelItemInfo>().SetItemInfo(itemId);
			}
			// Cells are recycled, so every fill either sets or hides the selection frame; without
			// the hide, a reused cell would keep the frame of the item it showed before.
			if (obj.GetComponent<PanelItemInfo>().itemRealID == curChooseItem)
			{
				LuaManager._instance.CallMethodLua("SetParentCur", "panelChangeMaterialKB", obj);
			}
			else
			{
				LuaManager._instance.CallMethodLua("HideChooseParent", "panelChangeMaterialKB", obj);
			}
		}
		else
		{
			if (!(obj.transform.parent == typeForMaterial.transform))
			{
				return;
			}
			int materialIndex = index;
			materialIndex = Singleton<BagManager>.instance.GetIndex(materialIndex, materialsList);
			obj.name = "item_weaponMaterial_" + materialIndex;
			if (materialIndex >= materialsList.Count)
			{
				obj.GetComponent<PanelItemInfo>().RemoveItemInfo();
				return;
			}
			int itemId = materialsList[materialIndex];
			int key = int.Parse(itemId.ToString().Substring(0, 4));
			obj.GetComponent<PanelItemInfo>().SetItemInfo(itemId);
			// Both frames are set or hidden on every fill for the same reason: curChooseItem gets
			// the first frame and ClickAddMaterilId the second.
			if (obj.GetComponent<PanelItemInfo>().itemRealID == curChooseItem)
			{
				chooseKuang.SetActive(true);
				LuaManager._instance.CallMethodLua("SetFirstChooseParent", "panelChangeMaterialKB", obj, chooseKuang);
			}
			else
			{
				LuaManager._instance.CallMethodLua("HideFirstChooseParent", "panelChangeMaterialKB", obj, chooseKuang);
			}
			if (obj.GetComponent<PanelItemInfo>().itemRealID == ClickAddMaterilId)
			{
				chooseAddMaterialobj.SetActive(true);
				LuaManager._instance.CallMethodLua("SetSecondChooseParent", "panelChangeMaterialKB", obj, chooseAddMaterialobj);
			}
			else
			{
				LuaManager._instance.CallMethodLua("HideSecondChooseParent", "panelChangeMaterialKB", obj, chooseAddMaterialobj);
			}
		}
	}

	/// <summary>
	/// Moves the single equipped marker onto obj at a fixed local offset (133, 62) and half scale.
	/// Because the marker is reparented, the cell that had it before loses it.
	/// </summary>
	public void SetCurEquipIcon(GameObject obj)
	{
		curEquipIcon.transform.parent = obj.transform;
		curEquipIcon.transform.localPosition = new Vector3(133f, 62f, 0f);
		curEquipIcon.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		curEquipIcon.SetActive(true);
	}

	private void OnDestroy()
	{
		typeForBag[0].GetComponent<UIWrapContent>().onInitializeItem -= itemInitialize;
	}

	/// <summary>
	/// Every frame this keeps the camera blur at 5 (CloseBag sets it back to 0), runs the drag
	/// handler and applies the page state. Only the current page's scroll view is enabled, the
	/// other page is masked, and the two title labels swap between language ids 40444 and 40892.
	/// </summary>
	private void Update()
	{
		UnityEngine.Camera.main.GetComponent<CameraEffect>().blurRadius = 5f;
		TabBagType();
		panelJoystick.instance.isShowSprite(false);
		Singleton<panelFight>.instance.SPTip.SetActive(false);
		if (curBagType == 1)
		{
			scrollView.GetComponent<UIScrollView>().enabled = true;
			scrollView2.GetComponent<UIScrollView>().enabled = false;
			equipMengban.gameObject.SetActive(false);
			itemMengban.gameObject.SetActive(true);
			bagTypeName.text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40444).character;
			bagTypeNameDown.text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40892).character;
		}
		else
		{
			scrollView2.GetComponent<UIScrollView>().enabled = true;
			scrollView.GetComponent<UIScrollView>().enabled = false;
			equipMengban.gameObject.SetActive(true);
			itemMengban.gameObject.SetActive(false);
			bagTypeName.text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40892).character;
			bagTypeNameDown.text = ioo.protoManager.ProtoLanguageKBMgrTabel.get(40444).character;
		}
		// For showResultsType 1, 2 and 6 the item display stops rotating; for any other value it
		// rotates.
		if (Singleton<panelFight>.instance.showResultsType == 2 || Singleton<panelFight>.instance.showResultsType == 6 || Singleton<panelFight>.instance.showResultsType == 1)
		{
			itemPlace.GetComponent<TweenRotation>().enabled = false;
		}
		else
		{
			itemPlace.GetComponent<TweenRotation>().enabled = true;
		}
	}

	/// <summary>
	/// Handles mouse-driven page switching in three phases. On press it records where and when the
	/// press began and whether it hit a cell of the current page's scroll view. While held, it
	/// decides once whether the motion is horizontal, then flips at 20 pixels or, after 10 seconds,
	/// follows the drag. On release it snaps back or flips on a quick swipe, then zeroes both
	/// progress values.
	/// </summary>
	public void TabBagType()
	{
		if (Input.GetMouseButtonDown(0))
		{
			startPosition = Input.mousePosition;
			startTime = Time.time;
			if (curBagType == 1)
			{
				// The test is on hoveredObject's grandparent, which matches a hovered cell under a
				// grid under the scroll view; each level is null-checked before the next is read.
				if (UICamera.hoveredObject != null && UICamera.hoveredObject.transform.parent != null && UICamera.hoveredObject.transform.parent.parent != null && UICamera.hoveredObject.transform.parent.parent.Equals(scrollView.transform))
				{
					isOnScrollView = true;
				}
			}
			else if (UICamera.hoveredObject != null && UICamera.hoveredObject.transform.parent != null && UICamera.hoveredObject.transform.parent.parent != null && UICamera.hoveredObject.transform.parent.parent.Equals(scrollView2.transform))
			{
				isOnScrollView2 = true;
			}
		}
		if (Input.GetMouseButton(0) && (isOnScrollView || isOnScrollView2))
		{
			// Horizontal motion under 5 pixels is ignored, so a tap does not count as a drag.
			if (Mathf.Abs(startPosition.x - Input.mousePosition.x) < 5f)
			{
				return;
			}
			// This runs once per press. An absolute dot product with Vector3.left above 0.85 means
			// the first movement is within about 32 degrees of horizontal, so scrollView's own
			// dragging is switched off and the page drag goes on. Otherwise scrolling stays on and
			// both flags drop, which ends page handling for this press.
			if (isfirstPos)
			{
				firstPos = Input.mousePosition;
				isfirstPos = false;
				Vector3 normalized = (startPosition - firstPos).normalized;
				float horizontalCos = Mathf.Abs(Vector3.Dot(normalized, Vector3.left));
				if (horizontalCos > 0.85f)
				{
					scrollView.GetComponent<UIScrollView>().enabled = false;
				}
				else
				{
					scrollView.GetComponent<UIScrollView>().enabled = true;
					isOnScrollView = false;
					isOnScrollView2 = false;
				}
			}
			// Past 20 pixels the page flips through PlayBagAni, which clears isOnScrollView on odd
			// counts and isOnScrollView2 on even ones.
			if (Mathf.Abs(startPosition.x - Input.mousePosition.x) > 20f && (isOnScrollView || isOnScrollView2))
			{
				tweenType++;
				PlayBagAni(tweenType);
			}
			// Drag following below runs only once the press has lasted 10 seconds or more.
			if (Time.time - startTime < 10f)
			{
				return;
			}
			if (isOnScrollView)
			{
				Debug.LogWarning("这里是precent的值---" + precent);
				Debug.LogWarning(Input.mousePosition + "鼠标点击移动坐标------------------" + startPosition);
				// The step is deltaTime * 2 * pixels moved * 0.1. At a deltaTime of 0.02, a
				// 25-pixel step to the left adds 0.1 to precent and a step to the right subtracts
				// 0.1.
				Vector3 dragDelta = Input.mousePosition - lastpoint;
				Vector3 dragDirection = Vector3.Normalize(dragDelta);
				if (Vector3.Dot(dragDirection, Vector3.left) > 0f)
				{
					precent += Time.deltaTime * 2f * dragDelta.magnitude * 0.1f;
				}
				else if (Vector3.Dot(dragDirection, Vector3.right) > 0f)
				{
					precent -= Time.deltaTime * 2f * dragDelta.magnitude * 0.1f;
				}
				Debug.LogWarning("这里是precent的值---" + precent);
				precent = Mathf.Clamp(precent, 0f, 1f);
				// Up to 0.6 the tweens follow precent. Beyond it the flip to page 2 is committed:
				// the tweens jump to 1, the sprite and panel depths swap so page 2 draws on top,
				// and curBagType becomes 2.
				if (precent <= 0.6f)
				{
					tweenPosition.Sample(precent, true);
					rightPositon.Sample(precent, true);
					tweenAlpha.Sample(precent, true);
					rightAlpha.Sample(precent, true);
				}
				else
				{
					tweenPosition.Sample(1f, true);
					rightPositon.Sample(1f, true);
					tweenAlpha.Sample(1f, true);
					rightAlpha.Sample(1f, true);
					typeForBag[0].GetComponent<UISprite>().depth = 33;
					typeForBag[1].GetComponent<UISprite>().depth = 38;
					scrollView.GetComponent<UIPanel>().depth = 30;
					scrollView2.GetComponent<UIPanel>().depth = 35;
					scrollView.GetComponent<UIScrollView>().enabled = false;
					isOnScrollView = false;
					curBagType = 2;
				}
				lastpoint = Input.mousePosition;
			}
			if (isOnScrollView2)
			{
				Debug.LogWarning("这里是turnPrecent的值---" + turnPrecent);
				Debug.LogWarning(Input.mousePosition + "鼠标点击移动坐标------------------" + startPosition);
				// Mirrors the page-1 case: motion to the right raises turnPrecent, and sampling at
				// 1 - turnPrecent runs the tweens from 1 back toward 0.
				Vector3 dragDelta = Input.mousePosition - lastpoint;
				Vector3 dragDirection = Vector3.Normalize(dragDelta);
				if (Vector3.Dot(dragDirection, Vector3.left) > 0f)
				{
					turnPrecent -= Time.deltaTime * 2f * dragDelta.magnitude * 0.1f;
				}
				else if (Vector3.Dot(dragDirection, Vector3.right) > 0f)
				{
					turnPrecent += Time.deltaTime * 2f * dragDelta.magnitude * 0.1f;
				}
				Debug.LogWarning("这里是turnPrecent的值---" + turnPrecent);
				turnPrecent = Mathf.Clamp(turnPrecent, 0f, 1f);
				// While 1 - turnPrecent is at least 0.4 the tweens follow the drag. Once
				// turnPrecent passes 0.6, page 1 is committed with the depths swapped back.
				if (1f - turnPrecent >= 0.4f)
				{
					tweenPosition.Sample(1f - turnPrecent, true);
					rightPositon.Sample(1f - turnPrecent, true);
					tweenAlpha.Sample(1f - turnPrecent, true);
					rightAlpha.Sample(1f - turnPrecent, true);
				}
				else
				{
					tweenPosition.Sample(0f, true);
					rightPositon.Sample(0f, true);
					tweenAlpha.Sample(0f, true);
					rightAlpha.Sample(0f, true);
					typeForBag[0].GetComponent<UISprite>().depth = 38;
					typeForBag[1].GetComponent<UISprite>().depth = 33;
					scrollView.GetComponent<UIPanel>().depth = 35;
					scrollView2.GetComponent<UIPanel>().depth = 30;
					scrollView2.GetComponent<UIScrollView>().enabled = false;
					isOnScrollView2 = false;
					curBagType = 1;
				}
				lastpoint = Input.mousePosition;
			}
		}
		// On release, isfirstPos is re-armed so the next press runs the direction test again.
		if (Input.GetMouseButtonUp(0))
		{
			isfirstPos = true;
			endPosition = Input.mousePosition;
			float pressDuration = Time.time - startTime;
			if (isOnScrollView2 || isOnScrollView)
			{
				if (isOnScrollView)
				{
					// A partial drag (progress above 0 and at most 0.6) is animated back by Reset.
					// Any earlier Reset is stopped first, so two coroutines never drive the tweens
					// at once.
					if (precent <= 0.6f && precent > 0f)
					{
						if (reset != null)
						{
							StopCoroutine(reset);
						}
						reset = StartCoroutine(Reset());
					}
					isOnScrollView = false;
					scrollView.GetComponent<UIScrollView>().enabled = true;
				}
				if (isOnScrollView2)
				{
					// The same applies to page 2: 1 - turnPrecent in [0.4, 1) means the drag moved
					// but did not commit.
					if (1f - turnPrecent >= 0.4f && 1f - turnPrecent < 1f)
					{
						if (reset != null)
						{
							StopCoroutine(reset);
						}
						reset = StartCoroutine(Reset());
					}
					isOnScrollView2 = false;
					scrollView2.GetComponent<UIScrollView>().enabled = true;
				}
				// A release within 8 seconds of the press that moved more than 10 pixels
				// horizontally flips the page.
				if (pressDuration < 8f && Mathf.Abs(startPosition.x - endPosition.x) > 10f)
				{
					tweenType++;
					PlayBagAni(tweenType);
				}
			}
			// Both progress values are zeroed after Reset has started. StartCoroutine runs Reset's
			// first step at once, so on page 1 its loop then sees 0 and ends with a final sample
			// at 0, while on page 2 it runs turnPrecent up from 0 to 1.
			turnPrecent = 0f;
			precent = 0f;
		}
	}

	/// <summary>
	/// Flips to the other page by the same parity rule a swipe uses.
	/// </summary>
	public void ChangeBagType()
	{
		tweenType++;
		PlayBagAni(tweenType);
	}

	/// <summary>
	/// type is the flip counter. An odd value plays all six tweens forward and makes page 2
	/// current, with its sprite and panel drawn above page 1; an even value plays them in reverse
	/// back to page 1. The depths (33/38 for sprites, 30/35 for panels) match the drag commit in
	/// TabBagType, so both paths leave the same layering.
	/// </summary>
	public void PlayBagAni(int type)
	{
		Singleton<AudioManager>.instance.PlayShort("Audio_Bag_Change");
		if (type % 2 == 1)
		{
			tweenPosition.PlayForward();
			rightPositon.PlayForward();
			tweenAlpha.PlayForward();
			rightAlpha.PlayForward();
			tweenScale.PlayForward();
			rightScale.PlayForward();
			typeForBag[0].GetComponent<UISprite>().depth = 33;
			typeForBag[1].GetComponent<UISprite>().depth = 38;
			scrollView.GetComponent<UIPanel>().depth = 30;
			scrollView2.GetComponent<UIPanel>().depth = 35;
			scrollView.GetComponent<UIScrollView>().enabled = false;
			curBagType = 2;
			isOnScrollView = false;
		}
		else if (type % 2 == 0)
		{
			tweenPosition.PlayReverse();
			rightPositon.PlayReverse();
			tweenAlpha.PlayReverse();
			rightAlpha.PlayReverse();
			tweenScale.PlayReverse();
			rightScale.PlayReverse();
			typeForBag[0].GetComponent<UISprite>().depth = 38;
			typeForBag[1].GetComponent<UISprite>().depth = 33;
			scrollView.GetComponent<UIPanel>().depth = 35;
			scrollView2.GetComponent<UIPanel>().depth = 30;
			scrollView2.GetComponent<UIScrollView>().enabled = false;
			curBagType = 1;
			isOnScrollView2 = false;
		}
	}

	/// <summary>
	/// Animates a partial drag back at 2 units per second. On page 1, precent runs down to 0, which
	/// takes 0.25 seconds from 0.5; otherwise turnPrecent runs up to 1 and the tweens are sampled
	/// at turnPrecent. The last loop step can overshoot, so the closing sample lands exactly on 0
	/// or 1.
	/// </summary>
	private IEnumerator Reset()
	{
		if (curBagType == 1)
		{
			while (precent > 0f)
			{
				precent -= Time.deltaTime * 2f;
				tweenPosition.Sample(precent, true);
				rightPositon.Sample(precent, true);
				tweenAlpha.Sample(precent, true);
				rightAlpha.Sample(precent, true);
				yield return 0;
			}
			precent = 0f;
			tweenPosition.Sample(precent, true);
			rightPositon.Sample(precent, true);
			tweenAlpha.Sample(precent, true);
			rightAlpha.Sample(precent, true);
		}
		else
		{
			while (turnPrecent < 1f)
			{
				turnPrecent += Time.deltaTime * 2f;
				tweenPosition.Sample(turnPrecent, true);
				rightPositon.Sample(turnPrecent, true);
				tweenAlpha.Sample(turnPrecent, true);
				rightAlpha.Sample(turnPrecent, true);
				yield return 0;
			}
			turnPrecent = 1f;
			tweenPosition.Sample(turnPrecent, true);
			rightPositon.Sample(turnPrecent, true);
			tweenAlpha.Sample(turnPrecent, true);
			rightAlpha.Sample(turnPrecent, true);
		}
	}

	/// <summary>
	/// Layout for openBagType 1: the bottom bar and item store are shown, the type-2 anchor is
	/// hidden, and the item display is placed at the origin.
	/// </summary>
	public void ShowBagTypeOne()
	{
		anchorBottom.SetActive(true);
		itemStore.SetActive(true);
		itemStoreBG.SetActive(true);
		anchorType2.SetActive(false);
		itemPlace.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// Layout for openBagType 2: the bottom bar and store are hidden and anchorType2 is shown; its
	/// use button appears only when showResultsType is 3.
	/// </summary>
	public void ShowBagTypeTwo()
	{
		anchorBottom.SetActive(false);
		itemStore.SetActive(false);
		itemStoreBG.SetActive(false);
		anchorType2.SetActive(true);
		itemPlace.transform.localPosition = Vector3.zero;
		if (Singleton<panelFight>.instance.showResultsType == 3)
		{
			type2UseBtn.SetActive(true);
		}
		else
		{
			type2UseBtn.SetActive(false);
		}
	}

	/// <summary>
	/// Uses the same objects and values as ShowBagTypeOne.
	/// </summary>
	public void ShowBagTypeThr()
	{
		anchorBottom.SetActive(true);
		itemStore.SetActive(true);
		itemStoreBG.SetActive(true);
		anchorType2.SetActive(false);
		itemPlace.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// Stores addId as the item under survey and adds it to the bag through RefreshBagData(true),
	/// which may rewrite curSurveyItemId to a unique id.
	/// </summary>
	public void OneTurnToTwo(int addId)
	{
		Singleton<panelFight>.instance.curSurveyItemId = addId;
		RefreshBagData(true);
	}

	/// <summary>
	/// Adds curSurveyItemId to the bag, or removes curChooseItem from it. showResultsType 3 works
	/// on weaponIdList and any other value on weaponIdList2. An add also gives the item an
	/// equipInfoList record, plus a DataManager record in scene 90101. A removal writes a
	/// DataManager record with count 0 and third argument 3, and clears the cells showing the item.
	/// </summary>
	public void RefreshBagData(bool isAdd)
	{
		if (Singleton<panelFight>.instance.showResultsType == 3)
		{
			if (isAdd)
			{
				int key = int.Parse(Singleton<panelFight>.instance.curSurveyItemId.ToString().Substring(0, 4));
				ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(key);
				// A repeated id is made unique before it is stored. With 3005 already present and
				// FindCountInList returning 1, the new id is 30050001; a count of 0 falls back to
				// the bare key 3005.
				if (Singleton<panelFight>.instance.weaponIdList.Contains(Singleton<panelFight>.instance.curSurveyItemId))
				{
					int copyCount = Singleton<BagManager>.instance.FindCountInList(Singleton<panelFight>.instance.curSurveyItemId, Singleton<panelFight>.instance.weaponIdList);
					if (copyCount == 0)
					{
						Singleton<panelFight>.instance.curSurveyItemId = key;
					}
					else
					{
						Singleton<panelFight>.instance.curSurveyItemId = Singleton<panelFight>.instance.curSurveyItemId * 10000 + copyCount;
					}
				}
				// equipInfoList.Add throws if this id is already a key, so the stored id must not
				// be in the dictionary yet.
				Singleton<panelFight>.instance.weaponIdList.Add(Singleton<panelFight>.instance.curSurveyItemId);
				BagItemInfo itemInfo = Singleton<BagManager>.instance.AddBagItemInfo(Singleton<panelFight>.instance.curSurveyItemId, protoitemMessage.useTime);
				// Only itemType 3 gets an extra use-time allowance from BagManager; other types
				// get 0.
				if (protoitemMessage.itemType == 3)
				{
					itemInfo.additionUseTime = Singleton<BagManager>.instance.AddEquipAdditionUseTime();
				}
				else
				{
					itemInfo.additionUseTime = 0;
				}
				Singleton<panelFight>.instance.equipInfoList.Add(Singleton<panelFight>.instance.curSurveyItemId, itemInfo);
				Debug.LogWarning("添加武器-----" + Singleton<panelFight>.instance.equipInfoList[Singleton<panelFight>.instance.curSurveyItemId].additionUseTime);
				curChooseItem = Singleton<panelFight>.instance.curSurveyItemId;
				// In scene 90101, a second record built the same way is handed to DataManager.
				if (Singleton<SceneManager>.instance.currentSceneId == 90101)
				{
					BagItemInfo savedInfo = Singleton<BagManager>.instance.AddBagItemInfo(Singleton<panelFight>.instance.curSurveyItemId, protoitemMessage.useTime);
					savedInfo.additionUseTime = Singleton<BagManager>.instance.AddEquipAdditionUseTime();
					Singleton<DataManager>.instance.SetEquipInfoList(Singleton<panelFight>.instance.curSurveyItemId, savedInfo);
				}
			}
			else if (Singleton<panelFight>.instance.weaponIdList.Contains(curChooseItem))
			{
				Singleton<panelFight>.instance.weaponIdList.Remove(curChooseItem);
				BagItemInfo removedInfo = Singleton<BagManager>.instance.AddBagItemInfo(curChooseItem, 0);
				Singleton<DataManager>.instance.SetEquipInfoList(curChooseItem, removedInfo, 3);
				Singleton<panelFight>.instance.equipInfoList.Remove(curChooseItem);
				RefreshBag();
			}
		}
		else if (isAdd)
		{
			int key = int.Parse(Singleton<panelFight>.instance.curSurveyItemId.ToString().Substring(0, 4));
			ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(key);
			// itemType 1 is kept as a single entry. The first pickup adds it and records the
			// current Gold under id 1001. A later pickup rewrites the item's equipInfoList record
			// with panelFight.xingKuangCount and saves it under 1001. Every other type is stored
			// like an equipment add, but with a count of 1.
			if (protoitemMessage.itemType != 1)
			{
				if (Singleton<panelFight>.instance.weaponIdList2.Contains(Singleton<panelFight>.instance.curSurveyItemId))
				{
					int copyCount = Singleton<BagManager>.instance.FindCountInList(Singleton<panelFight>.instance.curSurveyItemId, Singleton<panelFight>.instance.weaponIdList2);
					if (copyCount == 0)
					{
						Singleton<panelFight>.instance.curSurveyItemId = key;
					}
					else
					{
						Singleton<panelFight>.instance.curSurveyItemId = Singleton<panelFight>.instance.curSurveyItemId * 10000 + copyCount;
					}
				}
				Singleton<panelFight>.instance.weaponIdList2.Add(Singleton<panelFight>.instance.curSurveyItemId);
				Singleton<panelFight>.instance.curLevelItemList.Add(Singleton<panelFight>.instance.curSurveyItemId);
				BagItemInfo itemInfo = Singleton<BagManager>.instance.AddBagItemInfo(Singleton<panelFight>.instance.curSurveyItemId, 1);
				// The ContainsKey test guards Add, so an id that already has a record keeps it.
				if (!Singleton<panelFight>.instance.equipInfoList.ContainsKey(Singleton<panelFight>.instance.curSurveyItemId))
				{
					Singleton<panelFight>.instance.equipInfoList.Add(Singleton<panelFight>.instance.curSurveyItemId, itemInfo);
				}
				if (Singleton<SceneManager>.instance.currentSceneId == 90101)
				{
					BagItemInfo savedInfo = Singleton<BagManager>.instance.AddBagItemInfo(Singleton<panelFight>.instance.curSurveyItemId, protoitemMessage.useTime);
					Singleton<DataManager>.instance.SetEquipInfoList(Singleton<panelFight>.instance.curSurveyItemId, savedInfo);
				}
			}
			else if (!Singleton<panelFight>.instance.weaponIdList2.Contains(Singleton<panelFight>.instance.curSurveyItemId))
			{
				Singleton<panelFight>.instance.weaponIdList2.Add(Singleton<panelFight>.instance.curSurveyItemId);
				BagItemInfo goldInfo = Singleton<BagManager>.instance.AddBagItemInfo(1001, Convert.ToInt32(ioo.dataManager.Gold));
				Singleton<panelFight>.instance.equipInfoList[1001] = goldInfo;
				Singleton<DataManager>.instance.SetEquipInfoList(1001, goldInfo);
			}
			else
			{
				BagItemInfo itemInfo = Singleton<BagManager>.instance.AddBagItemInfo(Singleton<panelFight>.instance.curSurveyItemId, Singleton<panelFight>.instance.xingKuangCount);
				Singleton<panelFight>.instance.equipInfoList[Singleton<panelFight>.instance.curSurveyItemId] = itemInfo;
				Singleton<DataManager>.instance.SetEquipInfoList(1001, itemInfo, 2);
			}
			curChooseItem = Singleton<panelFight>.instance.curSurveyItemId;
			// itemType 5 also triggers panelFight.ShowWhiteEffect.
			if (protoitemMessage.itemType == 5)
			{
				Singleton<panelFight>.instance.ShowWhiteEffect();
			}
		}
		else if (Singleton<panelFight>.instance.weaponIdList2.Contains(curChooseItem))
		{
			Singleton<panelFight>.instance.weaponIdList2.Remove(curChooseItem);
			Singleton<panelFight>.instance.equipInfoList.Remove(curChooseItem);
			BagItemInfo removedInfo = Singleton<BagManager>.instance.AddBagItemInfo(curChooseItem, 0);
			Singleton<DataManager>.instance.SetEquipInfoList(curChooseItem, removedInfo, 3);
			RefreshBag();
		}
	}

	/// <summary>
	/// Empties every cell on the bag pages that shows curChooseItem; typeForBag entries that are
	/// unassigned or destroyed are skipped.
	/// </summary>
	public void RefreshBag()
	{
		for (int i = 0; i < typeForBag.Count; i++)
		{
			if ((bool)typeForBag[i])
			{
				for (int j = 0; j < typeForBag[i].transform.childCount; j++)
				{
					GameObject cell = typeForBag[i].transform.GetChild(j).gameObject;
					PanelItemInfo itemInfo = cell.GetComponent<PanelItemInfo>();
					if (itemInfo.itemRealID == curChooseItem)
					{
						itemInfo.RemoveItemInfo();
					}
				}
			}
		}
	}

	/// <summary>
	/// Undoes what opening hid. It restores the survey object and effect, the survey button the
	/// player had opened (with or without skill), the joystick and its bag button, and the camera
	/// blur, then destroys this panel. The story-button step after DestroyUIPanel reads only
	/// panelFight state.
	/// </summary>
	public void CloseBag()
	{
		if ((bool)Singleton<panelFight>.instance.surveyObj)
		{
			Singleton<panelFight>.instance.surveyObj.SetActive(true);
		}
		if ((bool)Singleton<panelFight>.instance.survey_Effect)
		{
			Singleton<panelFight>.instance.survey_Effect.SetActive(true);
		}
		if (Singleton<panelFight>.instance.isOnClickSurveyBtn)
		{
			if (Singleton<panelFight>.instance.isOnClickSurveyBtnWithSkill)
			{
				Singleton<panelFight>.instance.surveyBtnWithSkill.SetActive(true);
			}
			else
			{
				Singleton<panelFight>.instance.SetSurveyBtnPos(1);
			}
		}
		Singleton<panelFight>.instance.isShowItem = false;
		Singleton<panelFight>.instance.isOnClickDieSurveyBtn = false;
		panelJoystick.instance.gameObject.SetActive(true);
		panelJoystick.instance.openBagBtn.SetActive(true);
		panelJoystick.instance.SetTouchSpriteState(false, true);
		UnityEngine.Camera.main.GetComponent<CameraEffect>().blurRadius = 0f;
		Singleton<UIManager>.instance.DestroyUIPanel("panelChangeMaterialKB");
		if (Singleton<panelFight>.instance.isOnClickStoryBtn)
		{
			Singleton<panelFight>.instance.ShowStoryBtn.SetActive(true);
		}
		else
		{
			Singleton<panelFight>.instance.ShowStoryBtn.SetActive(false);
		}
	}

	/// <summary>
	/// Switches from the bag to an item's detail view. It sets showResultsType from the proto
	/// itemType, destroys this panel and records curSurveyId. Key 1002 opens the skill book panel
	/// for role type 2 and the skill panel otherwise; any other key opens Tips with the first entry
	/// of itemDescribe and the item's model, so itemDescribe needs at least one entry.
	/// </summary>
	public void CheakItem(int curSurveyId)
	{
		int key = int.Parse(curSurveyId.ToString().Substring(0, 4));
		ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(key);
		Singleton<panelFight>.instance.showResultsType = protoitemMessage.itemType;
		Singleton<UIManager>.instance.DestroyUIPanel("panelChangeMaterialKB");
		Singleton<panelFight>.instance.curSurveyItemId = curSurveyId;
		if (key != 1002)
		{
			Singleton<UIManager>.instance.showUIPanel("Tips", 3, 9);
			int content = protoitemMessage.itemDescribe[0];
			Singleton<TipsModelController>.instance.SetLabelText(content);
			Singleton<TipsModelController>.instance.SetModelControll(curSurveyId);
		}
		else if (Singleton<UnitManager>.instance.roleTypeId == 2)
		{
			Singleton<UIManager>.instance.showUIPanel("panelSkillBookKB", 4, 11);
		}
		else
		{
			ioo.uiManager._panelFight.isItemOpenSkill = true;
			Singleton<panelFight>.instance.OpenSkillPanel();
		}
	}

	/// <summary>
	/// Dispatches on the proto itemType, which also becomes showResultsType. Type 3 swaps the held
	/// equipment, types 1, 2 and 6 open the detail view, type 8 changes the outfit, and anything
	/// else is consumed from the bag. The consumed item is curChooseItem, not curSurveyId, so it
	/// must already be selected; key 4001 is also put in hand and used.
	/// </summary>
	public void UseSurveyItem(int curSurveyId)
	{
		int key = int.Parse(curSurveyId.ToString().Substring(0, 4));
		ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(key);
		Singleton<panelFight>.instance.showResultsType = protoitemMessage.itemType;
		if (Singleton<panelFight>.instance.showResultsType == 3)
		{
			// The old equipment comes off first; DisboardCurEquip reads showResultsType, which is
			// already 3 at this point.
			DisboardCurEquip(true);
			// This is set after the unequip, so DisboardCurEquip still sees the old id.
			Singleton<panelFight>.instance.curEquipID = curSurveyId;
			PlayerAnimController.instance.SetItemInPlayerHand(key, curSurveyId, protoitemMessage);
			return;
		}
		if (Singleton<panelFight>.instance.showResultsType == 2 || Singleton<panelFight>.instance.showResultsType == 6 || Singleton<panelFight>.instance.showResultsType == 1)
		{
			CheakItem(curSurveyId);
			return;
		}
		if (Singleton<panelFight>.instance.showResultsType == 8)
		{
			PlayerAnimController.instance.ChangePlayerMeshRander(curSurveyId);
			// The outfit being put on is written to the bag records with a count of 0.
			BagItemInfo bagItemInfo = Singleton<BagManager>.instance.AddBagItemInfo(curSurveyId, 0);
			Singleton<panelFight>.instance.equipInfoList[curSurveyId] = bagItemInfo;
			Singleton<DataManager>.instance.SetEquipInfoList(curSurveyId, bagItemInfo, 2);
			// The outfit being replaced goes back into the bag with count 1, unless it is 0 or a
			// default, 8001 or 8002.
			if (Singleton<UnitManager>.instance.curClothId != 0 && Singleton<UnitManager>.instance.curClothId != 8001 && Singleton<UnitManager>.instance.curClothId != 8002)
			{
				BagItemInfo oldClothInfo = Singleton<BagManager>.instance.AddBagItemInfo(Singleton<UnitManager>.instance.curClothId, 1);
				Singleton<panelFight>.instance.equipInfoList[Singleton<UnitManager>.instance.curClothId] = oldClothInfo;
				Singleton<DataManager>.instance.SetEquipInfoList(Singleton<UnitManager>.instance.curClothId, oldClothInfo, 2);
			}
			Singleton<UnitManager>.instance.curClothId = curSurveyId;
			return;
		}
		RefreshBagData(false);
		if (key == 4001)
		{
			PlayerAnimController.instance.SetItemInPlayerHand(key, curSurveyId, protoitemMessage);
			PlayerAnimController.instance.UseMechice(key, curSurveyId);
		}
		// With the choice cleared, no cell keeps the selection frame on its next fill.
		curChooseItem = 0;
	}

	/// <summary>
	/// Removes the equipped item's model from the player but leaves curEquipID as it is. It acts
	/// only when curEquipID is neither 0 nor 1 and showResultsType is 3. It finds the player bone
	/// named by the proto's positionName_player, optionally resets the weapon through ChangeWeapon,
	/// and destroys every child of that bone. A scene without a Player-tagged object makes the
	/// lookup throw.
	/// </summary>
	public void DisboardCurEquip(bool changeWeapon = true)
	{
		// Ids 0 and 1 are excluded before Substring, which needs four digits.
		if (Singleton<panelFight>.instance.curEquipID != 0 && Singleton<panelFight>.instance.curEquipID != 1)
		{
			int key = int.Parse(Singleton<panelFight>.instance.curEquipID.ToString().Substring(0, 4));
			if (key != 1 && key != 0)
			{
				ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(key);
				if (Singleton<panelFight>.instance.showResultsType == 3)
				{
					if ((bool)curEquipIcon)
					{
						curEquipIcon.SetActive(false);
					}
					GameObject player = GameObject.FindGameObjectWithTag("Player");
					Transform[] componentsInChildren = player.GetComponentsInChildren<Transform>(true);
					Transform holdPoint = null;
					for (int i = 0; i < componentsInChildren.Length; i++)
					{
						if (componentsInChildren[i].name == protoitemMessage.positionName_player)
						{
							holdPoint = componentsInChildren[i];
							break;
						}
					}
					if ((bool)holdPoint)
					{
						if (changeWeapon)
						{
							Singleton<UnitManager>.instance._mainPlayer.ChangeWeapon(3000, 3000, 1000, 1000);
						}
						// Object.Destroy takes effect after the current frame's update, so
						// holdPoint still lists every child while this loop runs.
						foreach (Transform child in holdPoint)
						{
							UnityEngine.Object.Destroy(child.gameObject);
						}
					}
					else
					{
						Debug.LogWarning("没找到 P_R_hand");
					}
				}
			}
		}
	}

	/// <summary>
	/// Uses the same unequip steps as DisboardCurEquip, keyed on curChooseItem's proto, and also
	/// sets curEquipID to 0. Nothing happens unless showResultsType is 3, and the bag lists and
	/// weight are not touched.
	/// </summary>
	public void ThrowBagItem(bool changeWeapon = true)
	{
		// curChooseItem must be a full item id here; 0 would make Substring throw.
		int key = int.Parse(curChooseItem.ToString().Substring(0, 4));
		ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(key);
		if (Singleton<panelFight>.instance.showResultsType == 3)
		{
			Singleton<panelFight>.instance.curEquipID = 0;
			if ((bool)curEquipIcon)
			{
				curEquipIcon.SetActive(false);
			}
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			Transform[] componentsInChildren = player.GetComponentsInChildren<Transform>(true);
			Transform holdPoint = null;
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				if (componentsInChildren[i].name == protoitemMessage.positionName_player)
				{
					holdPoint = componentsInChildren[i];
					break;
				}
			}
			if ((bool)holdPoint)
			{
				if (changeWeapon)
				{
					Singleton<UnitManager>.instance._mainPlayer.ChangeWeapon(3000, 3000, 1000, 1000);
				}
				foreach (Transform child in holdPoint)
				{
					UnityEngine.Object.Destroy(child.gameObject);
				}
			}
			else
			{
				Debug.LogWarning("没找到 P_R_hand");
			}
		}
	}

	/// <summary>
	/// Shows the pressed button's Choose child while it is held and hides it on release, so each of
	/// the three hooked buttons needs that child.
	/// </summary>
	private void OnPress(GameObject go, bool state)
	{
		GameObject chooseMark = go.transform.FindChild("Choose").gameObject;
		chooseMark.SetActive(state);
	}

	/// <summary>
	/// With isThrow true, the item's weight is added only if the new total stays within
	/// BagManager.GetAllBagWeight(), and the result says whether it was added. With isThrow false,
	/// the weight is subtracted unconditionally and true is returned. For example, 18 carried with
	/// a capacity of 20 and an item of 3 gives 21, which exceeds 20, so nothing changes and false
	/// comes back. itemID 0 returns false at once.
	/// </summary>
	public bool ChangeBagWeight(bool isThrow, int itemID)
	{
		if (itemID == 0)
		{
			return false;
		}
		bool result = false;
		int key = int.Parse(itemID.ToString().Substring(0, 4));
		ProtoitemMessage protoitemMessage = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(key);
		if (isThrow)
		{
			if (protoitemMessage.itemweight + PlayerAnimController.instance.bagSupportWeight <= Singleton<BagManager>.instance.GetAllBagWeight())
			{
				result = true;
				PlayerAnimController.instance.bagSupportWeight += protoitemMessage.itemweight;
			}
		}
		else
		{
			result = true;
			PlayerAnimController.instance.bagSupportWeight -= protoitemMessage.itemweight;
		}
		// The labels are written only while the bag panel is open.
		if (Singleton<UIManager>.instance.getUIPanelState("panelChangeMaterialKB"))
		{
			weightLabel.text = PlayerAnimController.instance.bagSupportWeight.ToString();
			weightLabel1.text = Singleton<BagManager>.instance.mostBagWeight.ToString();
		}
		int skill_additional_Weight = Singleton<BagManager>.instance.skill_additional_Weight;
		if ((bool)WeightLabel_skill_additional)
		{
			if (skill_additional_Weight != 0)
			{
				WeightLabel_skill_additional.gameObject.SetActive(false);
				WeightLabel_skill_additional.text = "+" + skill_additional_Weight;
			}
			else
			{
				WeightLabel_skill_additional.gameObject.SetActive(false);
			}
		}
		return result;
	}

	public bool IsAddItem(int itemID)
	{
		return Singleton<BagManager>.instance.IsHaveItem(itemID);
	}

	/// <summary>
	/// Returns DataManager's Gold as text; proto and index do not affect the result.
	/// </summary>
	public string GetStarCount(ProtolanguageKB proto, int index = 0)
	{
		return Singleton<DataManager>.instance.Gold.ToString();
	}

	/// <summary>
	/// Places an item model by its proto: uniform scale_parent, positon_parent, and a rotation from
	/// rotation_parent's x and z with y forced to 0. The display's own rotation is reset to zero so
	/// the model starts from a known orientation.
	/// </summary>
	public void SetItemModel(GameObject itemModel, ProtoitemMessage itemMsg)
	{
		float scale_parent = itemMsg.scale_parent;
		itemModel.gameObject.transform.localScale = new Vector3(scale_parent, scale_parent, scale_parent);
		itemModel.gameObject.transform.localPosition = itemMsg.positon_parent;
		itemModel.gameObject.transform.localRotation = Quaternion.Euler(itemMsg.rotation_parent.x, 0f, itemMsg.rotation_parent.z);
		itemPlace.transform.localRotation = Quaternion.Euler(Vector3.zero);
	}

	/// <summary>
	/// Returns clothID to the bag with a count of 1. The player is dressed in 8001 for role type 1
	/// or 8002 for any other role, and that id is recorded as curClothId.
	/// </summary>
	public void TakeOffCloth(int clothID)
	{
		BagItemInfo bagItemInfo = new BagItemInfo();
		bagItemInfo.protoID = clothID;
		bagItemInfo.additionUseTime = 0;
		bagItemInfo.useTime = 1;
		Singleton<panelFight>.instance.equipInfoList[clothID] = bagItemInfo;
		Singleton<DataManager>.instance.SetEquipInfoList(clothID, bagItemInfo, 2);
		if (Singleton<UnitManager>.instance.roleTypeId == 1)
		{
			PlayerAnimController.instance.ChangePlayerMeshRander(8001);
			Singleton<UnitManager>.instance.curClothId = 8001;
		}
		else
		{
			PlayerAnimController.instance.ChangePlayerMeshRander(8002);
			Singleton<UnitManager>.instance.curClothId = 8002;
		}
	}

	/// <summary>
	/// Combines two items into compoisteMaterial. Each input leaves the list that matches its type
	/// (9 from weaponIdList2, 3 from weaponIdList; other types stay listed), loses its
	/// equipInfoList record and curLevelItemList entry, and has its weight taken off the carried
	/// total. The result goes into the bag when putInType is 1 and into BagManager's box lists
	/// otherwise. Only the bag case adds the result's weight and updates curChooseItem and
	/// showResultsType. With inputs weighing 2 and 3 and a result weighing 4, the total drops by 1
	/// in the bag case and by 5 in the box case.
	/// </summary>
	public void CompoisteMaterialRefresh(int firstMaterial, int addMaterial, int compoisteMaterial, int putInType = 1)
	{
		int firstKey = int.Parse(firstMaterial.ToString().Substring(0, 4));
		int addKey = int.Parse(addMaterial.ToString().Substring(0, 4));
		ProtoitemMessage firstProto = ioo.protoManager.ProtoItemMessageMgr.get(firstKey);
		ProtoitemMessage addProto = ioo.protoManager.ProtoItemMessageMgr.get(addKey);
		if (firstProto.itemType == 9)
		{
			Singleton<panelFight>.instance.weaponIdList2.Remove(firstMaterial);
		}
		if (firstProto.itemType == 3)
		{
			Singleton<panelFight>.instance.weaponIdList.Remove(firstMaterial);
		}
		if (addProto.itemType == 9)
		{
			Singleton<panelFight>.instance.weaponIdList2.Remove(addMaterial);
		}
		if (addProto.itemType == 3)
		{
			Singleton<panelFight>.instance.weaponIdList.Remove(addMaterial);
		}
		Singleton<panelFight>.instance.equipInfoList.Remove(firstMaterial);
		Singleton<panelFight>.instance.equipInfoList.Remove(addMaterial);
		int firstWeightKey = int.Parse(firstMaterial.ToString().Substring(0, 4));
		ProtoitemMessage firstWeightProto = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(firstWeightKey);
		int addWeightKey = int.Parse(addMaterial.ToString().Substring(0, 4));
		ProtoitemMessage addWeightProto = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(addWeightKey);
		int consumedWeight = firstWeightProto.itemweight + addWeightProto.itemweight;
		PlayerAnimController.instance.bagSupportWeight -= consumedWeight;
		if (Singleton<panelFight>.instance.curLevelItemList.Contains(firstMaterial))
		{
			Singleton<panelFight>.instance.curLevelItemList.Remove(firstMaterial);
		}
		if (Singleton<panelFight>.instance.curLevelItemList.Contains(addMaterial))
		{
			Singleton<panelFight>.instance.curLevelItemList.Remove(addMaterial);
		}
		int resultKey = int.Parse(compoisteMaterial.ToString().Substring(0, 4));
		ProtoitemMessage resultProto = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(resultKey);
		// An instance id that is already taken is replaced by a derived one: with resultKey = 3005 and
		// a count of 2 from FindCountInDic, the id becomes 30050002; a count of 0 falls back to
		// the bare four-digit key.
		if (Singleton<panelFight>.instance.equipInfoList.ContainsKey(compoisteMaterial))
		{
			int copyCount = Singleton<BagManager>.instance.FindCountInDic(compoisteMaterial, Singleton<panelFight>.instance.equipInfoList);
			if (copyCount == 0)
			{
				compoisteMaterial = resultKey;
			}
			else
			{
				compoisteMaterial = resultKey * 10000 + copyCount;
			}
		}
		// Equipment results go to the front of weaponIdList, so they show in slot 0 of the first
		// page; RefreshReliceList shifts the cells to match.
		if (resultProto.itemType == 3)
		{
			if (putInType == 1)
			{
				Singleton<panelFight>.instance.weaponIdList.Insert(0, compoisteMaterial);
			}
			else
			{
				Singleton<BagManager>.instance.boxEquipList.Add(compoisteMaterial);
			}
		}
		else if (putInType == 1)
		{
			Singleton<panelFight>.instance.weaponIdList2.Add(compoisteMaterial);
			Singleton<panelFight>.instance.curLevelItemList.Add(compoisteMaterial);
		}
		else
		{
			Singleton<BagManager>.instance.boxItemList.Add(compoisteMaterial);
		}
		if (putInType == 1)
		{
			// equipInfoList.Add throws ArgumentException if compoisteMaterial is already a key.
			BagItemInfo resultInfo = Singleton<BagManager>.instance.AddBagItemInfo(compoisteMaterial, resultProto.useTime);
			if (resultProto.itemType == 3)
			{
				resultInfo.additionUseTime = Singleton<BagManager>.instance.AddEquipAdditionUseTime();
			}
			else
			{
				resultInfo.additionUseTime = 0;
			}
			Singleton<panelFight>.instance.equipInfoList.Add(compoisteMaterial, resultInfo);
			// In scene 90101 both inputs are saved with third argument 3 and the result with the
			// default.
			if (Singleton<SceneManager>.instance.currentSceneId == 90101)
			{
				BagItemInfo firstInfo = Singleton<BagManager>.instance.AddBagItemInfo(firstMaterial, 1);
				Singleton<DataManager>.instance.SetEquipInfoList(firstMaterial, firstInfo, 3);
				BagItemInfo addInfo = Singleton<BagManager>.instance.AddBagItemInfo(addMaterial, 1);
				Singleton<DataManager>.instance.SetEquipInfoList(addMaterial, addInfo, 3);
				Singleton<DataManager>.instance.SetEquipInfoList(compoisteMaterial, resultInfo);
			}
			PlayerAnimController.instance.bagSupportWeight += resultProto.itemweight;
			curChooseItem = compoisteMaterial;
			Singleton<panelFight>.instance.showResultsType = resultProto.itemType;
		}
		else
		{
			// Box results go into reorganizitionBox, always with the equipment use-time allowance,
			// and add nothing to the carried total.
			BagItemInfo resultInfo = Singleton<BagManager>.instance.AddBagItemInfo(compoisteMaterial, resultProto.useTime);
			resultInfo.additionUseTime = Singleton<BagManager>.instance.AddEquipAdditionUseTime();
			Singleton<BagManager>.instance.reorganizitionBox.Add(compoisteMaterial, resultInfo);
			if (Singleton<SceneManager>.instance.currentSceneId == 90101)
			{
				BagItemInfo firstInfo = Singleton<BagManager>.instance.AddBagItemInfo(firstMaterial, 1);
				Singleton<DataManager>.instance.SetEquipInfoList(firstMaterial, firstInfo, 3);
				BagItemInfo addInfo = Singleton<BagManager>.instance.AddBagItemInfo(addMaterial, 1);
				Singleton<DataManager>.instance.SetEquipInfoList(addMaterial, addInfo, 3);
				Singleton<DataManager>.instance.SetReorganizitionBox(compoisteMaterial, resultInfo);
			}
		}
		if (Singleton<UIManager>.instance.getUIPanelState("panelChangeMaterialKB"))
		{
			weightLabel.text = PlayerAnimController.instance.bagSupportWeight.ToString();
			weightLabel1.text = Singleton<BagManager>.instance.mostBagWeight.ToString();
		}
		RefreshReliceList(firstMaterial, addMaterial, compoisteMaterial, resultProto, putInType);
	}

	/// <summary>
	/// Patches the visible cells after a combine instead of rebuilding them. On the second page and
	/// the material grid, the cell showing the first input now shows the result (or is emptied for
	/// an equipment result), and the cell showing the second input is emptied. For an equipment
	/// result put into the bag, the first page is also shifted to match the Insert(0) in
	/// CompoisteMaterialRefresh.
	/// </summary>
	private void RefreshReliceList(int firstMaterial, int addMaterial, int compoisteMaterial, ProtoitemMessage protoItem, int putInBagOrBox)
	{
		for (int i = 0; i < typeForBag[1].transform.childCount; i++)
		{
			GameObject cell = typeForBag[1].transform.GetChild(i).gameObject;
			PanelItemInfo itemInfo = cell.GetComponent<PanelItemInfo>();
			if (itemInfo.itemRealID == firstMaterial)
			{
				if (protoItem.itemType != 3)
				{
					itemInfo.SetItemInfo(compoisteMaterial);
				}
				else
				{
					itemInfo.RemoveItemInfo();
				}
			}
			if (itemInfo.itemRealID == addMaterial)
			{
				itemInfo.RemoveItemInfo();
			}
		}
		for (int j = 0; j < typeForMaterial.transform.childCount; j++)
		{
			GameObject cell = typeForMaterial.transform.GetChild(j).gameObject;
			PanelItemInfo itemInfo = cell.GetComponent<PanelItemInfo>();
			if (itemInfo.itemRealID == firstMaterial)
			{
				if (protoItem.itemType != 3)
				{
					itemInfo.SetItemInfo(compoisteMaterial);
				}
				else
				{
					itemInfo.RemoveItemInfo();
				}
			}
			if (itemInfo.itemRealID == addMaterial)
			{
				itemInfo.RemoveItemInfo();
			}
		}
		if (protoItem.itemType != 3 || putInBagOrBox != 1)
		{
			return;
		}
		PanelItemInfo[] componentsInChildren = typeForBag[0].GetComponentsInChildren<PanelItemInfo>(true);
		List<PanelItemInfo> cellInfos = new List<PanelItemInfo>(componentsInChildren);
		cellInfos.Sort();
		int displacedItem = 0;
		for (int k = 0; k < typeForBag[0].transform.childCount; k++)
		{
			GameObject cell = typeForBag[0].transform.GetChild(k).gameObject;
			PanelItemInfo itemInfo = cell.GetComponent<PanelItemInfo>();
			if (itemInfo.itemRealID == firstMaterial)
			{
				if (protoItem.itemType != 3)
				{
					itemInfo.SetItemInfo(compoisteMaterial);
				}
				else
				{
					itemInfo.RemoveItemInfo();
				}
			}
			if (itemInfo.itemRealID == addMaterial)
			{
				itemInfo.RemoveItemInfo();
			}
			// The slot index comes from the item_weapon_N name that setItem gave the cell.
			string[] nameParts = cell.name.Split('_');
			int cellIndex = int.Parse(nameParts[nameParts.Length - 1]);
			// Slot 0 takes the new item. Whatever it showed before is remembered in displacedItem so it can
			// move to the last slot.
			if (cellIndex == 0)
			{
				displacedItem = itemInfo.itemRealID;
				itemInfo.SetItemInfo(compoisteMaterial);
				// The Lua side moves the bag selection frame to slot 0 by its cell name.
				LuaManager._instance.CallMethodLua("SetBagChooseKuang", "panelChangeMaterialKB", cell.name);
			}
		}
		// The item slot 0 showed before moves to the slot equal to the list length minus one, but
		// only when weaponIdList has 2 to 6 entries. With 4 entries after the insert, slot 3 gets
		// displacedItem, or is emptied if slot 0 was empty.
		for (int l = 0; l < typeForBag[0].transform.childCount; l++)
		{
			GameObject cell = typeForBag[0].transform.GetChild(l).gameObject;
			PanelItemInfo itemInfo = cell.GetComponent<PanelItemInfo>();
			string[] nameParts = cell.name.Split('_');
			int cellIndex = int.Parse(nameParts[nameParts.Length - 1]);
			if (Singleton<panelFight>.instance.weaponIdList.Count < 7 && Singleton<panelFight>.instance.weaponIdList.Count > 1 && Singleton<panelFight>.instance.weaponIdList.Count - 1 == cellIndex)
			{
				if (displacedItem > 0)
				{
					itemInfo.SetItemInfo(displacedItem);
				}
				else
				{
					itemInfo.RemoveItemInfo();
				}
			}
		}
	}

	public void CheckIsNeedMaterial(int id)
	{
		int key = int.Parse(id.ToString().Substring(0, 4));
	}

	/// <summary>
	/// Closes the bag after time seconds. The coroutine is started by name, so
	/// StopCoroutine("CloseThisGameObject") can cancel it.
	/// </summary>
	public void StartFunction(float time)
	{
		StartCoroutine("CloseThisGameObject", time);
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so a time scale of 0 holds the close back. After the wait,
	/// the task button is shown and flagged, the task panel is marked closed, and CloseBag runs.
	/// </summary>
	private IEnumerator CloseThisGameObject(float time)
	{
		yield return new WaitForSeconds(time);
		Singleton<panelFight>.instance.ShowTaskBtn();
		Singleton<panelFight>.instance.SetIsOpenTaskPanel(false);
		Singleton<panelFight>.instance.isShowTaskBtn = true;
		CloseBag();
	}
}
