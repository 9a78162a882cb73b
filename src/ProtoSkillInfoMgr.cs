/*
 * Keeps the skill table keyed by id. Each row carries a name, description, tip and inactive tip in
 * four language variants, plus a row and column, pre and rear skill ids, effect values and an icon
 * sprite name. The constructor loads every line of the table file. set later parses a JSON object
 * into the same 25-column layout and adds or replaces one row. Reads go through get(key), the
 * indexer, or get() for the whole dictionary, all over the one dictionary that set writes.
 */
#region Using Libraries

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;


#endregion

using UnityEngine;
using System.Collections;
using LitJson;

/// <summary>
/// One skill row. The text fields come in groups of four per kind: a base string followed by the
/// Janpanese, Complex and English variants, in the column order the parsers use.
/// </summary>
public class ProtoSkillInfo
{
				
	public int id;
				
	public string name;
    public string nameJanpanese;
    public string nameComplex;
    public string nameEnglish;
    public string describe;
    public string describeJanpanese;
    public string describeComplex;
    public string describeEnglish;
    public int insValue;
    public int row;
    public int column;
    public int preSkillID;
    public int rearSkillID;
    /// <summary>
    /// skillEffectValue is the only list field, and it is parsed from a single column by
    /// StrTo_StrList.
    /// </summary>
    public List<string> skillEffectValue;
    public string skillTips;
    public string skillTipsJanpanese;
    public string skillTipsComplex;
    public string skillTipsEnglish;
	public string icon_spriteName;
    public int isActive;
    public string unactive_tip;
    public string unactive_tipJanpanese;
    public string unactive_tipComplex;
    public string unactive_tipEnglish;


 
}
public class ProtoSkillInfoMgr : ProtoType
{
    private string FileName =Config.PROTO_DATA_PATH + @"SkillInfo.txt";
	private Dictionary<int, ProtoSkillInfo> _AllProtoData = new Dictionary<int, ProtoSkillInfo>();

	public ProtoSkillInfoMgr()
	{
        
		TextReader tr = new DataTabelReader(FileName);
        string strLine;
		while ((strLine = tr.ReadLine()) != null)
		{
		    List<string> data = StrSpliteLine(strLine);
						
			ProtoSkillInfo Obj = new ProtoSkillInfo();
				
						Obj.id = StrTo_Int(data[0]);
			Obj.name = StrTo_String(data[1]);
            Obj.nameJanpanese = StrTo_String(data[2]);
            Obj.nameComplex = StrTo_String(data[3]);
            Obj.nameEnglish = StrTo_String(data[4]);
            Obj.describe = StrTo_String(data[5]);
            Obj.describeJanpanese = StrTo_String(data[6]);
            Obj.describeComplex = StrTo_String(data[7]);
            Obj.describeEnglish = StrTo_String(data[8]);
            Obj.insValue = StrTo_Int(data[9]);
            Obj.row = StrTo_Int(data[10]);
            Obj.column = StrTo_Int(data[11]);
            // preSkillID and rearSkillID are stored as read; nothing here checks that they name
            // rows in this table.
            Obj.preSkillID = StrTo_Int(data[12]);
            Obj.rearSkillID = StrTo_Int(data[13]);
            Obj.skillEffectValue = StrTo_StrList(data[14]);
            Obj.skillTips = StrTo_String(data[15]);
            Obj.skillTipsJanpanese = StrTo_String(data[16]);
            Obj.skillTipsComplex = StrTo_String(data[17]);
            Obj.skillTipsEnglish = StrTo_String(data[18]);
			Obj.icon_spriteName = StrTo_String(data[19]);
			Obj.isActive = StrTo_Int(data[20]);
            Obj.unactive_tip = StrTo_String(data[21]);
            Obj.unactive_tipJanpanese = StrTo_String(data[22]);
            Obj.unactive_tipComplex = StrTo_String(data[23]);
            // Column 24 is the last one read, so a line needs 25 fields or the list index throws.
            Obj.unactive_tipEnglish = StrTo_String(data[24]);
            // A repeated id makes Dictionary.Add throw and ends the load.
            _AllProtoData.Add(Obj.id, Obj);
		}
	}
	/// <summary>
	/// Values are taken in JSON member order, not by name, after being joined with tabs and split
	/// like a file line. The first value becomes id, the tenth insValue and the twentieth
	/// icon_spriteName.
	/// </summary>
	public ProtoSkillInfo set(string json_str)
    {
        string str = string.Empty;
        JsonData m_data = JsonMapper.ToObject(json_str);
        IDictionary dict = m_data as IDictionary;
        foreach (string key in dict.Keys)
        {
            str = str + dict[key].ToString() + "\t";
        }
		List<string> data = StrSpliteLine(str);
			
		ProtoSkillInfo Obj = new ProtoSkillInfo();
				
				        Obj.id = StrTo_Int(data[0]);
                        Obj.name = StrTo_String(data[1]);
                        Obj.nameJanpanese = StrTo_String(data[2]);
                        Obj.nameComplex = StrTo_String(data[3]);
                        Obj.nameEnglish = StrTo_String(data[4]);
                        Obj.describe = StrTo_String(data[5]);
                        Obj.describeJanpanese = StrTo_String(data[6]);
                        Obj.describeComplex = StrTo_String(data[7]);
                        Obj.describeEnglish = StrTo_String(data[8]);
                        Obj.insValue = StrTo_Int(data[9]);
                        Obj.row = StrTo_Int(data[10]);
                        Obj.column = StrTo_Int(data[11]);
                        Obj.preSkillID = StrTo_Int(data[12]);
                        Obj.rearSkillID = StrTo_Int(data[13]);
                        Obj.skillEffectValue = StrTo_StrList(data[14]);
                        Obj.skillTips = StrTo_String(data[15]);
                        Obj.skillTipsJanpanese = StrTo_String(data[16]);
                        Obj.skillTipsComplex = StrTo_String(data[17]);
                        Obj.skillTipsEnglish = StrTo_String(data[18]);
						Obj.icon_spriteName = StrTo_String(data[19]);
						Obj.isActive = StrTo_Int(data[20]);
                        Obj.unactive_tip = StrTo_String(data[21]);
                        Obj.unactive_tipJanpanese = StrTo_String(data[22]);
                        Obj.unactive_tipComplex = StrTo_String(data[23]);
                        Obj.unactive_tipEnglish = StrTo_String(data[24]);

        // An existing id is replaced by the new object, while earlier references from get(key)
        // keep the old one.
        if (_AllProtoData.ContainsKey(Obj.id))
        {
            _AllProtoData[Obj.id] = Obj;
        }
        else
        {
            _AllProtoData.Add(Obj.id, Obj);
        }
        return _AllProtoData[Obj.id];
    }

	/// <summary>
	/// Indexer form of get(key), so mgr[5] logs and yields null when id 5 is absent.
	/// </summary>
	public ProtoSkillInfo this[int key] { get { return get(key); } }
	public ProtoSkillInfo get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		// Logs the table name, taken after the last '/' of FileName with ".txt" stripped, and the
		// missing id, then returns null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1)
            + " ==> Error ID : " + key);
		return null;
	}

	/// <summary>
	/// Returns the stored dictionary, not a copy.
	/// </summary>
	public Dictionary<int, ProtoSkillInfo> get()
	{
		return _AllProtoData;
	}
}
