/*
 * Loads the kbProductInfo table with one ProtokbProductInfo per line, keyed by id, mapping 25
 * fields (indices 0-24) by position. set applies the same mapping to the values of one JSON object
 * and inserts or replaces that id. get(int) logs an error naming the table and returns null for an
 * unknown id, and get() returns the shared dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.IO;

/// <summary>
/// Member order follows the column order used by both loaders: id, four names, four descriptions,
/// messageBox_Type, four argument lists, then the price, effect and shop columns.
/// </summary>
public class ProtokbProductInfo
{
    public int id;
    public string p_name;
    public string p_nameJanpanese;
    public string p_nameComplex;
    public string p_nameEnglish;
    public string p_describe;
    public string p_describeJanpanese;
    public string p_describeComplex;
    public string p_describeEnglish;
    public int messageBox_Type;               
    /// <summary>
    /// The four item_args members are read with StrTo_StrList from columns 10 to 13. Each one is a
    /// list of strings rather than a single string.
    /// </summary>
    public List<string> item_args;
    public List<string> item_argsJanpanese;
    public List<string> item_argsComplex;
    public List<string> item_argsEnglish;
    public int p_price_isAdd;
    /// <summary>
    /// p_price, effect_value1 and effect_value2 are int lists from columns 15 to 17. p_price_isAdd,
    /// just before them in column 14, is a single int.
    /// </summary>
    public List<int> p_price;
    public List<int> effect_value1;
    public List<int> effect_value2;
    public int num;
    public int is_fill;
    public string shop_icon;
    public int order;
    public int roleType;
    public int disCount;
    public int buyTimes;
}

public class ProtokbProductInfoMgr : ProtoType
{
    private string FileName = Config.PROTO_DATA_PATH + "kbProductInfo.txt";
    private Dictionary<int, ProtokbProductInfo> _AllProtoData = new Dictionary<int, ProtokbProductInfo>();	

    /// <summary>
    /// Each line needs at least 25 fields, or indexing throws ArgumentOutOfRangeException. A
    /// repeated id makes Add throw ArgumentException. Either failure stops construction at that
    /// line.
    /// </summary>
    public ProtokbProductInfoMgr()
    {
        TextReader tr;
        tr = new DataTabelReader(FileName);
        string tempStr = null;
        while ((tempStr = tr.ReadLine()) != null)
        {                
           List<string> data = StrSpliteLine(tempStr);
            ProtokbProductInfo temp = new ProtokbProductInfo();
            // Field 0 becomes the dictionary key. These indices must stay identical to those in
            // set.
            temp.id = StrTo_Int(data[0]);
            temp.p_name = StrTo_String(data[1]);                
            temp.p_nameJanpanese = StrTo_String(data[2]);
            temp.p_nameComplex = StrTo_String(data[3]);
            temp.p_nameEnglish = StrTo_String(data[4]);
            temp.p_describe = StrTo_String(data[5]);
            temp.p_describeJanpanese = StrTo_String(data[6]);
            temp.p_describeComplex = StrTo_String(data[7]);
            temp.p_describeEnglish = StrTo_String(data[8]);
            temp.messageBox_Type = StrTo_Int(data[9]);                 
            temp.item_args = StrTo_StrList(data[10]);
            temp.item_argsJanpanese = StrTo_StrList(data[11]);
            temp.item_argsComplex = StrTo_StrList(data[12]);
            temp.item_argsEnglish = StrTo_StrList(data[13]);
            temp.p_price_isAdd = StrTo_Int(data[14]);                 
            temp.p_price = StrTo_IntList(data[15]);
            temp.effect_value1 = StrTo_IntList(data[16]);
            temp.effect_value2 = StrTo_IntList(data[17]);
            temp.num = StrTo_Int(data[18]);                 
            temp.is_fill = StrTo_Int(data[19]);                 
            temp.shop_icon = StrTo_String(data[20]);                
            temp.order = StrTo_Int(data[21]);
            temp.roleType = StrTo_Int(data[22]);                 
            temp.disCount = StrTo_Int(data[23]);                 
            temp.buyTimes = StrTo_Int(data[24]);  	
            _AllProtoData.Add(temp.id, temp);
        }
    }

    /// <summary>
    /// Builds a record from the values of a JSON object, taken in key-enumeration order and joined
    /// with tabs. The object must therefore list its 25 values in column order with id first, since
    /// property names are ignored.
    /// </summary>
    public ProtokbProductInfo set(string json_str)
    {        
        string tmp = string.Empty;               
        JsonData jd = JsonMapper.ToObject(json_str);
        IDictionary idict = jd;
        foreach(string key in idict.Keys)                                     
        {            
            tmp = tmp + idict[key].ToString()+"\t";
        }                        
        List<string> data = StrSpliteLine(tmp);
        ProtokbProductInfo temp = new ProtokbProductInfo();
        temp.id = StrTo_Int(data[0]);
        temp.p_name = StrTo_String(data[1]);                
        temp.p_nameJanpanese = StrTo_String(data[2]);
        temp.p_nameComplex = StrTo_String(data[3]);
        temp.p_nameEnglish = StrTo_String(data[4]);
        temp.p_describe = StrTo_String(data[5]);
        temp.p_describeJanpanese = StrTo_String(data[6]);
        temp.p_describeComplex = StrTo_String(data[7]);
        temp.p_describeEnglish = StrTo_String(data[8]);
        temp.messageBox_Type = StrTo_Int(data[9]);                 
        temp.item_args = StrTo_StrList(data[10]);
        temp.item_argsJanpanese = StrTo_StrList(data[11]);
        temp.item_argsComplex = StrTo_StrList(data[12]);
        temp.item_argsEnglish = StrTo_StrList(data[13]);
        temp.p_price_isAdd = StrTo_Int(data[14]);                 
        temp.p_price = StrTo_IntList(data[15]);
        temp.effect_value1 = StrTo_IntList(data[16]);
        temp.effect_value2 = StrTo_IntList(data[17]);
        temp.num = StrTo_Int(data[18]);                 
        temp.is_fill = StrTo_Int(data[19]);                 
        temp.shop_icon = StrTo_String(data[20]);                
        temp.order = StrTo_Int(data[21]);
        temp.roleType = StrTo_Int(data[22]);                 
        temp.disCount = StrTo_Int(data[23]);                 
        temp.buyTimes = StrTo_Int(data[24]);  	
        // Replaces an existing id or adds a new one, so set never fails on a repeated id. The
        // returned object is the one now stored.
        if (_AllProtoData.ContainsKey(temp.id))
        { 
             _AllProtoData[temp.id] = temp;
        }
        else
        {
               _AllProtoData.Add(temp.id, temp);       
        }
        return _AllProtoData[temp.id];
    }
    public ProtokbProductInfo get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {         
           return _AllProtoData[key];         
        }      
        else
        {                           
            // Logs the text after the last '/' of FileName with ".txt" removed, together with the
            // missing key, before get returns null.
            UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
        }      
        return null;
    }
    /// <summary>
    /// Hands out the dictionary itself. Callers that modify it change what get(int) and set see.
    /// </summary>
    public Dictionary<int, ProtokbProductInfo> get() {       
        return _AllProtoData;   
    }
}
