/*
 * Loads gift_intimate into an int-keyed dictionary when constructed, reading id from column 0 and
 * value_limit from column 1 as an int list. get returns the row, or logs an error and returns
 * null; get() returns the shared dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class Protogift_intimateMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "gift_intimate.txt";
    private Dictionary<int, Protogift_intimate> _AllProtoData = new Dictionary<int, Protogift_intimate>();

    public  Protogift_intimateMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protogift_intimate data = new Protogift_intimate();
				data.id = StrTo_Int(text[0]);
				data.value_limit = StrTo_IntList(text[1]);
		        // Add is used rather than an indexer set, so a repeated id throws
		        // ArgumentException instead of replacing the earlier row.
		        _AllProtoData.Add(data.id, data);
            }
		}

	public  Protogift_intimate get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<int, Protogift_intimate> get()
    {
      	return _AllProtoData;
    }
}
