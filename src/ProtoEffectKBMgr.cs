/*
 * Maps skill effect ids to an effect name and a bind point, both kept as strings, loaded from
 * EffectKB.txt. Besides get and the whole-map getter, set merges one JSON object into the table,
 * and the indexer gives the same lookup as get. All these paths share the one dictionary, so a row
 * changed by set is what later lookups see.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

//技能表现表
public class ProtoEffectKB
{
    public int id; //ID
    public string effectName;       //表现效果编号
    public string bindPoint;    //表现绑定点
}
public class ProtoEffectKBMgr : ProtoType
{
    string FileName = Config.PROTO_DATA_PATH + "EffectKB.txt";

    Dictionary<int, ProtoEffectKB> _AllProtoData = new Dictionary<int, ProtoEffectKB>();
    public ProtoEffectKBMgr()
    {
        TextReader Reader = new DataTabelReader(FileName, new char[] { });
        string line = null;
        while ((line = Reader.ReadLine()) != null)
        {
            List<string> infoSet = StrSpliteLine(line);

            ProtoEffectKB _MemberData = new ProtoEffectKB();
            _MemberData.id = StrTo_Int(infoSet[0]);
            _MemberData.effectName = StrTo_String(infoSet[1]);
            _MemberData.bindPoint = StrTo_String(infoSet[2]);
            _AllProtoData.Add(_MemberData.id, _MemberData);
        }
    }
    public ProtoEffectKB set(string json_str)
    {
        string item = string.Empty;
        JsonData jd = JsonMapper.ToObject(json_str);
        IDictionary _idict = jd;
        foreach (string key in _idict.Keys)
        {
            // The JSON object's field order decides the columns: id first, then effectName, then
            // bindPoint.
            item = item + _idict[key].ToString() + "\t";
        }
        List<string> infoSet = StrSpliteLine(item);
        ProtoEffectKB _MemberData = new ProtoEffectKB();
       _MemberData.id = StrTo_Int(infoSet[0]);
	_MemberData.effectName = StrTo_String(infoSet[1]);
	_MemberData.bindPoint = StrTo_String(infoSet[2]);
	

        // Unlike the constructor's Add, this branch replaces an existing id instead of throwing.
        if (_AllProtoData.ContainsKey(_MemberData.id))
        {
            _AllProtoData[_MemberData.id] = _MemberData;
        }
        else
        {
            _AllProtoData.Add(_MemberData.id, _MemberData);
        }
        return _AllProtoData[_MemberData.id];
    }




    /// <summary>
    /// Indexer shorthand for get: an unknown key logs an error and returns null rather than
    /// throwing.
    /// </summary>
    public ProtoEffectKB this[int key] { get { return get(key); } }
    public ProtoEffectKB get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }

        Debug.LogError("Error Tab :" + FileName.Replace("\\", "/").Replace(".txt", string.Empty).Substring(FileName.LastIndexOf("/") + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, ProtoEffectKB> get()
    {
        return _AllProtoData;
    }
}
