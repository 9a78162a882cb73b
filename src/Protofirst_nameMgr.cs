/*
 * Loads first_name rows into a dictionary keyed by the key column, one row per table line, and
 * serves them by key or as the whole map. A missing key is logged as an error and gives null.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class Protofirst_nameMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "first_name.txt";
    private Dictionary<int, Protofirst_name> _AllProtoData = new Dictionary<int, Protofirst_name>();

    public  Protofirst_nameMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protofirst_name data = new Protofirst_name();
				data.key = StrTo_Int(text[0]);
				data.name = StrTo_String(text[1]);
		        // The dictionary key is data.key, the first column; a repeated key makes Add throw
		        // and stops the constructor.
		        _AllProtoData.Add(data.key, data);
            }
		}

	public  Protofirst_name get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<int, Protofirst_name> get()
    {
      	return _AllProtoData;
    }
}
