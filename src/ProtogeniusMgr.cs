/*
 * Builds an int-keyed map of genius rows in the constructor, splitting each line into eleven
 * columns read by position. The columns go through four parsers: StrTo_Int, StrTo_IntList,
 * StrTo_FloatList for coefficient_lvup and StrTo_StrList for icon. Lookups log an error and return
 * null for unknown ids.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ProtogeniusMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "genius.txt";
    private Dictionary<int, Protogenius> _AllProtoData = new Dictionary<int, Protogenius>();

    public  ProtogeniusMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protogenius data = new Protogenius();
				// Column positions are fixed: inserting a column in the table shifts every later
				// field, and a line with fewer than eleven columns throws at the first missing
				// index.
				data.id = StrTo_Int(text[0]);
				data.type = StrTo_Int(text[1]);
				data.condition = StrTo_IntList(text[2]);
				data.capacity_lv = StrTo_IntList(text[3]);
				data.intimacy_condition = StrTo_IntList(text[4]);
				data.coefficient_lvup = StrTo_FloatList(text[5]);
				data.expend_gold = StrTo_IntList(text[6]);
				data.name = StrTo_String(text[7]);
				data.capacity_description = StrTo_String(text[8]);
				data.lvup_description = StrTo_String(text[9]);
				data.icon = StrTo_StrList(text[10]);
		        _AllProtoData.Add(data.id, data);
            }
		}

	public  Protogenius get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<int, Protogenius> get()
    {
      	return _AllProtoData;
    }
}
