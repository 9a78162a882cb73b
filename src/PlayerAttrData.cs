/*
 * Holds the player's attribute and inventory state, keeping most numbers in EncryInt/EncryUInt
 * wrappers and exposing them as plain int properties. The setters for hpValue, hpMax and b_weight
 * publish an update through EventSystemManager. RefreshMp and RefreshMpMax split an mp total into
 * slots using the role's maxDelirious before publishing. Some getters compute their value from
 * UnitManager or DataManager instead of stored fields. The remaining classes are integer constant
 * tables for item storage, shop, recovery, guidance, skill and purchase identifiers.
 */
using System.Collections.Generic;
using UnityEngine;
using EncryInt = EncryptionMenoryCode.EncryInt;
using EncryUInt = EncryptionMenoryCode.EncryUInt;
using EncryInt64 = EncryptionMenoryCode.EncryInt64;

public class PlayerAttrData
{
	EncryInt _current_plot_id = 0;

	EncryInt _insValue = 0;

	EncryInt _hpValue = 0;

	EncryInt _hpMax = 0;

	// 记录格子内的神智值
	EncryInt _mpValue = 0;        

	// 记录神智格子数量
	EncryInt _mpVlaueCount = 0;        

	// 记录神智格子最大数量
	EncryInt _mpMax = 0;        

	// 购买HPMAX次数
	EncryInt _buyHpMaxCount = 0;        

	// 购买MPMAX次数
	EncryInt _buyMpMaxCount = 0;        

	// 购买Bag次数
	EncryInt _buyBagMaxCount = 0;        

	// 记录背包容量
	EncryInt _b_weight = 0;


	// 记录开放技能节点
	public List<EncryUInt> skillOpenIdList = new List<EncryUInt>();           

	// 记录背包物品数据
	public List<BackPackItemInfo> item_list = new List<BackPackItemInfo>();         

	// 当前玩家所学技能 
	public List<EncryUInt> skillIdValue = new List<EncryUInt>();

	// 记录所有cage信息
	public List<msg_class.kb_cage> cageInfoList = new List<msg_class.kb_cage>();                 

	// 下落金钱的值
	public EncryInt dropGoldNum = 0;

	//是不是重新登录
	public bool isResetLogin;

	// 当前神智值
	public ushort CurrentMpValue
	{
		get
		{
			// When currentDelirious is 0, the value is deliriousCount times 45; otherwise
			// currentDelirious replaces the last 45. Example: count 3 and current 20 give 20 + 135
			// - 45 = 110, while count 3 and current 0 give 135. The result is cached in
			// _curMpValue and then truncated to ushort.
			if(Singleton<UnitManager>.instance._mainPlayer.SelfData.currentDelirious == 0)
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

	// 当前冒险点数
	public uint CurrentInsValue
	{
		get
		{
			// Reads curExp from UnitManager on every access and caches it in _curInsValue.
			_curInsValue = (uint)Singleton<UnitManager>.instance.curExp;
			return (uint)_curInsValue;
		}
	}
	EncryUInt _curMpValue = 0;        //记录神智值SelfData
	EncryUInt _curInsValue = 0;       //记录冒险点值

	public int hpValue
	{
		get
		{
			return (int)_hpValue;
		}
		set
		{
			_hpValue = value;
			// Stores the value and then fires OnUpdateHp with it as one int argument. hpMax and
			// b_weight follow the same pattern, while the purchase counters raise no event.
			Singleton<EventSystemManager>.instance.ExcuteEvent(EventSystemInfo.OnUpdateHp, (int)_hpValue);
		}
	}

	// 购买HPMAX次数
	public int BuyHpMaxCount
	{
		get
		{
			return (int)_buyHpMaxCount;
		}
		set
		{
			_buyHpMaxCount = value;
		}
	}

	// 购买MPMAX次数
	public int BuyMpMaxCount
	{
		get
		{
			return (int)_buyMpMaxCount;
		}
		set
		{
			_buyMpMaxCount = value;
			
		}
	}

	// 购买Bag次数
	public int BuyBagMaxCount
	{
		get
		{
			return (int)_buyBagMaxCount;
		}
		set
		{
			_buyBagMaxCount = value;			
		}
	}

	public int hpMax
	{
		get
		{
			return (int)_hpMax;
		}
		set
		{
			_hpMax = value;
			Singleton<EventSystemManager>.instance.ExcuteEvent(EventSystemInfo.OnUpdateHpMax, (int)_hpMax);

		}
	}

	public int current_plot_id
	{
		get
		{			
			return (int)_current_plot_id;
		}
		set
		{
			_current_plot_id = value;
		}
	}

	public int insValue
	{
		get
		{
			// While PlayerPrefs has an InsValue key, the getter reads DataManager instead. A value
			// assigned through the setter is therefore not read back until that key is gone.
			if ( PlayerPrefs.HasKey("InsValue") )
			{
				return Singleton<DataManager>.instance.GetInsValue();
			}
			else
			{
				return (int)_insValue;
			}
		}
		set
		{
			_insValue = value;
		}
	}

	public int mpValue
	{
		get
		{
			return (int)_mpValue;
		}
		set
		{
			_mpValue = value;
		}
	}

	public int mpVlaueCount
	{
		get
		{
			return (int)_mpVlaueCount;
		}
		set
		{			
			_mpVlaueCount = value;
		}
	}

	// 以下这个属性是实时计算出来    
	public int getCurrentAllMpValue
	{
		// Never below zero: 3 slots give 2, and 0 slots give 0.
		get{  return Mathf.Max( 0, mpVlaueCount - 1); }		
	}

	public int mpMax
	{
		get
		{
			return (int)_mpMax;
		}
		set
		{
			_mpMax = value;
		}
	}

	public int b_weight
	{
		get
		{
			return (int)_b_weight;
		}
		set
		{
			_b_weight = value;		
			Singleton<EventSystemManager>.instance.ExcuteEvent(EventSystemInfo.OnUpdateBagWeight, (int)_b_weight);
		}
	}		

	public void AddSkill( uint[] skill_list )
	{
		// A null array is ignored. Entries are appended without a duplicate check, each uint
		// converted to EncryUInt.
		if ( skill_list == null  ) 		return;

		for ( var i = 0; i < skill_list.Length; ++i )
		{
			skillOpenIdList.Add( skill_list[ i ] );
		}
	}

	public void AddSkillBValue(uint[] skill_list)
	{
		if (skill_list == null) return;

		for (var i = 0; i < skill_list.Length; ++i)
		{
			skillIdValue.Add(skill_list[i]);
		}
	}

	/// <summary>
	/// Splits a total mp into a partial value and a slot count using the role's maxDelirious, which
	/// must be nonzero or the % throws. Example with maxDelirious 40: mp 100 gives 20 and 3 slots.
	/// mp 80 gives remainder 0 and 2 slots, so the value becomes a full 40. mp 0 gives 0 and 0.
	/// </summary>
	public void CacluleLateMp(int mp)
	{		
		var role_info = Singleton<ProtoManager>.instance.ProtoPlayerInfoMgr.get(Singleton<UnitManager>.instance.roleTypeId);

		mpValue = mp % role_info.maxDelirious;
		mpVlaueCount = Mathf.CeilToInt((float)mp / (float)role_info.maxDelirious);
		mpValue      = (mpValue == 0 && mpVlaueCount > 0 ) ? role_info.maxDelirious : mpValue;
		mpVlaueCount = (mpVlaueCount == 0 ) ? 0 : mpVlaueCount;
	}

	/// <summary>
	/// Performs the same split as CacluleLateMp, logs the results, then publishes OnUpdateMp with
	/// mpValue and mpVlaueCount.
	/// </summary>
	public void RefreshMp(int mp)
	{
		var role_info = Singleton<ProtoManager>.instance.ProtoPlayerInfoMgr.get(Singleton<UnitManager>.instance.roleTypeId);

		mpValue = mp % role_info.maxDelirious;
		mpVlaueCount = Mathf.CeilToInt((float)mp / (float)role_info.maxDelirious);
		mpValue = (mpValue == 0 && mpVlaueCount > 0 ) ? role_info.maxDelirious : mpValue;
		mpVlaueCount = (mpVlaueCount == 0 ) ? 0 : mpVlaueCount;

		Debug.LogWarning("神志值：" + mpValue);
		Debug.LogWarning("格子数：" + mpVlaueCount);
		Debug.LogWarning("当前神智总值 ： " + mp);
		Debug.LogWarning("计算过后的值 ： " + getCurrentAllMpValue);

		Singleton<EventSystemManager>.instance.ExcuteEvent(EventSystemInfo.OnUpdateMp, mpValue, mpVlaueCount);		
	}

	public void RefreshMpMax(int mpmax)
	{
		var role_info = Singleton<ProtoManager>.instance.ProtoPlayerInfoMgr.get(Singleton<UnitManager>.instance.roleTypeId);

		// Rounds up to whole slots: with maxDelirious 40, mpmax 100 gives 3 and mpmax 80 gives 2.
		mpMax = Mathf.CeilToInt((float)mpmax / (float)role_info.maxDelirious);

		Debug.LogWarning("最大格子数：" + mpMax);
		Debug.LogWarning("最大神智总值 ： " + mpmax);

		Singleton<EventSystemManager>.instance.ExcuteEvent(EventSystemInfo.OnUpdateMpMax, mpMax);
	}

	// 取得玩家所有开启的笼子ID
	public void GetAllOpenCageId(List<msg_class.kb_cage> cageList)
	{
		// An empty list keeps the previous cage info. A non-empty one replaces it by reference, so
		// later changes to the caller's list show here. A null list throws on Count.
		if (cageList.Count ==0)
		{
			return;
		}
		cageInfoList = cageList;
	}

	public bool GetSkillOpenState( uint id )
	{
		// Linear scan that returns true on the first match.
		for ( var i = 0; i < skillOpenIdList.Count; ++i )
		{
			uint temp = (uint)skillOpenIdList[i];
			if ( temp == id )
			{
				return true;
			}
		}
		return false;
	}

}

public class BackPackItemInfo
{
	// 保存背包类型
	public EncryInt save_type = ItemSaveType.backpack;         

	// 当前 Item 实体 ID
	public EncryInt64 entity_id;   					 

	// 物品类型 ID
	public EncryInt proto_id;     					 

	// 记录使用次数
	public EncryInt use_count;      					

	// 当前使用状态
	public State use_state;          												
	/// <summary>
	/// Casts between int and State without a range check, so an int such as 5 is stored as an
	/// undefined State value.
	/// </summary>
	public int use_state_int
	{
		get
		{
			return (int)use_state;
		}
		set
		{
			use_state = (State)value;
		}
	}											

	public enum State : int
	{
		unused = 0,
		be_using = 1,
	}
}

public class ItemSaveType
{
	/// <summary>
	/// Storage location codes; save_type defaults to backpack.
	/// </summary>
	public const int backpack = 1;
	public const int box	  = 2;
	public const int relices  = 3;
}

public class ShopType
{
	public const int RecoverHp = 1;
	public const int RecoverMp = 2;
	public const int BAG = 3;
	public const int MPMAX = 4;
	public const int HPMAX = 5;
	public const int OPENROLE = 14;
}

public class RecoverType
{
	public const int HP = 1;
	public const int MP = 2;
}

public class BeginnerGuidanceType
{
	public const int QTE				= 1;
	public const int ENTER_SAFE_HOUSE	= 2;
	public const int OpenEye            = 3;
	public const int HedEye             = 4;
	public const int picture            = 5;
}
public class SkillInfoId
{
	public const int FORWARD = 1;
	public const int BACK = 2;
	public const int HP_RECOVER_ADD1 = 3;
	public const int KARATE = 4;
	public const int BLUNTNESS_SAFEGUARD = 5;
	public const int HAVE_A_WELL_THOUGHT_OUT_PLAN = 6;
	public const int MOVE_QUICK = 8;
	public const int DEVELOPER_MOST = 9;
	public const int TOUGHEN_PEOPLE = 10;
	public const int WEAK_UP_PEOPLE = 11;
	public const int FACE_TO_ENEMY_LONGTIME = 12;
	public const int ADDITION_HURT_VALUE1 = 13;
	public const int ADDITION_HURT_VALUE2 = 14;
	public const int BE_GOOD_AT_EQUIP = 15;
	public const int EQUIP_MASTER = 16;
	public const int SHOE_FANJI_IMAGE = 17;
	public const int DEVELOPER = 19;
	public const int SCHEMER = 20;
	public const int BUSINESS_MAN = 21;
	public const int ADD_BAG_WEIGHT1 = 22;
	public const int ADD_BAG_WEIGHT2 = 23;
	public const int ADD_BAG_WEIGHT3 = 24;
	public const int UP_MECHICE_EFFECT = 25;
	public const int HP_RECOVER_ADD2 = 26;
	public const int MP_RECOVER_ADD1 = 27;
	public const int MP_RECOVER_ADD2 = 28;
	public const int HP_RECOVER_ADD1_AFULA = 29;
	public const int HP_RECOVER_ADD2_AFULA = 30;
	public const int PREVENT_BODY_AFULA = 31;
	public const int CONTINUOUS_HURT_AFULA = 32;
	public const int BLUNTNESS_SAFEGUARD_AFULA = 33;
	public const int HAVE_A_WELL_THOUGHT_OUT_PLAN_AFULA = 34;
	public const int MOVE_QUICK_AFULA = 35;
	public const int TOUGHEN_PEOPLE_AFULA = 36;
	public const int WEAK_UP_PEOPLE_AFULA = 37;
	public const int FACE_TO_ENEMY_LONGTIME_AFULA = 38;
	public const int ADDITION_HURT_VALUE1_AFULA = 39;
	public const int ADDITION_HURT_VALUE2_AFULA = 40;
	public const int BE_GOOD_AT_EQUIP_AFULA = 41;
	public const int EQUIP_MASTER_AFULA = 42;
	public const int DEVELOPER_AFULA = 44;
	public const int DEVELOPER_MOST_AFULA = 45;
	public const int UP_MECHICE_EFFECT_AFULA = 46;
	public const int ADD_BAG_WEIGHT1_AFULA = 47;
	public const int ADD_BAG_WEIGHT2_AFULA = 48;
	public const int MP_RECOVER_ADD1_AFULA = 49;
	public const int MP_RECOVER_ADD2_AFULA = 50;
	public const int PRACTICE_MAKES_PERFECT_AFULA = 51;
	public const int GRAB_AND_KEEP_AFULA = 52;
}
public class KbInitKey
{
	/// <summary>
	/// 购买背包的次数
	/// </summary>
	public const int BUY_BAG_MAX_COUNT = 3001;
	/// <summary>
	/// 购买HP上线的次数
	/// </summary>
	public const int BUY_HP_MAX_COUNT = 3002;
	/// <summary>
	/// 购买MP上线的次数
	/// </summary>
	public const int BUY_MP_MAX_COUNT = 3003;
}
public class BuyType
{
	/// <summary>
	/// These values equal the ShopType codes BAG 3, MPMAX 4 and HPMAX 5, while KbInitKey numbers
	/// the same three counters 3001 to 3003.
	/// </summary>
	public const int BUY_BAG_MAX_COUNT = 3;
	public const int BUY_HP_MAX_COUNT = 5;
	public const int BUY_MP_MAX_COUNT = 4;
}
