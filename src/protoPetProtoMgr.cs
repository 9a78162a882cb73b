/*
 * Loads the pet table into a dictionary keyed by id when constructed, then answers get(key) and
 * get() from it. Each line's 16 fields map by position onto a ProtoPetProto. They hold ints and
 * int lists, float idle time, distances and speeds, drop settings, and two Vector3 offsets read
 * with StrTo_Point.
 */
#region Using Libraries

using System;
using System.IO;
using System.Collections.Generic;


#endregion

using UnityEngine;
using LitJson;

/// <summary>
/// One pet row. Field order follows the column order the constructor reads.
/// </summary>
public class ProtoPetProto
{
				
	public int id;
				
	public int type;
	public int isAttack;
	public List<int> equip_skill;
	public float idleTime;
	public float chaseDistance;
	public float chaseToEnemyDistance;
	public Vector3 pet_offset;
    public float pet_dis;
    public float pet_dis_stop;
    public List<int> residentEffect;
    public int drop_num;//宠物掉落物的数量
    public float drop_base;//宠物掉落的位置attenuation公式中的基数
    public float drop_grow;//宠物掉落的位置attenuation公式中的系数
    public float chaseEnemySpeed;
    public Vector3 offset;
    
 
}
public class ProtoPetProtoMgr : ProtoType
{
    private string FileName =Config.PROTO_DATA_PATH + @"PetProto.txt";
    private Dictionary<int, ProtoPetProto> _AllProtoData = new Dictionary<int, ProtoPetProto>();

	public ProtoPetProtoMgr()
	{
        
		TextReader tr = new DataTabelReader(FileName);
        string strLine;
		while ((strLine = tr.ReadLine()) != null)
		{
		    List<string> data = StrSpliteLine(strLine);

            ProtoPetProto Obj = new ProtoPetProto();

            Obj.id = StrTo_Int(data[0]);
            Obj.type = StrTo_Int(data[1]);
            Obj.isAttack = StrTo_Int(data[2]);
            Obj.equip_skill = StrTo_IntList(data[3]);
            Obj.idleTime = StrTo_Float(data[4]);
            Obj.chaseDistance = StrTo_Float(data[5]);
            Obj.chaseToEnemyDistance = StrTo_Float(data[6]);
            // Column 7 becomes pet_offset through StrTo_Point, and column 15 is read the same way
            // into offset.
            Obj.pet_offset = StrTo_Point(data[7]);
            Obj.pet_dis = StrTo_Float(data[8]);
            Obj.pet_dis_stop = StrTo_Float(data[9]);
            Obj.residentEffect = StrTo_IntList(data[10]);
            Obj.drop_num = StrTo_Int(data[11]);
            Obj.drop_base = StrTo_Float(data[12]);
            Obj.drop_grow = StrTo_Float(data[13]);
            Obj.chaseEnemySpeed = StrTo_Float(data[14]);
			Obj.offset = StrTo_Point(data[15]);
            // Columns 0 to 15 are read, so a line needs 16 fields; a repeated id makes
            // Dictionary.Add throw.
            _AllProtoData.Add(Obj.id, Obj);
		}
	}
	public ProtoPetProto get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		// A missing id logs the table name and the key, then returns null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1)
            + " ==> Error ID : " + key);
		return null;
	}

	/// <summary>
	/// Returns the stored dictionary itself, not a copy.
	/// </summary>
	public Dictionary<int, ProtoPetProto> get()
	{
		return _AllProtoData;
	}
}
