/*
 * Loads the experience table into an int-keyed dictionary when the manager is constructed. Later
 * JSON data can add or replace rows through set. get reads the same dictionary, so a set call
 * changes what every later get returns.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class ProtoexperienceMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "experience.txt";
    private Dictionary<int, Protoexperience> _AllProtoData = new Dictionary<int, Protoexperience>();

    public  ProtoexperienceMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protoexperience data = new Protoexperience();
				data.id = StrTo_Int(text[0]);
				data.expValue = StrTo_Int(text[1]);
		        _AllProtoData.Add(data.id, data);
            }
	}
	

	/// <summary>
	/// 将json形式的数据转换成Protoexperience类
	/// </summary>
	public Protoexperience set(string json_str)
	{
		string str = string.Empty;
		LitJson.JsonData jevs=LitJson.JsonMapper.ToObject(json_str);
		IDictionary dict = (IDictionary)jevs;
		// Only the values are kept, in dict.Keys order with a tab after each, and the key names
		// are dropped, so id must be the first value and expValue the second; e.g.
		// {"id":3,"expValue":120} builds "3\t120\t".
		foreach (string key in dict.Keys) {
			str=str+dict[key].ToString()+"\t";
		}
		List<string> text = StrSpliteLine (str);
		Protoexperience data = new Protoexperience ();
		data.id = StrTo_Int (text [0]);
		data.expValue = StrTo_Int (text [1]);
		
		// An existing row with the same id is replaced rather than throwing, as the constructor's
		// Add would.
		if (_AllProtoData.ContainsKey (data.id)) {
			_AllProtoData [data.id] = data;
		} else {
			_AllProtoData.Add (data.id, data);
		}
		
		return _AllProtoData[data.id];
	}

	public  Protoexperience get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<int, Protoexperience> get()
    {
      	return _AllProtoData;
    }
}
