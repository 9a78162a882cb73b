/*
 * Loads fund rows into an int-keyed dictionary when constructed, parsing columns 2 and 3 as int
 * lists. get returns one row, or null with a logged error; get() returns the live dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ProtofundMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "fund.txt";
    private Dictionary<int, Protofund> _AllProtoData = new Dictionary<int, Protofund>();

    public  ProtofundMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protofund data = new Protofund();
				data.id = StrTo_Int(text[0]);
				data.bonustype = StrTo_Int(text[1]);
				// bonuslevel and bonusnum are parsed separately, and nothing here checks that the
				// two lists have the same length.
				data.bonuslevel = StrTo_IntList(text[2]);
				data.bonusnum = StrTo_IntList(text[3]);
		        _AllProtoData.Add(data.id, data);
            }
		}

	public  Protofund get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<int, Protofund> get()
    {
      	return _AllProtoData;
    }
}
