/*
 * Builds the quest list panel from NGUI prefabs and reports quest counts to Lua. Start turns every
 * tag-2 quest template into an entry in Task_Succeed and counts templates per taskmark, then calls
 * GetTaskAward. GetTaskAward tallies claimable quests (state 2) per tag and taskmark, adds
 * finished tag-2 quests to the ALL totals, and notifies the Lua PanelTask script. ShowTaskDate
 * filters live quests into Tasklist, IndirectDate appends finished entries for tag 2 and sorts,
 * and InstanceGame clones a scroll view whose at most seven rows UIWrapContent recycles through
 * itemInitialize and setItem. GetRewardInfo merges the rewards of claimable rows to test bag
 * space.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InstanceItem : MonoBehaviour
{
	/// <summary>
	/// Count of tag-2 quest templates per taskmark, raised in Start: GrawTask is taskmark 1, and
	/// the following seven fields take 2 through 8 in order.
	/// </summary>
	public int GrawTask;

	public int LimiatTask;

	public int RiskTask;

	public int GatherTask;

	public int RankTask;

	public int HapplyTask;

	public int SocialTask;

	public int ArenaTask;

	public GameObject ItemGridInstance;

	public GameObject TargetScrollView;

	public GameObject Game;

	public GameObject PrfGame;

	/// <summary>
	/// BaseLua on this same object, fetched in Awake; InstanceGame registers each row's claim
	/// button and award slots with it for clicks.
	/// </summary>
	private BaseLua _targetLua;

	/// <summary>
	/// Clone of TargetScrollView made by each InstanceGame call and destroyed by resetMailState.
	/// </summary>
	private GameObject ScrollView;

	private GameObject _itemGrid;

	/// <summary>
	/// Number of row objects InstanceGame creates: the list length, capped at seven.
	/// </summary>
	private int Maxnum;

	/// <summary>
	/// Tag and TaskMark of the last ShowTaskDate call, -1 before it; _tag picks the branch in
	/// IndirectDate and gates the special background in GameVoluation.
	/// </summary>
	private int _tag = -1;

	private int _taskmark = -1;

	private Dictionary<int, Protoquest> TaskList = new Dictionary<int, Protoquest>();

	/// <summary>
	/// One template entry per tag-2 quest id, filled in Start with state 0; IndirectDate copies
	/// from it to show finished quests.
	/// </summary>
	public Dictionary<int, PersonComparer> Task_Succeed = new Dictionary<int, PersonComparer>();

	/// <summary>
	/// Rows to display, in sorted order; index i feeds the row with wrap index -i.
	/// </summary>
	public List<PersonComparer> Tasklist = new List<PersonComparer>();

	public List<int> Taskid = new List<int>();

	private List<int> listid = new List<int>();

	private List<int> listnum = new List<int>();

	/// <summary>
	/// Claimable, unfinished tag-2 quests per taskmark, recounted by GetTaskAward.
	/// </summary>
	public int grawnum;

	public int limiatnum;

	public int risknum;

	public int gathernum;

	public int ranknum;

	public int happlynum;

	public int Socialnum;

	public int Arenanum;

	/// <summary>
	/// Per taskmark, the claimable count above plus the number of finished tag-2 quests.
	/// </summary>
	public int ALLgrawnum;

	public int ALLlimiatnum;

	public int ALLrisknum;

	public int ALLgathernum;

	public int ALLranknum;

	public int ALLhapplynum;

	public int Allsocialnum;

	public int Allarenanum;

	/// <summary>
	/// Claimable, unfinished quests with tag 1 and tag 0, recounted by GetTaskAward.
	/// </summary>
	public int Task_1;

	public int Task_0;

	public int Task_2;

	/// <summary>
	/// Cursors into the three FontText lists; each wraps back to 0 after the last entry.
	/// </summary>
	private int Task_type_Fong_1;

	private int Task_type_Fong_2;

	private int Task_type_Fong_3;

	private void Awake()
	{
		_targetLua = gameObject.GetComponent<BaseLua>();
	}

	public void Start()
	{
		TaskList = ioo.protoManager.Protoquest_Task.get();
		foreach (KeyValuePair<int, Protoquest> questEntry in TaskList)
		{
			// Only tag-2 templates are used; ids already present are skipped, so a second call
			// neither counts them twice nor throws from Dictionary.Add on a duplicate key.
			if (questEntry.Value.tag != 2 || Task_Succeed.ContainsKey(questEntry.Value.id))
			{
				continue;
			}
			if (questEntry.Value.taskmark == 1)
			{
				GrawTask++;
			}
			if (questEntry.Value.taskmark == 2)
			{
				LimiatTask++;
			}
			if (questEntry.Value.taskmark == 3)
			{
				RiskTask++;
			}
			if (questEntry.Value.taskmark == 4)
			{
				GatherTask++;
			}
			if (questEntry.Value.taskmark == 5)
			{
				RankTask++;
			}
			if (questEntry.Value.taskmark == 6)
			{
				HapplyTask++;
			}
			if (questEntry.Value.taskmark == 7)
			{
				SocialTask++;
			}
			if (questEntry.Value.taskmark == 8)
			{
				ArenaTask++;
			}
			// The template is built with state 0 and a single progress value of 0, so setItem can
			// read parms[0] if it is ever shown.
			PersonComparer personComparer = new PersonComparer();
			personComparer.Quest_id = questEntry.Value.id;
			personComparer.icon = questEntry.Value.icon;
			personComparer.state_ = 0;
			personComparer.parms.Add(0);
			personComparer.tag = questEntry.Value.tag;
			personComparer.taskmark = questEntry.Value.taskmark;
			personComparer.name = questEntry.Value.name;
			personComparer.condition = questEntry.Value.condition;
			personComparer.reward_items = questEntry.Value.reward_items;
			personComparer.reward_item_num = questEntry.Value.reward_item_num;
			Task_Succeed.Add(questEntry.Value.id, personComparer);
		}
		// Counts are refreshed only after every template entry exists.
		GetTaskAward();
	}

	public void GetTaskAward()
	{
		Dictionary<long, msg_class.qdata> all_TaskDict = ioo.taskManager.All_TaskDict;
		// All counters restart at zero, so repeated calls do not accumulate.
		ALLgrawnum = 0;
		ALLlimiatnum = 0;
		ALLrisknum = 0;
		ALLgathernum = 0;
		ALLranknum = 0;
		ALLhapplynum = 0;
		Allsocialnum = 0;
		Allarenanum = 0;
		grawnum = 0;
		limiatnum = 0;
		risknum = 0;
		gathernum = 0;
		ranknum = 0;
		happlynum = 0;
		Socialnum = 0;
		Arenanum = 0;
		Task_0 = 0;
		Task_1 = 0;
		foreach (KeyValuePair<long, msg_class.qdata> questEntry in all_TaskDict)
		{
			// Quests in the finished list are skipped here and counted only by the loop after this
			// one.
			if (!ioo.taskManager.finish.Contains(questEntry.Value.questid))
			{
				Protoquest protoquest = ioo.protoManager.Protoquest_Task.get(questEntry.Value.questid);
				// Tags 0 and 1 are counted only in state 2; every other case reaches the else
				// block, where only tag 2 in state 2 is counted by taskmark, and taskmarks outside
				// 1 to 8 are counted nowhere.
				if (protoquest.tag == 0 && questEntry.Value.state == 2)
				{
					Task_0++;
				}
				else if (protoquest.tag == 1 && questEntry.Value.state == 2)
				{
					Task_1++;
				}
				else
				{
					if (protoquest.tag != 2 || questEntry.Value.state != 2)
					{
						continue;
					}
					if (protoquest.taskmark == 1)
					{
						grawnum++;
						// The ALL value tracks the running claimable count; the finished loop
						// below adds on top of it, so one claimable and one finished taskmark-1
						// quest give grawnum 1 and ALLgrawnum 2.
						ALLgrawnum = grawnum;
					}
					else if (protoquest.taskmark == 2)
					{
						limiatnum++;
						ALLlimiatnum = limiatnum;
					}
					else if (protoquest.taskmark == 3)
					{
						risknum++;
						ALLrisknum = risknum;
					}
					else if (protoquest.taskmark == 4)
					{
						gathernum++;
						ALLgathernum = gathernum;
					}
					else if (protoquest.taskmark == 5)
					{
						ranknum++;
						ALLranknum = ranknum;
					}
					else if (protoquest.taskmark == 6)
					{
						happlynum++;
						ALLhapplynum = happlynum;
					}
					else if (protoquest.taskmark == 7)
					{
						Socialnum++;
						Allsocialnum = Socialnum;
					}
					else if (protoquest.taskmark == 8)
					{
						Arenanum++;
						Allarenanum = Arenanum;
					}
				}
			}
		}
		// Each finished tag-2 quest adds one to the ALL total for its taskmark; finished quests of
		// other tags are ignored.
		for (int i = 0; i < ioo.taskManager.finish.Count; i++)
		{
			Protoquest finishedQuest = ioo.protoManager.Protoquest_Task.get(ioo.taskManager.finish[i]);
			if (finishedQuest.tag == 2)
			{
				if (finishedQuest.taskmark == 1)
				{
					ALLgrawnum++;
				}
				else if (finishedQuest.taskmark == 2)
				{
					ALLlimiatnum++;
				}
				else if (finishedQuest.taskmark == 3)
				{
					ALLrisknum++;
				}
				else if (finishedQuest.taskmark == 4)
				{
					ALLgathernum++;
				}
				else if (finishedQuest.taskmark == 5)
				{
					ALLranknum++;
				}
				else if (finishedQuest.taskmark == 6)
				{
					ALLhapplynum++;
				}
				else if (finishedQuest.taskmark == 7)
				{
					Allsocialnum++;
				}
				else if (finishedQuest.taskmark == 8)
				{
					Allarenanum++;
				}
			}
		}
		// Runs last, so the Lua TaskNum handler sees the finished counts.
		LuaManager._instance.CallMethodLua("TaskNum", "PanelTask", tag);
	}

	public void ShowTaskDate(int Tag, int TaskMark)
	{
		// Lua is told the new taskmark first; the old scroll view is then destroyed before the
		// lists are rebuilt.
		LuaManager._instance.CallMethodLua("InitActivity", "PanelTask", TaskMark);
		resetMailState();
		_taskmark = TaskMark;
		Tasklist.Clear();
		Taskid.Clear();
		Dictionary<long, msg_class.qdata> all_TaskDict = ioo.taskManager.All_TaskDict;
		foreach (KeyValuePair<long, msg_class.qdata> questEntry in all_TaskDict)
		{
			Protoquest protoquest = ioo.protoManager.Protoquest_Task.get(questEntry.Value.questid);
			// A quest is listed when its tag and taskmark match, its state is not 4 and it is not
			// finished; finished tag-2 quests are appended later by IndirectDate.
			if (protoquest.tag == Tag && protoquest.taskmark == TaskMark && questEntry.Value.state != 4 && !ioo.taskManager.finish.Contains(questEntry.Value.questid))
			{
				PersonComparer personComparer = new PersonComparer();
				personComparer.Quest_id = protoquest.id;
				personComparer.icon = protoquest.icon;
				personComparer.state_ = questEntry.Value.state;
				// Assigns the server entry's own list, not a copy; its first value is read as
				// progress in setItem.
				personComparer.parms = questEntry.Value.parms;
				personComparer.tag = protoquest.tag;
				personComparer.taskmark = protoquest.taskmark;
				personComparer.name = protoquest.name;
				personComparer.condition = protoquest.condition;
				personComparer.reward_items = protoquest.reward_items;
				personComparer.reward_item_num = protoquest.reward_item_num;
				personComparer.special = protoquest.special > 0;
				Tasklist.Add(personComparer);
				Taskid.Add(personComparer.Quest_id);
			}
		}
		// Set before IndirectDate, which branches on it.
		_tag = Tag;
		IndirectDate();
		// The view is still built when empty; the Lua tip is shown on top of it.
		if (Tasklist.Count <= 0)
		{
			LuaManager._instance.CallMethodLua("show_Tip", "PanelTask", Tag);
		}
	}

	private void IndirectDate()
	{
		// Tags 0 and 1 show only live quests; tag 2 also shows finished ones; any other tag builds
		// no view.
		if (_tag == 1 || _tag == 0)
		{
			Tasklist.Sort();
			InstanceGame(Tasklist.Count);
		}
		else if (_tag == 2)
		{
			for (int i = 0; i < ioo.taskManager.finish.Count; i++)
			{
				Protoquest protoquest = ioo.protoManager.Protoquest_Task.get(ioo.taskManager.finish[i]);
				// A finished quest is added only when its taskmark matches the current one and
				// Start registered its id as a tag-2 template.
				if (protoquest.taskmark == _taskmark && Task_Succeed.ContainsKey(ioo.taskManager.finish[i]))
				{
					PersonComparer personComparer = new PersonComparer();
					personComparer.Quest_id = Task_Succeed[ioo.taskManager.finish[i]].Quest_id;
					personComparer.icon = Task_Succeed[ioo.taskManager.finish[i]].icon;
					// State -2 sorts below every live state under PersonComparer and makes
					// GameVoluation show the finished label.
					personComparer.state_ = -2;
					personComparer.parms.Add(0);
					personComparer.tag = Task_Succeed[ioo.taskManager.finish[i]].tag;
					personComparer.taskmark = Task_Succeed[ioo.taskManager.finish[i]].taskmark;
					personComparer.name = Task_Succeed[ioo.taskManager.finish[i]].name;
					personComparer.condition = Task_Succeed[ioo.taskManager.finish[i]].condition;
					personComparer.reward_items = Task_Succeed[ioo.taskManager.finish[i]].reward_items;
					personComparer.reward_item_num = Task_Succeed[ioo.taskManager.finish[i]].reward_item_num;
					personComparer.special = protoquest.special > 0;
					Tasklist.Add(personComparer);
				}
			}
			Tasklist.Sort();
			InstanceGame(Tasklist.Count);
		}
	}

	public void InstanceGame(int listCount)
	{
		// Each clone copies its template's local position; the parent is set first so that
		// position applies inside the new parent.
		Vector3 localPosition = TargetScrollView.transform.localPosition;
		ScrollView = UnityEngine.Object.Instantiate(TargetScrollView) as GameObject;
		ScrollView.transform.parent = PrfGame.transform;
		ScrollView.transform.localPosition = localPosition;
		ScrollView.transform.localScale = new Vector3(1f, 1f, 1f);
		ScrollView.gameObject.SetActive(true);
		localPosition = ItemGridInstance.transform.localPosition;
		_itemGrid = UnityEngine.Object.Instantiate(ItemGridInstance) as GameObject;
		_itemGrid.transform.parent = ScrollView.gameObject.transform;
		_itemGrid.transform.localScale = Vector3.one;
		_itemGrid.transform.localPosition = localPosition;
		// Maxnum is min(listCount, 7). Scrolling is on from seven rows and off below four; for
		// four to six rows the clone keeps the template's setting. For example, five quests give
		// five rows, and the scroll setting comes from the template.
		if (listCount >= 7)
		{
			Maxnum = 7;
			ScrollView.gameObject.GetComponent<UIScrollView>().enabled = true;
		}
		else if (listCount < 7)
		{
			Maxnum = listCount;
		}
		if (Maxnum < 4)
		{
			ScrollView.gameObject.GetComponent<UIScrollView>().enabled = false;
		}
		// Rows 1 to Maxnum fill Tasklist indices 0 to Maxnum-1.
		for (int i = 1; i <= Maxnum; i++)
		{
			GameObject row = InstanceGame();
			GameObject claimButton = row.transform.Find("LingquAward").gameObject;
			GameObject firstAward = row.gameObject.transform.Find("Award/Award_1").gameObject;
			GameObject secondAward = row.gameObject.transform.Find("Award/Award_2").gameObject;
			_targetLua.GetComponent<BaseLua>().AddClickObj(claimButton.gameObject);
			_targetLua.GetComponent<BaseLua>().AddClickObj(firstAward.gameObject);
			_targetLua.GetComponent<BaseLua>().AddClickObj(secondAward.gameObject);
			setItem(i - 1, row, true);
		}
		_itemGrid.gameObject.SetActive(true);
		_itemGrid.GetComponent<UIWrapContent>().SortAlphabetically();
		// Real indices run from 0 down to -(listCount-1), and itemInitialize negates them; with 10
		// quests minIndex is -9, and realIndex -9 shows Tasklist[9].
		_itemGrid.GetComponent<UIWrapContent>().minIndex = -(listCount - 1);
		// Subscribed after the first fill; resetMailState removes this handler before destroying
		// the grid.
		_itemGrid.GetComponent<UIWrapContent>().onInitializeItem += itemInitialize;
	}

	private GameObject InstanceGame()
	{
		GameObject row = UnityEngine.Object.Instantiate(Game) as GameObject;
		row.transform.parent = _itemGrid.transform;
		row.transform.localScale = Vector3.one;
		// Rows start far off to the left until the wrap content lays them out.
		row.transform.localPosition = new Vector3(-2000f, 0f, 0f);
		row.gameObject.SetActive(true);
		return row;
	}

	private void itemInitialize(GameObject obj, int wrapIndex, int realIndex)
	{
		// Undoes the negative index scheme set up through minIndex.
		int index = -realIndex;
		setItem(index, obj, false);
	}

	private void setItem(int index, GameObject obj, bool first)
	{
		obj.SetActive(true);
		// An index past the list end only re-sorts the grid and returns, leaving the row's
		// contents as they were.
		if (index >= Tasklist.Count)
		{
			_itemGrid.GetComponent<UIWrapContent>().SortAlphabetically();
			return;
		}
		obj.name = "Item_" + Tasklist[index].Quest_id;
		// parms[0] is the progress value, so every entry needs at least one parms element.
		GameVoluation(Tasklist[index].Quest_id, obj, Tasklist[index].state_, Tasklist[index].parms[0], Tasklist[index]);
	}

	/// <summary>
	/// `state` is the quest state. 0 shows 0/1; 1 shows progress; 2 shows the claim button; -2
	/// shows the finished label. Other values leave the defaults set just above.
	/// </summary>
	public void GameVoluation(int id, GameObject obj, int state, int progress, PersonComparer entry)
	{
		GameObject tiao = obj.gameObject.transform.Find("back_bottom/tiao").gameObject;
		GameObject tiao2 = obj.gameObject.transform.Find("back_bottom/tiao2").gameObject;
		GameObject specialBack = obj.gameObject.transform.Find("back_bottom/back_bottom2").gameObject;
		// The special background is shown only in tag-1 lists.
		if (entry.special && _tag == 1)
		{
			specialBack.SetActive(true);
		}
		else
		{
			specialBack.SetActive(false);
		}
		obj.gameObject.SetActive(true);
		Protoquest protoquest = ioo.protoManager.Protoquest_Task.get(id);
		UISprite iconSprite = obj.transform.Find("back_bottom/Sprite").gameObject.GetComponent<UISprite>();
		UILabel nameLabel = obj.transform.Find("back_bottom/Songti").gameObject.GetComponent<UILabel>();
		UILabel describeLabel = obj.transform.Find("UILabel_represent").gameObject.GetComponent<UILabel>();
		UILabel progressLabel = obj.transform.Find("button/_Progress").gameObject.GetComponent<UILabel>();
		progressLabel.bitmapFont = ioo.uiManager.GetFontResource("Font_Songti");
		progressLabel.gameObject.SetActive(true);
		iconSprite.spriteName = protoquest.icon;
		Protolanguage protolanguage = ioo.protoManager.ProtoLanguageMgrTable.get(protoquest.name);
		// Without a language entry, the name label keeps its current text.
		if (protolanguage != null)
		{
			nameLabel.text = protolanguage.character;
		}
		Protocondition_data protocondition_data = ioo.protoManager.Protocondition_Term.get(protoquest.condition);
		GameObject progressCaption = obj.transform.Find("button/Songti_pross").gameObject;
		progressCaption.gameObject.SetActive(true);
		// The claim button and finished label start hidden; each state branch turns on only what
		// it needs.
		GameObject claimButton = obj.transform.Find("LingquAward").gameObject;
		claimButton.gameObject.SetActive(false);
		GameObject finishedLabel = obj.transform.Find("button/Songti_Over").gameObject;
		finishedLabel.gameObject.SetActive(false);
		if (state == 0)
		{
			describeLabel.text = "[ffffff]" + protocondition_data.task_describe;
			progressLabel.text = 0 + "/1";
		}
		else if (state == 1)
		{
			// Taskmark 5 always shows 0/1 while in progress; other taskmarks show progress against
			// finish_value, for example 3/10.
			if (protoquest.taskmark == 5)
			{
				progressLabel.text = 0 + "/1";
			}
			else
			{
				progressLabel.text = progress + "/" + protocondition_data.finish_value;
			}
			progressCaption.gameObject.SetActive(true);
			claimButton.gameObject.SetActive(false);
			if (progress >= protocondition_data.finish_value)
			{
				if (protoquest.taskmark == 5)
				{
					describeLabel.text = "[ffffff]" + protocondition_data.task_describe;
				}
				else
				{
					describeLabel.text = "[ffffff]" + protocondition_data.task_describe;
				}
			}
			else
			{
				describeLabel.text = "[ffffff]" + protocondition_data.task_describe;
			}
		}
		else if (state == 2)
		{
			describeLabel.text = "[ffffff]" + protocondition_data.task_describe;
			progressLabel.gameObject.SetActive(false);
			progressCaption.gameObject.SetActive(false);
			claimButton.gameObject.SetActive(true);
			obj.name = "Item_" + protoquest.id;
		}
		else if (state == -2)
		{
			describeLabel.text = "[ffffff]" + protocondition_data.task_describe;
			progressLabel.gameObject.SetActive(false);
			claimButton.gameObject.SetActive(false);
			finishedLabel.gameObject.SetActive(true);
			progressCaption.gameObject.SetActive(false);
		}
		// Award slots are refreshed whatever the state.
		ShowAward(obj, id);
	}

	public void ShowAward(GameObject obj, int id)
	{
		Protoquest protoquest = ioo.protoManager.Protoquest_Task.get(id);
		// Zero, one or two rewards show that many slots.
		if (protoquest.reward_items.Count == 0)
		{
			obj.gameObject.transform.Find("Award/Award_1").gameObject.SetActive(false);
			obj.gameObject.transform.Find("Award/Award_2").gameObject.SetActive(false);
		}
		else if (protoquest.reward_items.Count == 1)
		{
			obj.gameObject.transform.Find("Award/Award_1").gameObject.SetActive(true);
			obj.gameObject.transform.Find("Award/Award_2").gameObject.SetActive(false);
		}
		else if (protoquest.reward_items.Count == 2)
		{
			obj.gameObject.transform.Find("Award/Award_1").gameObject.SetActive(true);
			obj.gameObject.transform.Find("Award/Award_2").gameObject.SetActive(true);
		}
		for (int i = 0; i < protoquest.reward_items.Count; i++)
		{
			GameObject awardSlot = null;
			string slotName = null;
			if (i == 0)
			{
				awardSlot = obj.gameObject.transform.Find("Award/Award_1").gameObject;
				slotName = awardSlot.name;
				awardSlot.gameObject.SetActive(true);
			}
			else if (i == 1)
			{
				awardSlot = obj.gameObject.transform.Find("Award/Award_2").gameObject;
				slotName = awardSlot.name;
				awardSlot.gameObject.SetActive(true);
			}
			ProtoItemInfo protoItemInfo = ioo.protoManager.ProtoItemInfoMgrTable.get(protoquest.reward_items[i]);
			// Index i is also read from reward_item_num and reward_item_level, so those lists need
			// at least as many entries as reward_items.
			LuaManager._instance.CallMethodLua("SetItemInfoProtoID", "LuaFunctions", protoItemInfo, awardSlot, protoquest.reward_item_num[i], protoquest.reward_item_level[i]);
			// The slot's name is restored after the Lua call, so the Award/Award_1 and
			// Award/Award_2 lookups keep resolving whatever that call does to it.
			awardSlot.name = slotName;
		}
	}

	public void resetMailState()
	{
		// The handler is removed before the grid is destroyed; each step is skipped when its
		// object is null.
		if (_itemGrid != null)
		{
			_itemGrid.GetComponent<UIWrapContent>().onInitializeItem -= itemInitialize;
			NGUITools.Destroy(_itemGrid.gameObject);
		}
		if (ScrollView != null)
		{
			NGUITools.Destroy(ScrollView.gameObject);
		}
	}

	/// <summary>
	/// Returns the next text for task type 1, 2 or 3 from font lists 3, 4 or 5, cycling
	/// round-robin; with three ids, calls return entries 0, 1, 2, 0 and so on. Any other type
	/// returns null.
	/// </summary>
	public string FontText(int Tasktype)
	{
		string text = null;
		if (Tasktype == 1)
		{
			List<int> listid = ioo.protoManager.Porto_Fontlist.get(3).listid;
			if (Task_type_Fong_1 == listid.Count - 1)
			{
				text = ioo.protoManager.ProtoLanguageMgrTable.get(listid[Task_type_Fong_1]).character;
				Task_type_Fong_1 = 0;
			}
			else
			{
				text = ioo.protoManager.ProtoLanguageMgrTable.get(listid[Task_type_Fong_1]).character;
				Task_type_Fong_1++;
			}
		}
		else if (Tasktype == 2)
		{
			List<int> listid = ioo.protoManager.Porto_Fontlist.get(4).listid;
			if (Task_type_Fong_2 == listid.Count - 1)
			{
				text = ioo.protoManager.ProtoLanguageMgrTable.get(listid[Task_type_Fong_2]).character;
				Task_type_Fong_2 = 0;
			}
			else
			{
				text = ioo.protoManager.ProtoLanguageMgrTable.get(listid[Task_type_Fong_2]).character;
				Task_type_Fong_2++;
			}
		}
		else if (Tasktype == 3)
		{
			List<int> listid = ioo.protoManager.Porto_Fontlist.get(5).listid;
			if (Task_type_Fong_3 == listid.Count - 1)
			{
				text = ioo.protoManager.ProtoLanguageMgrTable.get(listid[Task_type_Fong_3]).character;
				Task_type_Fong_3 = 0;
			}
			else
			{
				text = ioo.protoManager.ProtoLanguageMgrTable.get(listid[Task_type_Fong_3]).character;
				Task_type_Fong_3++;
			}
		}
		return text;
	}

	public bool GoinBag(int id)
	{
		// Passes one quest's rewards and amounts to the item manager's bag-full check and returns
		// its result.
		Protoquest protoquest = ioo.protoManager.Protoquest_Task.get(id);
		return ioo.itemManager.IsBagFull(protoquest.reward_items, protoquest.reward_item_num);
	}

	public List<int> GetIdList(int curTag, int curTaskMark)
	{
		Debug.LogWarning("comingcomingcomingcomingcomingcomingcomingcoming");
		List<int> idList = new List<int>();
		// Picks claimable rows (state 2) of the given tag and taskmark from the current Tasklist;
		// repeated quest ids are kept once. An empty result is returned as null, not as an empty
		// list.
		for (int i = 0; i < Tasklist.Count; i++)
		{
			if (Tasklist[i].tag == curTag && Tasklist[i].taskmark == curTaskMark && Tasklist[i].state_ == 2 && !idList.Contains(Tasklist[i].Quest_id))
			{
				idList.Add(Tasklist[i].Quest_id);
			}
		}
		Debug.LogWarning(idList.Count + "endendendendendendendendendendendend");
		if (idList.Count > 0)
		{
			return idList;
		}
		return null;
	}

	public bool GetRewardInfo(int curTag, int curTaskMark)
	{
		Dictionary<int, int> rewardCounts = new Dictionary<int, int>();
		List<int> itemIds = new List<int>();
		List<int> itemNums = new List<int>();
		List<int> questIds = new List<int>();
		// A null id list leaves questIds empty, so empty lists reach the bag check.
		List<int> idList = GetIdList(curTag, curTaskMark);
		if (idList != null)
		{
			foreach (int questId in idList)
			{
				questIds.Add(questId);
			}
		}
		for (int i = 0; i < questIds.Count; i++)
		{
			Protoquest protoquest = ioo.protoManager.Protoquest_Task.get(questIds[i]);
			for (int j = 0; j < protoquest.reward_items.Count; j++)
			{
				// Item id 0 is skipped; amounts for the same item are summed, so quests giving
				// item 101 x2 and 101 x3 yield 101:5.
				if (protoquest.reward_items[j] != 0)
				{
					if (!rewardCounts.ContainsKey(protoquest.reward_items[j]))
					{
						rewardCounts.Add(protoquest.reward_items[j], protoquest.reward_item_num[j]);
					}
					else
					{
						rewardCounts[protoquest.reward_items[j]] += protoquest.reward_item_num[j];
					}
				}
			}
		}
		int num = 0;
		// Keys and values come from the same enumeration, so itemIds and itemNums stay index-aligned.
		foreach (KeyValuePair<int, int> reward in rewardCounts)
		{
			itemIds.Add(reward.Key);
			itemNums.Add(reward.Value);
			Debug.Log(num + "aaaaaaaaaaaaaaaaaa" + reward.Key + "bbbbbbbbbbbbbbbbbbbbbbbbbb" + reward.Value);
		}
		return ioo.itemManager.IsBagFull(itemIds, itemNums);
	}
}
