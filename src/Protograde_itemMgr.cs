/*
 * Loads grade_item rows keyed by the key column, reading the file through File.OpenText instead of
 * DataTabelReader. Its get indexes the dictionary directly, so an unknown key throws
 * KeyNotFoundException rather than logging an error and returning null.
 */
using System.IO;
using System.Collections.Generic;

public class Protograde_itemMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "grade_item.txt";
    private Dictionary<int, Protograde_item> _AllProtoData = new Dictionary<int, Protograde_item>();

    public  Protograde_itemMgr()
    {
	        StreamReader tabletxt= File.OpenText(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null) {
		        List<string> text = StrSpliteLine(str);
	            Protograde_item data = new Protograde_item();
				data.key = StrTo_Int(text[0]);
				data.items = StrTo_IntList(text[1]);
				data.items_num = StrTo_IntList(text[2]);
				data.attr_add = StrTo_Int(text[3]);
		        _AllProtoData.Add(data.key, data);
            }
		}

	public  Protograde_item get(int key)
    {
     	// Callers must know the key exists, e.g. by checking get().ContainsKey first.
     	return _AllProtoData[key];
     }

	public  Dictionary<int, Protograde_item> get()
    {
      	return _AllProtoData;
    }
}
