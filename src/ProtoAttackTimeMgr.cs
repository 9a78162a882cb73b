/*
 * Holds the attack timing table, where each id lists time points in seconds and the attack type
 * and value fired at each. The constructor fills the dictionary from AttackTime.txt. set parses
 * one JSON object into a row and inserts or replaces it. get looks a row up by id or returns the
 * whole map.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

//攻击时间点
public class ProtoAttackTime
{
    public int id;
    public List<float> time;       //以秒位单位的时间点
    public List<int> attackType;   //时间点所触发的攻击类型
    public List<int> attackTypeValue; //时间点所触发的攻击值，用于伤害的坐标位移
}

public class ProtoAttackTimeMgr : ProtoType
{
    string FileName = Config.PROTO_DATA_PATH + "AttackTime.txt";

    Dictionary<int, ProtoAttackTime> _AllProtoData = new Dictionary<int, ProtoAttackTime>();
    public ProtoAttackTimeMgr()
    {
        TextReader Reader = new DataTabelReader(FileName, new char[] { });
        string line = null;
        while ((line = Reader.ReadLine()) != null)
        {
            List<string> infoSet = StrSpliteLine(line);

            ProtoAttackTime _MemberData = new ProtoAttackTime();
            _MemberData.id = StrTo_Int(infoSet[0]);
            _MemberData.time = StrTo_FloatList(infoSet[1]);
            _MemberData.attackType = StrTo_IntList(infoSet[2]);
            _MemberData.attackTypeValue = StrTo_IntList(infoSet[3]);

            // Add throws on a repeated id, unlike set below, which overwrites the existing row.
            _AllProtoData.Add(_MemberData.id, _MemberData);
        }
    }
    public ProtoAttackTime set(string json_str)
    {
        string item = string.Empty;
        JsonData jd = JsonMapper.ToObject(json_str);
        IDictionary _idict = jd;
        // Values are joined in the order the JSON object's keys enumerate, so its fields must come
        // in column order: id, time, attackType, attackTypeValue. Each value is followed by a tab
        // before StrSpliteLine splits the line again.
        foreach (string key in _idict.Keys)
        {
            item = item + _idict[key].ToString() + "\t";
        }
        List<string> infoSet = StrSpliteLine(item);
        ProtoAttackTime _MemberData = new ProtoAttackTime();
        _MemberData.id = StrTo_Int(infoSet[0]);
        _MemberData.time = StrTo_FloatList(infoSet[1]);
        _MemberData.attackType = StrTo_IntList(infoSet[2]);
        _MemberData.attackTypeValue = StrTo_IntList(infoSet[3]);
        

        // Insert-or-replace, so set can refresh a row that was loaded from the file as well as add
        // a new one.
        if (_AllProtoData.ContainsKey(_MemberData.id))
        {
            _AllProtoData[_MemberData.id] = _MemberData;
        }
        else
        {
            _AllProtoData.Add(_MemberData.id, _MemberData);
        }
        // Returns the entry just stored, which is the new _MemberData in both branches.
        return _AllProtoData[_MemberData.id];
    }




    public ProtoAttackTime get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }

        Debug.LogError("Error Tab :" + FileName.Replace("\\", "/").Replace(".txt", string.Empty).Substring(FileName.LastIndexOf("/") + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, ProtoAttackTime> get()
    {
        return _AllProtoData;
    }
}
