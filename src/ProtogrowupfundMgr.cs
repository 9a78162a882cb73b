/*
 * Loads growupfund rows into an int-keyed dictionary when constructed; columns 2 to 4 become the
 * reward_item, reward_num and reward_level int lists. get returns one row, or null after logging
 * an error; get() returns the map itself.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ProtogrowupfundMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "growupfund.txt";
    private Dictionary<int, Protogrowupfund> _AllProtoData = new Dictionary<int, Protogrowupfund>();

    public  ProtogrowupfundMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protogrowupfund data = new Protogrowupfund();
				data.id = StrTo_Int(text[0]);
				data.levellimit = StrTo_Int(text[1]);
				// A line needs at least five columns, or text[4] throws and stops loading the
				// whole table.
				data.reward_item = StrTo_IntList(text[2]);
				data.reward_num = StrTo_IntList(text[3]);
				data.reward_level = StrTo_IntList(text[4]);
		        _AllProtoData.Add(data.id, data);
            }
		}

	public  Protogrowupfund get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<int, Protogrowupfund> get()
    {
      	return _AllProtoData;
    }
}
