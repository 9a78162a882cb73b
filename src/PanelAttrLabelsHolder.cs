/*
 * Builds one attribute label for each slot of the currently clicked stone and lets the caller show
 * a chosen subset of them. Init runs from Start and reads the clicked stone's data from
 * ioo.improveManager and the stone object from panelImprove3D.instance, so both must be set before
 * this component starts. Each label is parented under AttrParent, bound to the stone's child named
 * after its 1-based slot position, and stored under that same number. ShowAttrLabels toggles
 * individual labels by that key, while ShowAllAttrLabels and HideAllAttrLabels switch the shared
 * parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelAttrLabelsHolder : MonoBehaviour
{
	//单例
	private static PanelAttrLabelsHolder _instance;
	public static PanelAttrLabelsHolder instance
	{
		get
		{
			return _instance;
		}
	}

	public GameObject AttrParent;
	public GameObject AttrInstance;

	/// <summary>
	/// Keys are 1-based slot positions (i + 1), matching the stone child names; ShowAttrLabels
	/// compares incoming ids against these keys, not against slot table ids.
	/// </summary>
	private Dictionary<int, GameObject> _DictAttrLabels = new Dictionary<int, GameObject>();

	[HideInInspector] public GameObject TargetStone;
	private Protohero_stone _stoneProtoData;
	// Use this for initialization
	void Awake()
	{
		_instance = this;
	}

	void Start()
	{
		Init();
	}

	public void Init()
	{
		_DictAttrLabels.Clear();
		_stoneProtoData = ioo.improveManager.CurrentClickStoneData;
		TargetStone = panelImprove3D.instance.CurrentStoneObj;
		// The loop covers every slot in slot_list, so each slot gets a label; an empty
		// list gives none.
		for (int i = 0; i < _stoneProtoData.slot_list.Count; i++)
		{
			int nId = _stoneProtoData.slot_list[i];
			Protostone_slot protoStoneData = ioo.protoManager.ProtoStoneSlotMgrTable.get(nId);
			// The child for slot index i is named i + 1, so a stone without a child "1", "2", and
			// so on makes Find return null and .gameObject throw.
			GameObject EnergyPoint = TargetStone.transform.Find((i+1).ToString()).gameObject;
			int nAttrTypeID = protoStoneData.attr_id;
			int nAttrValue = protoStoneData.attr_value;
			string strAttrTypeName = "[b]";
			// The default value text is a plain bonus, for example "[b]+30". Types 5 and 6 replace
			// it with a percentage: an attr_value of 250 becomes 2.5 and "[b]+2.5%". Types not in
			// the switch keep only "[b]" as their name.
			string strAttrValue = "[b]+" + nAttrValue.ToString();
			switch (nAttrTypeID)
			{
				case 1:
					strAttrTypeName += ioo.protoManager.ProtoLanguageMgrTable.get(95006).character;
					break;
				case 2:
					strAttrTypeName += ioo.protoManager.ProtoLanguageMgrTable.get(95012).character;
					break;
				case 4:
					strAttrTypeName += ioo.protoManager.ProtoLanguageMgrTable.get(95007).character;
					break;
				case 5:
					strAttrTypeName += ioo.protoManager.ProtoLanguageMgrTable.get(95008).character;
					float fValue = (float)nAttrValue / 100;
					strAttrValue = "[b]+" + fValue.ToString() + "%";
					break;
				case 6:
					strAttrTypeName += ioo.protoManager.ProtoLanguageMgrTable.get(95009).character;
					float fValue1 = (float)nAttrValue / 100;
					strAttrValue = "[b]+" + fValue1.ToString() + "%";
					break;
				default:
					break;
			}
			GameObject AttrLabelObj = Instantiate(AttrInstance) as GameObject;
			AttrLabelObj.transform.parent = AttrParent.transform;
			AttrLabelObj.transform.localPosition = Vector3.zero;
			AttrLabelObj.transform.localScale = Vector3.one;
			AttrLabelObj.name = "Attr_" + EnergyPoint.name;
			AttrLabelObj.GetComponent<PanelAttrLabel>().Init(EnergyPoint, strAttrTypeName, strAttrValue);
			// Keys are unique within one run because the dictionary is cleared first and i only
			// increases, so Add cannot hit a duplicate.
			_DictAttrLabels.Add(i + 1, AttrLabelObj);
		}
	}

	public void ShowAttrLabels(List<int> listStoneSlotID)
	{
		// Only keys that appear in the list are activated, and only those get a position refresh.
		// With labels 1 to 4 and a list of {1, 3}, labels 1 and 3 show and labels 2 and 4 hide. An
		// empty list hides all of them.
		foreach (KeyValuePair<int, GameObject> kv in _DictAttrLabels)
		{
			bool bNeedShow = false;
			foreach (int id in listStoneSlotID)
			{
				if (id == kv.Key)
				{
					bNeedShow = true;
				}
			}
			if (bNeedShow)
			{
				kv.Value.SetActive(true);
				kv.Value.GetComponent<PanelAttrLabel>().RefreshLabelPosition();
			}
			else
			{
				kv.Value.SetActive(false);
			}
		}
	}

	public void ShowAllAttrLabels()
	{
		// Only the parent is switched, so each label's own active state from ShowAttrLabels
		// survives a hide and show cycle.
		AttrParent.SetActive(true);
	}

	public void HideAllAttrLabels()
	{
		AttrParent.SetActive(false);
	}

}
