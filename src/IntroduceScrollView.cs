/*
 * Builds an NGUI wrap-content list of up to eight recycled rows for a given item count. When uid
 * is 1, each row is handed, through the Lua panelIntroduce script, the arena reward record at its
 * index plus one; rows past the count are hidden.
 */
using System;
using UnityEngine;

public class IntroduceScrollView : MonoBehaviour
{
	public GameObject objGame;

	private GameObject _itemGrid;

	private int MaxGame = 9;

	public GameObject ItemGridInstance;

	public GameObject TargetScrollView;

	private int dataCount;

	private void Start()
	{
	}

	/// <summary>
	/// Resets the panel position and clip offset, destroys the old grid, then creates min(allCount,
	/// 8) rows; scrolling is on only when there are more than six items.
	/// </summary>
	public void InstanceItem(int allCount)
	{
		TargetScrollView.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		TargetScrollView.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;
		resetState();
		dataCount = allCount;
		if (allCount > 8)
		{
			MaxGame = 8;
		}
		else
		{
			MaxGame = allCount;
		}
		_itemGrid = UnityEngine.Object.Instantiate(ItemGridInstance) as GameObject;
		_itemGrid.transform.parent = TargetScrollView.gameObject.transform;
		_itemGrid.transform.localScale = Vector3.one;
		_itemGrid.transform.localPosition = ItemGridInstance.transform.localPosition;
		_itemGrid.gameObject.SetActive(true);
		for (int i = 1; i <= MaxGame; i++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(objGame) as GameObject;
			gameObject.transform.parent = _itemGrid.transform;
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		if (allCount <= 6)
		{
			TargetScrollView.gameObject.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			TargetScrollView.gameObject.GetComponent<UIScrollView>().enabled = true;
		}
		_itemGrid.GetComponent<UIWrapContent>().SortAlphabetically();
		// Real indices run from 0 down to -(allCount-1); itemInitialize negates them, so realIndex
		// -3 shows item 3.
		_itemGrid.GetComponent<UIWrapContent>().minIndex = -(allCount - 1);
		_itemGrid.GetComponent<UIWrapContent>().onInitializeItem += itemInitialize;
	}

	private void itemInitialize(GameObject obj, int wrapIndex, int realIndex)
	{
		int index = -realIndex;
		setItem(index, obj);
	}

	private void setItem(int index, GameObject obj)
	{
		obj.gameObject.SetActive(true);
		// Rows past the data end are hidden.
		if (index >= dataCount)
		{
			obj.SetActive(false);
		}
		else if (index < dataCount)
		{
			obj.gameObject.name = "1Item-" + index;
			if (ioo.uiManager.uid == 1)
			{
				// Arena reward records are keyed from 1, so row 0 reads record 1.
				Protoarean_reward dictData = ioo.ArenaManager.GetDictData<Protoarean_reward>(index + 1);
				if (dictData != null)
				{
					LuaManager._instance.CallMethodLua("SetItem", "panelIntroduce", obj, dictData);
				}
			}
		}
	}

	private void resetState()
	{
		if (_itemGrid != null)
		{
			_itemGrid.GetComponent<UIWrapContent>().onInitializeItem -= itemInitialize;
		}
		NGUITools.Destroy(_itemGrid);
	}

	public Protoarean_reward GetInfoData(int index, int uid)
	{
		// Returns the arena reward record for index only when uid is 1, otherwise null.
		if (uid == 1)
		{
			Protoarean_reward obj = ioo.protoManager.ProtoArenaRewardMgrTable.get(index);
			return obj;
		}
		return null;
	}
}
