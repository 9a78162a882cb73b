/*
 * Reads the charge table into a dictionary keyed by row id when the manager is built, then serves
 * lookups from it and lets whole rows be added or replaced from a JSON object. The constructor and
 * set map the same column positions, 0 to 39, onto the same Protocharge fields, so a column change
 * has to be made in both. get(int) logs and returns null for a missing id, and get() hands out the
 * same dictionary that set writes into.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// ProtochargeMgr
/// </summary>
public class ProtochargeMgr : ProtoType
{

	/// <summary>
	/// Read once by the constructor; get(int) also cuts it down to the bare table name for its
	/// error message.
	/// </summary>
	private string FileName = Config.PROTO_DATA_PATH + "charge.txt";
	/// <summary>
	/// Filled by the constructor and updated in place by set; each id appears once, because
	/// Dictionary.Add rejects repeats.
	/// </summary>
	private Dictionary<int, Protocharge> _AllProtoData = new Dictionary<int, Protocharge>();

	public ProtochargeMgr()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line;
		// Stops when ReadLine returns null, so each line the reader yields becomes one row.
		while( (line = tr.ReadLine()) != null)
		{
			// Fields are taken by position; a line that yields fewer than 40 entries throws
			// ArgumentOutOfRangeException at the first missing index.
			List<string> a = StrSpliteLine(line);
			Protocharge data = new Protocharge();
			data.id = StrTo_Int(a[0]);
			data.sort = StrTo_Int(a[1]);
			data.show = StrTo_Int(a[2]);
			data.type = StrTo_Int(a[3]);
			data.name = StrTo_String(a[4]);
			data.nameJanpanese = StrTo_String(a[5]);
			data.nameComplex = StrTo_String(a[6]);
			data.nameEglish = StrTo_String(a[7]);
			data.sell_rmb = StrTo_Int(a[8]);
			data.character = StrTo_String(a[9]);
			data.characterJanpanese = StrTo_String(a[10]);
			data.characterComplex = StrTo_String(a[11]);
			data.characterEnglish = StrTo_String(a[12]);
			data.gold = StrTo_Int(a[13]);
			data.gift_golds = StrTo_Int(a[14]);
			data.limit_buy = StrTo_Int(a[15]);
			data.atlas = StrTo_String(a[16]);
			data.icon = StrTo_String(a[17]);
			data.markicon = StrTo_Int(a[18]);
			data.daymark = StrTo_String(a[19]);
			data.real_ID = StrTo_Int(a[20]);
			data.real_Name = StrTo_String(a[21]);
			data.real_ItemName = StrTo_String(a[22]);
			data.real_Detail = StrTo_String(a[23]);
			data.real_Money = StrTo_Int(a[24]);
			data.real_MoneyType = StrTo_Int(a[25]);
			data.real_GameMoney = StrTo_Int(a[26]);
			data.ios_Product_ID = StrTo_String(a[27]);
			data.android_Product_ID = StrTo_String(a[28]);
			data.iosShow = StrTo_Int(a[29]);
			data.msgBoxID = StrTo_Int(a[30]);
			data.limit_time = StrTo_Int(a[31]);
			data.gift_packs = StrTo_StrList(a[32]);
			data.monthcard_id = StrTo_IntList(a[33]);
			data.monthcard_num = StrTo_IntList(a[34]);
			data.replace = StrTo_Int(a[35]);
			data.chargetype = StrTo_Int(a[36]);
			data.moneyunit = StrTo_String(a[37]);
			data.replacename = StrTo_String(a[38]);
			data.channel_id = StrTo_String(a[39]);
			// A repeated id makes Add throw ArgumentException, which aborts building the whole
			// manager.
			_AllProtoData.Add(data.id, data);
		}
	}

	/// <summary>
	/// 修改数据、或增加数据
	/// 返回修改或增加的数据
	/// </summary>
	public Protocharge set(string json_str)
	{
		string jsonStr = string.Empty;
		JsonData json = JsonMapper.ToObject(json_str);
		IDictionary temp = (IDictionary)json;
		// Only the values are kept, each followed by a tab; key names are never matched to fields,
		// so the columns follow the order in which the keys are enumerated.
		foreach(string key in temp.Keys){
			jsonStr += temp[key].ToString() + "\t";
		}
		List<string> a = StrSpliteLine(jsonStr);
		Protocharge data = new Protocharge();
		data.id = StrTo_Int(a[0]);
		data.sort = StrTo_Int(a[1]);
		data.show = StrTo_Int(a[2]);
		data.type = StrTo_Int(a[3]);
		data.name = StrTo_String(a[4]);
		data.nameJanpanese = StrTo_String(a[5]);
		data.nameComplex = StrTo_String(a[6]);
		data.nameEglish = StrTo_String(a[7]);
		data.sell_rmb = StrTo_Int(a[8]);
		data.character = StrTo_String(a[9]);
		data.characterJanpanese = StrTo_String(a[10]);
		data.characterComplex = StrTo_String(a[11]);
		data.characterEnglish = StrTo_String(a[12]);
		data.gold = StrTo_Int(a[13]);
		data.gift_golds = StrTo_Int(a[14]);
		data.limit_buy = StrTo_Int(a[15]);
		data.atlas = StrTo_String(a[16]);
		data.icon = StrTo_String(a[17]);
		data.markicon = StrTo_Int(a[18]);
		data.daymark = StrTo_String(a[19]);
		data.real_ID = StrTo_Int(a[20]);
		data.real_Name = StrTo_String(a[21]);
		data.real_ItemName = StrTo_String(a[22]);
		data.real_Detail = StrTo_String(a[23]);
		data.real_Money = StrTo_Int(a[24]);
		data.real_MoneyType = StrTo_Int(a[25]);
		data.real_GameMoney = StrTo_Int(a[26]);
		data.ios_Product_ID = StrTo_String(a[27]);
		data.android_Product_ID = StrTo_String(a[28]);
		data.iosShow = StrTo_Int(a[29]);
		data.msgBoxID = StrTo_Int(a[30]);
		data.limit_time = StrTo_Int(a[31]);
		data.gift_packs = StrTo_StrList(a[32]);
		data.monthcard_id = StrTo_IntList(a[33]);
		data.monthcard_num = StrTo_IntList(a[34]);
		data.replace = StrTo_Int(a[35]);
		data.chargetype = StrTo_Int(a[36]);
		data.moneyunit = StrTo_String(a[37]);
		data.replacename = StrTo_String(a[38]);
		data.channel_id = StrTo_String(a[39]);
		// An existing row is replaced by the new object as a whole, not merged field by field.
		if(_AllProtoData.ContainsKey(data.id)){
			_AllProtoData[data.id] = data;
		}else{
			_AllProtoData.Add(data.id, data);
		}
		// This is the instance just stored, so later edits to it show through get(key).
		return _AllProtoData[data.id];
	}

	/// <summary>
	/// [范例]  "key_params:aaa/bbb/ccc"
	/// 				<data>
	///						<key_params>aaa/bbb/ccc</key_params>
	///				</data>
	/// </summary>
	public Protocharge get(int key)
	{
		if(_AllProtoData.ContainsKey(key)){
			return _AllProtoData[key];
		}
		// For a FileName ending in "/charge.txt", ".txt" is removed and the Substring starts after
		// the last '/', so the message names the table "charge".
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		// Callers get null for an unknown id and must check for it.
		return null;
	}

	/// <summary>
	/// 获取当前数据表
	/// </summary>
	public Dictionary<int, Protocharge> get()
	{
		// The dictionary itself is returned, not a copy, so edits by callers change what get(key)
		// returns.
		return _AllProtoData;
	}


}
