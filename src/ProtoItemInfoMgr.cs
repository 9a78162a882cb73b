/*
 * Loads the item table into a dictionary keyed by id at construction, and serves item rows through
 * get(key), the indexer, or get() for the whole set. The constructor splits each line of the table
 * file into fields and maps them by position, columns 0 to 39, onto a ProtoItemInfo. Its fields
 * cover prices, stacking, use and equip levels, model and icon names, and effect ids. The
 * dictionary handed out by get() is the stored one, so callers share it with later lookups.
 */
#region Using Libraries

using System;
using System.IO;
using System.Collections.Generic;


#endregion

using UnityEngine;
using LitJson;

/// <summary>
/// One item row. Scalar fields take one column each, and each List&lt;string&gt; field is also
/// parsed from a single column by StrTo_StrList.
/// </summary>
public class ProtoItemInfo
{
				
	public int id;
				
	public string name;
				  
	public int type;	//类型							  
	public int subType;//	子型								  
	public int grade;//	阶级								  
	public int rankID;//	官衔								  
	public int price;//	非绑定元宝价格						  
	public int gold_price;//	绑定元宝价格								  
	public int canUse;//	是否可以直接使用								  
	public int stackNum;//	最大叠加数								  
	public int useLevel;//	穿戴等级								  
	public int itemLevel;//	装备等级								  
	public int heroClass;//	角色等级						   						   
	public int heroTimeEquip;//	多少瞬间穿戴						  
	public int useTeamPower;//	是否增加战力						  

	public int useHeroLevel;
    public string actionName;//	道具动作名称								  
	public int timeDuration;//	使用道具增加buff时间							  
	public List<string> giftItems;//	如果是宝箱等需要				
	
	//道具模型相关								  
	public List<string> modelName;//	模型名字								  
	public List<string> meshName;//	模型名字						  
	public List<string> modelAnimator;//	动作集							  	
	public int mat_index;//	材质Index							  
	public List<string> bindingName;//	绑定点name						  
	public string atlas;//	atlasName							  
	public string icon;//	图标								  
	public int getWay;
	public int attrid;
	public int petProtoId;
    public int baseExp;
	public int description;
	public int descriptionAttr;
    public int itemEffectId;
    public List<string> preload_effect;
    public int suitid;//套装id
    /// <summary>
    /// The constructor copies this column as read and does not check the 0 to 3 range.
    /// </summary>
    public int rare_level;//装备稀有度（0-3）
    public int itemType;
    public int IsAdvanced;
    public int friend_type;
    public int buffGroupID;
}
public class ProtoItemInfoMgr : ProtoType
{
    private string FileName =Config.PROTO_DATA_PATH + @"ItemInfo.txt";
	private Dictionary<int, ProtoItemInfo> _AllProtoData = new Dictionary<int, ProtoItemInfo>();

	public ProtoItemInfoMgr()
	{
        
		TextReader tr = new DataTabelReader(FileName);
        string strLine;
		while ((strLine = tr.ReadLine()) != null)
		{
		    List<string> data = StrSpliteLine(strLine);
						
			ProtoItemInfo Obj = new ProtoItemInfo();
				
						// Column positions are fixed. Inserting a column in the table file shifts
						// every later field, so this list and the file must change together.
						Obj.id = StrTo_Int(data[0]);
			Obj.name = StrTo_String(data[1]);
			Obj.type = StrTo_Int(data[2]);
			Obj.subType = StrTo_Int(data[3]);
			Obj.grade = StrTo_Int(data[4]);
			Obj.rankID = StrTo_Int(data[5]);
			Obj.price = StrTo_Int(data[6]);
			Obj.gold_price = StrTo_Int(data[7]);
			Obj.canUse = StrTo_Int(data[8]);
			Obj.stackNum = StrTo_Int(data[9]);
			Obj.useLevel = StrTo_Int(data[10]);
			Obj.itemLevel = StrTo_Int(data[11]);
			Obj.heroClass = StrTo_Int(data[12]);
			Obj.heroTimeEquip = StrTo_Int(data[13]);
			Obj.useTeamPower = StrTo_Int(data[14]);
			Obj.useHeroLevel = StrTo_Int(data[15]);
			Obj.actionName = StrTo_String(data[16]);
			Obj.timeDuration = StrTo_Int(data[17]);
			Obj.giftItems = StrTo_StrList(data[18]);
			Obj.modelName = StrTo_StrList(data[19]);
			Obj.meshName = StrTo_StrList(data[20]);
			Obj.modelAnimator = StrTo_StrList(data[21]);
			Obj.mat_index = StrTo_Int(data[22]);
			Obj.bindingName = StrTo_StrList(data[23]);
			Obj.atlas = StrTo_String(data[24]);
			Obj.icon = StrTo_String(data[25]);
			Obj.getWay = StrTo_Int(data[26]);
			Obj.attrid = StrTo_Int(data[27]);
			Obj.petProtoId = StrTo_Int(data[28]);
			Obj.baseExp = StrTo_Int(data[29]);
			Obj.description = StrTo_Int(data[30]);
			Obj.descriptionAttr = StrTo_Int(data[31]);
			Obj.itemEffectId = StrTo_Int(data[32]);
			Obj.preload_effect = StrTo_StrList(data[33]);
			Obj.suitid = StrTo_Int(data[34]);
			Obj.rare_level = StrTo_Int(data[35]);
			Obj.itemType = StrTo_Int(data[36]);
			Obj.IsAdvanced = StrTo_Int(data[37]);
			Obj.friend_type = StrTo_Int(data[38]);
			// Column 39 is the last one read, so each line needs at least 40 fields or the list
			// index throws.
			Obj.buffGroupID = StrTo_Int(data[39]);
        
            // A repeated id makes Dictionary.Add throw and ends the load.
            _AllProtoData.Add(Obj.id, Obj);
		}
	}
	/// <summary>
	/// Shorthand for get(key), with the same logging and the same null on a missing id.
	/// </summary>
	public ProtoItemInfo this[int key] { get { return get(key); } }
	public ProtoItemInfo get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		// Logs the file name without its folder or extension, plus the missing id, then returns
		// null. For a path ending in /ItemInfo.txt and key 5, the message reads "Error Tab
		// :ItemInfo ==> Error ID : 5".
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1)
            + " ==> Error ID : " + key);
		return null;
	}

	/// <summary>
	/// Returns the stored dictionary itself, so edits by callers change what get(key) returns
	/// later.
	/// </summary>
	public Dictionary<int, ProtoItemInfo> get()
	{
		return _AllProtoData;
	}
}
