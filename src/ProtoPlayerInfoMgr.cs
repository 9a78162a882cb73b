/*
 * Keeps the player table keyed by id. Each row holds names per language, hp and delirious limits
 * with their recovery amounts and intervals, starting item and skill id lists, and role move
 * speed, hp and mp. The constructor loads every line of the table file. set parses one JSON object
 * into the same 19-column layout and adds or replaces that row. Both paths use the same column
 * positions, so a layout change has to be made in both.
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
/// One player row. roleMoveSpeed is the only float; the other fields are strings, ints or int
/// lists.
/// </summary>
public class ProtoPlayerInfo
{
				
	public int id;
				
	public string name;
	public string nameJanpanese;
	public string nameComplex;
	public string nameEnglish;
	public int maxHp;
    public int maxDelirious;
    public int maxDeliriousCount;
    public int hurtAudio;
    public int bag_bearing;
    public int recover_hp;
    public int time_hp;
    public int recover_delirious;
    public int time_delirious;
    public List<int> haveEquipAndItem;
    public List<int> skillIdRange;
    public float roleMoveSpeed;
    public int roleHp;
    public int roleMp;
 
}

public class ProtoPlayerInfoMgr : ProtoType
{
    private string FileName =Config.PROTO_DATA_PATH + @"PlayerInfo.txt";
	private Dictionary<int, ProtoPlayerInfo> _AllProtoData = new Dictionary<int, ProtoPlayerInfo>();

	public ProtoPlayerInfoMgr()
	{
        
		TextReader tr = new DataTabelReader(FileName);
        string strLine;
		while ((strLine = tr.ReadLine()) != null)
		{
		    List<string> data = StrSpliteLine(strLine);

		    ProtoPlayerInfo Obj = new ProtoPlayerInfo();

		    Obj.id = StrTo_Int(data[0]);
		    Obj.name = StrTo_String(data[1]);
		    Obj.nameJanpanese = StrTo_String(data[2]);
		    Obj.nameComplex = StrTo_String(data[3]);
		    Obj.nameEnglish = StrTo_String(data[4]);
		    Obj.maxHp = StrTo_Int(data[5]);
		    Obj.maxDelirious = StrTo_Int(data[6]);
            Obj.maxDeliriousCount = StrTo_Int(data[7]);
            Obj.hurtAudio = StrTo_Int(data[8]);
            Obj.bag_bearing = StrTo_Int(data[9]);
            Obj.recover_hp = StrTo_Int(data[10]);
            Obj.time_hp = StrTo_Int(data[11]);
            Obj.recover_delirious = StrTo_Int(data[12]);
            Obj.time_delirious = StrTo_Int(data[13]);
            Obj.haveEquipAndItem = StrTo_IntList(data[14]);
            Obj.skillIdRange = StrTo_IntList(data[15]);
            // Column 16 is parsed as a float. Columns 0 to 18 are all read, so a line needs 19
            // fields.
            Obj.roleMoveSpeed = StrTo_Float(data[16]);
            Obj.roleHp = StrTo_Int(data[17]);
            Obj.roleMp = StrTo_Int(data[18]);
            // A repeated id throws from Dictionary.Add and stops the load.
            _AllProtoData.Add(Obj.id, Obj);
		}
	}
	/// <summary>
	/// The JSON object's values are joined with tabs in member order and split like a file line, so
	/// the members must appear in column order. The first value is id, the fifth is nameEnglish and
	/// the seventeenth is roleMoveSpeed.
	/// </summary>
	public ProtoPlayerInfo set(string json_str)
    {
        string str = string.Empty;
        JsonData m_data = JsonMapper.ToObject(json_str);
        IDictionary dict = m_data as IDictionary;
        foreach (string key in dict.Keys)
        {
            str = str + dict[key].ToString() + "\t";
        }
		List<string> data = StrSpliteLine(str);
			
		ProtoPlayerInfo Obj = new ProtoPlayerInfo();
				
		Obj.id = StrTo_Int(data[0]);
        Obj.name = StrTo_String(data[1]);
        Obj.nameJanpanese = StrTo_String(data[2]);
        Obj.nameComplex = StrTo_String(data[3]);
        Obj.nameEnglish = StrTo_String(data[4]);
        Obj.maxHp = StrTo_Int(data[5]);
		Obj.maxDelirious = StrTo_Int(data[6]);
        Obj.maxDeliriousCount = StrTo_Int(data[7]);
        Obj.hurtAudio = StrTo_Int(data[8]);
        Obj.bag_bearing = StrTo_Int(data[9]);
        Obj.recover_hp = StrTo_Int(data[10]);
        Obj.time_hp = StrTo_Int(data[11]);
        Obj.recover_delirious = StrTo_Int(data[12]);
        Obj.time_delirious = StrTo_Int(data[13]);
        Obj.haveEquipAndItem = StrTo_IntList(data[14]);
        Obj.skillIdRange = StrTo_IntList(data[15]);
        Obj.roleMoveSpeed = StrTo_Float(data[16]);
        Obj.roleHp = StrTo_Int(data[17]);
        Obj.roleMp = StrTo_Int(data[18]);

        // An existing id is replaced with the new object, so references taken earlier from
        // get(key) still point at the old row.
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

	public ProtoPlayerInfo get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		// On a miss, this logs the table name and the id, then returns null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1)
            + " ==> Error ID : " + key);
		return null;
	}

	/// <summary>
	/// Hands out the stored dictionary itself, which set also writes to.
	/// </summary>
	public Dictionary<int, ProtoPlayerInfo> get()
	{
		return _AllProtoData;
	}
}
