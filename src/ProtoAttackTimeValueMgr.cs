/*
 * Loads AttackTimeValue.txt into a map from id to a list of float values plus a Vector3 offset.
 * Rows can be looked up by id or replaced from JSON through set. The constructor and set read the
 * same three columns by position, so both must change together if the columns do.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

//攻击时间点对应的值
public class ProtoAttackTimeValue
{
    public int id;
    public List<float> value;       //该时间点所所用的值
    public Vector3 offset; //该时间点所用的偏移
}
public class ProtoAttackTimeValueMgr : ProtoType
{
    string FileName = Config.PROTO_DATA_PATH + "AttackTimeValue.txt";

    Dictionary<int, ProtoAttackTimeValue> _AllProtoData = new Dictionary<int, ProtoAttackTimeValue>();
    public ProtoAttackTimeValueMgr()
    {
        TextReader Reader = new DataTabelReader(FileName, new char[] { });
        string line = null;
        while ((line = Reader.ReadLine()) != null)
        {
            List<string> infoSet = StrSpliteLine(line);

            ProtoAttackTimeValue _MemberData = new ProtoAttackTimeValue();
            _MemberData.id = StrTo_Int(infoSet[0]);
            _MemberData.value = StrTo_FloatList(infoSet[1]);
            _MemberData.offset = StrTo_Point(infoSet[2]);
            // A repeated id makes Dictionary.Add throw and stops loading the table.
            _AllProtoData.Add(_MemberData.id, _MemberData);
        }
    }
    public ProtoAttackTimeValue set(string json_str)
    {
        string item = string.Empty;
        JsonData jd = JsonMapper.ToObject(json_str);
        IDictionary _idict = jd;
        foreach (string key in _idict.Keys)
        {
            // Each JSON value's text is followed by a tab, building one line that the same
            // splitter parses. The object's fields must enumerate as id, value, offset.
            item = item + _idict[key].ToString() + "\t";
        }
        List<string> infoSet = StrSpliteLine(item);
        ProtoAttackTimeValue _MemberData = new ProtoAttackTimeValue();

        _MemberData.id = StrTo_Int(infoSet[0]);
        _MemberData.value = StrTo_FloatList(infoSet[1]);
        _MemberData.offset = StrTo_Point(infoSet[2]);

        if (_AllProtoData.ContainsKey(_MemberData.id))
        {
            _AllProtoData[_MemberData.id] = _MemberData;
        }
        else
        {
            _AllProtoData.Add(_MemberData.id, _MemberData);
        }
        // Returns the stored instance, the freshly built object whether it was added or replaced
        // an older row.
        return _AllProtoData[_MemberData.id];
    }




    public ProtoAttackTimeValue get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }

        Debug.LogError("Error Tab :" + FileName.Replace("\\", "/").Replace(".txt", string.Empty).Substring(FileName.LastIndexOf("/") + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, ProtoAttackTimeValue> get()
    {
        return _AllProtoData;
    }
}
