/*
 * Supports the partner combine panel, much of which runs in Lua panelPartnerCombine.
 * ListMaterialSlot holds the item slots to consume; it is filled through the Add and Clear methods
 * or by getUpStarMaterialData. SendUpStarMsg and SendUpLevelMsg send it to the server and show a
 * waiting panel. onBtnOneKeyPut picks materials with getBagData, which resets needExp and addExp
 * and then fills them in. getFitData and cailiao share those two fields, so they are only
 * meaningful after getBagData has set them. PlayExpSliderAnimation sets up an experience bar
 * animation that Update runs across level-ups.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

using msg_class;

public class panelPartnerCombine3D : MonoBehaviour
{
    // 数值进度条移动总时间
    private const float _EXP_SLIDER_MOVE_TOTAL_TIME = 2.5f;
    // UI刷新延迟
    private const float _DELAY_TIME_UI_REFRESH = 3.0f;

    // 实例
    private static panelPartnerCombine3D _instance;
    // 强化值滚动条
    public UISlider ExpSlider;
    /// <summary>
    /// The counter counts how often the bar has wrapped past 1. The animation needs
    /// _expSliderTimesTotal wraps, which is the number of level-ups.
    /// </summary>
    private int _expSliderTimesTotal = 0; // 进度条滚动总计次数
    private int _expSliderTimesCounter = 0; // 进度条滚动总计数器
    private float _expSliderFinalValue = 0; // 结束时滚动条值
    private bool _bStartExpSliderMove = false;
    private float _expSliderMoveSpeed = 0;
    // 材料槽有效数据
    [HideInInspector]
    public List<uint> ListMaterialSlot = new List<uint>();

    private long _improveItemID; // 临时保存物品ID, 延迟处理
	//成长计算差
	private int needExp;
	private int addExp;

    void Start()
    {
        _instance = this;
    }

    void Update()
    {
        update_ExpSliderAnimation();
    }

    public static panelPartnerCombine3D instance { get { return _instance; } }

    // 清空材料槽
    public void ClearMaterialSlotData()
    {
        ListMaterialSlot.Clear();
    }

    // 添加材料槽数据
    public void AddMaterialSlotData(uint value)
    {
        ListMaterialSlot.Add(value);
    }

    // 给服务器发送升星消息
    public void SendUpStarMsg(uint equipSlot, uint improveSlot)
    {
        // Adds the required materials to the slots already in the list, skipping slots that are
        // already there.
        getUpStarMaterialData();
        up_weapon_grade_c2s.Data sendData = new up_weapon_grade_c2s.Data();
        sendData.slot = improveSlot;
        sendData.consum_slots = ListMaterialSlot;
        sendData.weapon_slot = equipSlot;   // 玩家装备的武器槽位
        ioo.networkManager.Send(sendData.msgid, sendData);
        ioo.uiManager.showUIPanel("panelWaiting", 6, GameConst.PanelType.Dialog);
    }

	private void getUpStarMaterialData(){
		// Lua returns the current partner's item ID as the first element. It is turned into a
		// string and parsed as ulong.
		object[] arr = LuaManager._instance.CallMethodLua("GetCurImprovePartnerID","panelPartnerCombine");
		string strTemp = arr[0].ToString();
		ulong curImprovePartnerID = System.Convert.ToUInt64(strTemp);
		itemdata improveEquip = ioo.itemManager.GetItemDataFromItemID((long)curImprovePartnerID);
		ProtoItemInfo protoInfo=ioo.protoManager.ProtoItemInfoMgrTable[improveEquip.protoid];
		Protoequip_grade_item gradeItem = ioo.protoManager.ProtoEquipGradeItemMgrTabel[(int)improveEquip.protoid];
		// For each required material entry, up to one slot is added: the first candidate whose
		// slot is not yet in the list. The break makes it one slot per entry, even when
		// material_num is larger.
		for(int i=0;i<gradeItem.material_id.Count;++i){
			List<itemdata> sameList = ioo.itemManager.GetItemDataFromProtoID_Level(gradeItem.material_id[i],gradeItem.material_level[i],gradeItem.material_num[i],(long)curImprovePartnerID);			
			for(int j=0;j<sameList.Count;++j){
				itemdata temp = sameList[j];
				bool isExit=false;
				for(int k=0;k<this.ListMaterialSlot.Count;++k){
					if((long)ListMaterialSlot[k]==temp.slot){
						isExit = true;
					}
				}
				if(isExit==false){
					this.ListMaterialSlot.Add((uint)temp.slot);
					break;
				}
			}
		}
	}
    // 给服务器发送升级消息
    public void SendUpLevelMsg(uint improveSlot)
    {
        up_weapon_level_c2s.Data sendData = new up_weapon_level_c2s.Data();
        sendData.slot = improveSlot;
        sendData.consum_slots = ListMaterialSlot;
        ioo.networkManager.Send(sendData.msgid, sendData);
        ioo.uiManager.showUIPanel("panelWaiting", 6, GameConst.PanelType.Dialog);
    }

    // 延迟显示UI
    public void DelayShowUIEffect(float delayTime, long itemID)
    {
        _improveItemID = itemID;
        // Starts the coroutine by name and passes delayTime as its argument.
        StartCoroutine("showUIEffect", delayTime);
    }

    // 协程里添加等待 延迟显示UI
    IEnumerator showUIEffect(float time)
    {
        // Waits a fixed 3 s before SetImproveTreasure, then waits time − 3. For time ≥ 3,
        // ShowSuccessUIEffect comes time seconds after the start.
        yield return new WaitForSeconds(_DELAY_TIME_UI_REFRESH);

        LuaManager._instance.CallMethodLua("SetImproveTreasure", "panelPartnerCombine", _improveItemID);

        yield return new WaitForSeconds(time - _DELAY_TIME_UI_REFRESH);
        LuaManager._instance.CallMethodLua("ShowSuccessUIEffect", "panelPartnerCombine");
    }

    // 开始playExpSlider移动动画
    // fromValue可能大于toValue
    public void PlayExpSliderAnimation(int upLevelNum, float startValue, float endValue)
    {
        // With no level-up, the distance is end − start. With level-ups, it is (upLevelNum − 1)
        // full bars, plus the rest of the first bar, plus endValue. For example, 2 level-ups from
        // 0.6 to 0.3 give 1 + 0.4 + 0.3 = 1.7, which is a speed of 1.7 / 2.5 = 0.68 per second.
        if (upLevelNum == 0)
        {
            float moveTotalDiatance = endValue - startValue;
            _expSliderMoveSpeed = moveTotalDiatance / _EXP_SLIDER_MOVE_TOTAL_TIME;
        }
        else
        {
            float moveTotalDiatance = 1.0f * (upLevelNum - 1);
            moveTotalDiatance += 1.0f - startValue;
            moveTotalDiatance += endValue;
            _expSliderMoveSpeed = moveTotalDiatance / _EXP_SLIDER_MOVE_TOTAL_TIME;
        }

        // The bar only moves upward, so the speed is made positive.
        _expSliderMoveSpeed = Mathf.Abs(_expSliderMoveSpeed);
        _bStartExpSliderMove = true;
        _expSliderTimesCounter = 0;
        _expSliderTimesTotal = upLevelNum;
        _expSliderFinalValue = endValue;
        ExpSlider.value = startValue;
    }

    void update_ExpSliderAnimation()
    {
        if (!_bStartExpSliderMove)
        {
            return;
        }

        // The bar advances by speed × frame time. Reaching 1 counts one level and wraps the bar to
        // 0.
        ExpSlider.value += _expSliderMoveSpeed * Time.deltaTime;

        if (ExpSlider.value >= 1.0f)
        {
            _expSliderTimesCounter++;
            ExpSlider.value = 0.0f;
        }


        // Stops after all wraps are done and the final value has been reached.
        if (_expSliderTimesCounter >= _expSliderTimesTotal && ExpSlider.value >= _expSliderFinalValue)
        {
            _bStartExpSliderMove = false;
        }

        // For example, with 1 wrap and a final value of 0.999, a frame that goes from 0.998 to
        // 1.001 wraps again. The counter becomes 2, so the bar snaps to 0.999.
        if (_expSliderTimesCounter == _expSliderTimesTotal + 1) // 此处是预防出现0.9999999大于0.9989时
        {
            _bStartExpSliderMove = false;
            ExpSlider.value = _expSliderFinalValue;
        }

        // 结束时隐藏特效
        if (!_bStartExpSliderMove)
        {
            // Called in the frame the animation ends. Later frames return early at the top.
            LuaManager._instance.CallMethodLua("DestroyEffect", "panelPartnerCombine");
        }

    }


    public void onBtnOneKeyPut(long CurImproveTreasureID, bool bUpStar = false)
    {
        List<msg_class.itemdata> _itemList = new List<msg_class.itemdata>();
        _itemList = getBagData( CurImproveTreasureID );
        // When nothing fits, Lua message 184 is shown, or the panel is re-initialised if it is
        // already open. The loop below then has no items to go through.
        if (_itemList.Count <= 0)
        {
            LuaManager._instance.CallMethodLua("SetData", "panelMessageBox", 184);
            if (ioo.uiManager.getUIPanelState("panelMessageBox"))
            {
                LuaManager._instance.CallMethodLua("init", "panelMessageBox");
            }
            else
            {
                Singleton<UIManager>.instance.showUIPanel("panelMessageBox", 6, GameConst.PanelType.Dialog);
            }
        }

        foreach (itemdata data in _itemList)
        {

            ProtoItemInfo _protoItemInfo = ioo.protoManager.ProtoItemInfoMgrTable[data.protoid];
            // Each item is passed to Lua. Lua returns how many materials are now placed, and the
            // loop stops once that reaches 4.
            object[] arr = LuaManager._instance.CallMethodLua("SetCurEquipMaterialID", "panelPartnerCombine", data.itemid);
            string strNowMaterialNum = arr[0].ToString();
            int nNowMaterialNum = System.Int32.Parse(strNowMaterialNum);
            if (nNowMaterialNum >= 4)
            {
                break;
            }
        }
    }

    public List<msg_class.itemdata> getBagData(long CurImprovePartnerID)
    {
		itemdata curEquipData = ioo.itemManager.GetItemDataFromItemID(CurImprovePartnerID);
		ProtoItemInfo selfItemInfo = ioo.protoManager.ProtoItemInfoMgrTable[curEquipData.protoid];
		int maxLevel = ioo.protoManager.ProtoEquipGradeMgrTabel[selfItemInfo.grade].max_level;
	    needExp = 0;
		addExp = 0;
		// needExp adds up_exp for each level from the current one to maxLevel − 1, then subtracts
		// the experience already eaten. For example, at level 3 with max 5, up_exp 100 and 150,
		// and 40 eaten, needExp is 210.
		for(int i=curEquipData.level;i<maxLevel;++i)
		{
			needExp += ioo.protoManager.Protoweapon_levelMgrTable[i].up_exp;
		}
		needExp -= curEquipData.eatexp;
        List<msg_class.itemdata> _itemList = new List<msg_class.itemdata>();
        for (int i = 0; i < ioo.itemManager.List_AllEquipDataWithoutExp.Count; i++)//武器
        {
            msg_class.itemdata data = ioo.itemManager.List_AllEquipDataWithoutExp[i];
            ProtoItemInfo _protoItemInfo = ioo.protoManager.ProtoItemInfoMgrTable[data.protoid];
			// Maps the partner's itemType to the highest candidate itemType allowed: ≤1 gives 1, 2
			// gives 1, 3 gives 2, and 4 or more gives 3.
			int selfEquipType=0;
			if(selfItemInfo.itemType<=1)
			{
				selfEquipType=1;
			}else
			{
				selfEquipType = selfItemInfo.itemType-1;
				if(selfEquipType>3)
				{
					selfEquipType=3;
				}
			}
            // A candidate must be a different item of type 3, have weapon_slot 0, and have an
            // itemType no higher than the limit above.
            if ((data.itemid != curEquipData.itemid && _protoItemInfo.type == 3)&&data.weapon_slot==0 && _protoItemInfo.itemType<=selfEquipType)//同名不能成长    
            {
                _itemList.Add(data);
            }
        }
		// The order is ascending by level, then grade, then itemType, then protoid.
		_itemList.Sort(SortEquip);
		//添加最合适的武器
		int temp = 0;
		int i2=0;
		if(_itemList.Count>0)
		{
			// Items whose itemType equals temp are removed; temp starts at 0. Otherwise an item is
			// kept, and addExp grows, only if getFitData changes the total. An item that would go
			// past needExp, or adds nothing, is removed. Its itemType becomes temp, so later items
			// of that type are removed too.
			while(i2<_itemList.Count)
			{
				if(temp==ioo.protoManager.ProtoItemInfoMgrTable[_itemList[i2].protoid].itemType)
				{
					_itemList.Remove(_itemList[i2]);
				}
				else
				{
					int fitExp = getFitData(_itemList[i2]);
					if(addExp==fitExp)
					{
						temp = ioo.protoManager.ProtoItemInfoMgrTable[_itemList[i2].protoid].itemType;
						_itemList.Remove(_itemList[i2]);
					}
					else
					{
						addExp = fitExp;
						i2++;
					}
				}
			}
		}
		// More than 4 weapons, or an exact fill of needExp, is returned as it is. Otherwise
		// cailiao tops up the list with material items.
		if(_itemList.Count>4||addExp==needExp)
		{
			return _itemList;
		}
		cailiao(_itemList);
        return _itemList;
    }

	public int getFitData(msg_class.itemdata data)
	{
		ProtoItemInfo _protoItemInfo = ioo.protoManager.ProtoItemInfoMgrTable[data.protoid];

		int expValue = 0;
		if (data.level <= 1)
		{
			expValue = addExp + _protoItemInfo.baseExp + data.eatexp;
		}
		else
		{
			object[] _expValue = LuaManager._instance.CallMethodLua("CalculateExp", "panelTreasureCombine", data.level, data.eatexp);
			string strExpValue = _expValue[0].ToString();
			expValue = addExp + _protoItemInfo.baseExp + System.Int32.Parse(strExpValue);
		}
		if (expValue > needExp)
		{
			return addExp;
		}
		return expValue;
	}

	/// <summary>
	/// Collects usable items with subType 8 and IsAdvanced 0 and sorts them. It appends them in
	/// order while addExp stays within needExp and the list has fewer than 4 items, updating addExp
	/// as it goes. The first item that would pass needExp ends the loop; later, smaller items are
	/// not tried.
	/// </summary>
	public void cailiao(List<msg_class.itemdata> _itemList){

		List<msg_class.itemdata> _itemList2 = new List<msg_class.itemdata>();
		_itemList2 = new List<msg_class.itemdata>();
		for (int i = 0; i < ioo.itemManager.List_AllEquipDataCanUse.Count; i++)//武器
		{
			msg_class.itemdata data = ioo.itemManager.List_AllEquipDataCanUse[i];
			ProtoItemInfo _protoItemInfo = ioo.protoManager.ProtoItemInfoMgrTable[data.protoid];
			if (_protoItemInfo.subType == 8 && _protoItemInfo.IsAdvanced == 0)
			{//材料
				_itemList2.Add(data);
			}
		}
		_itemList2.Sort(SortEquip);
		int i2=0;
		if (_itemList2.Count > 0)
		{
			for (; i2 < _itemList2.Count; i2++)
			{
				int expValue = ioo.protoManager.ProtoItemInfoMgrTable[_itemList2[i2].protoid].baseExp;
				if(addExp+expValue > needExp || _itemList.Count>=4)
				{
					break;
				}
				addExp+=expValue;
				_itemList.Add(_itemList2[i2]);
			}
		}
	}
	/// <summary>
	/// Nulls sort first. Non-null items sort ascending by level, then grade, then itemType, then
	/// protoid. An equal protoid returns 1, so two non-null items never compare as 0.
	/// </summary>
	private static int SortEquip(msg_class.itemdata x, msg_class.itemdata y)
	{
		int result = 0;
		if (x == null && y == null)
		{
			return 0;
		}
		else if (x != null && y == null)
		{
			return 1;
		}
		else if (x == null && y != null)
		{
			return -1;
		}
		
		ProtoItemInfo x_protoItemInfo = ioo.protoManager.ProtoItemInfoMgrTable[x.protoid];
		ProtoItemInfo y_protoItemInfo = ioo.protoManager.ProtoItemInfoMgrTable[y.protoid];
		
		if (y.level > x.level)
		{
			result = -1;
		}
		else if (x.level == y.level)
		{
			if (y_protoItemInfo.grade > x_protoItemInfo.grade)
			{
				result = -1;
			}
			else if (y_protoItemInfo.grade == x_protoItemInfo.grade)
			{
				if (y_protoItemInfo.itemType > x_protoItemInfo.itemType)
				{
					result = -1;
				}
				else if (y_protoItemInfo.itemType == x_protoItemInfo.itemType)
				{
					result = y.protoid > x.protoid ? -1 : 1;
				}
				else
				{
					result = 1;
				}
			}
			else
			{
				result = 1;
			}
		}
		else
		{
			result = 1;
		}
		return result;
	}
}
