/*
 * Loads the exchangenumber table once, in the constructor, into a dictionary keyed by the string
 * id column, then serves rows by id or as the whole map. Each line becomes one
 * Protoexchangenumber: column 0 is id, column 1 is name and column 2 is item, parsed as an int.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ProtoexchangenumberMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "exchangenumber.txt";
    private Dictionary<string, Protoexchangenumber> _AllProtoData = new Dictionary<string, Protoexchangenumber>();

    public  ProtoexchangenumberMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protoexchangenumber data = new Protoexchangenumber();
				data.id = StrTo_String(text[0]);
				data.name = StrTo_String(text[1]);
				data.item = StrTo_Int(text[2]);
		        // Dictionary.Add throws on a repeated id, so each id must appear only once in the
		        // table.
		        _AllProtoData.Add(data.id, data);
            }
		}

	public  Protoexchangenumber get(string key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<string, Protoexchangenumber> get()
    {
      	return _AllProtoData;
    }
}
