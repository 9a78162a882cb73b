/*
 * Loads the quick-purchase table from InsShopInfo.txt into a dictionary keyed by id, with eight
 * integer columns per row. The constructor reads rows from the file. set parses one JSON object
 * into the same eight fields and inserts or replaces that row. get returns a row, or logs and
 * returns null. The constructor and set map columns by the same positions, so a column change must
 * be made in both.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;





//快捷购物表
public class ProtoInsShopInfo
{
    public int id;	//serid
    public int ins_price;
    public int prop_id;
    public int itemType;
    public int isGoinBag;
    public int isCanbuy;
    public int saveToLocalId;
    public int isOpen;
}
public class ProtoInsShopInfoMgr : ProtoType
{
    string FileName = Config.PROTO_DATA_PATH + "InsShopInfo.txt";

    Dictionary<int, ProtoInsShopInfo> _AllProtoData = new Dictionary<int, ProtoInsShopInfo>();
    public ProtoInsShopInfoMgr()
    {
        TextReader Reader = new DataTabelReader(FileName, new char[] { });
        string line = null;
        while ((line = Reader.ReadLine()) != null)
        { 
            List<string> infoSet = StrSpliteLine(line);

            ProtoInsShopInfo _MemberData = new ProtoInsShopInfo();
    		_MemberData.id = StrTo_Int(infoSet[0]);
	_MemberData.ins_price = StrTo_Int(infoSet[1]);
	_MemberData.prop_id = StrTo_Int(infoSet[2]);
	_MemberData.itemType = StrTo_Int(infoSet[3]);
	_MemberData.isGoinBag = StrTo_Int(infoSet[4]);
	_MemberData.isCanbuy = StrTo_Int(infoSet[5]);
	_MemberData.saveToLocalId = StrTo_Int(infoSet[6]);
	_MemberData.isOpen = StrTo_Int(infoSet[7]);
	
	            // Add throws on a duplicate id, so each id may appear only once in the file.
	            _AllProtoData.Add(_MemberData.id, _MemberData);
            
        }
	}
    
    public ProtoInsShopInfo set(string json_str)
    {
        string item = string.Empty;
        JsonData jd = JsonMapper.ToObject(json_str);
        IDictionary _idict = jd;
        foreach (string key in _idict.Keys)
        {
            // Joins every JSON value's text with a trailing tab into one line. The fields must
            // enumerate in column order starting with id, since infoSet[0] through infoSet[7] are
            // read by position.
            item = item + _idict[key].ToString() + "\t";
        }
        List<string> infoSet = StrSpliteLine(item);
        ProtoInsShopInfo _MemberData = new ProtoInsShopInfo();
       _MemberData.id = StrTo_Int(infoSet[0]);
	_MemberData.ins_price = StrTo_Int(infoSet[1]);
	_MemberData.prop_id = StrTo_Int(infoSet[2]);
	_MemberData.itemType = StrTo_Int(infoSet[3]);
	_MemberData.isGoinBag = StrTo_Int(infoSet[4]);
	_MemberData.isCanbuy = StrTo_Int(infoSet[5]);
	_MemberData.saveToLocalId = StrTo_Int(infoSet[6]);
	_MemberData.isOpen = StrTo_Int(infoSet[7]);
	

        if (_AllProtoData.ContainsKey(_MemberData.id))
        {
            _AllProtoData[_MemberData.id] = _MemberData;
        }
        else
        {
            _AllProtoData.Add(_MemberData.id, _MemberData);
        }
        // Returns the dictionary's entry, which is the object just built.
        return _AllProtoData[_MemberData.id];
    }

    

	
    public ProtoInsShopInfo get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }

        // Unknown ids are logged and answered with null.
        Debug.LogError("Error Tab :" + FileName.Replace("\\", "/").Replace(".txt", string.Empty).Substring(FileName.LastIndexOf("/") + 1) + " ==> Error ID : " + key);
        return null;
    }

    public Dictionary<int, ProtoInsShopInfo> get()
    {
        return _AllProtoData;
    }

}
