/*
 * Loads the seven columns of each function-table line into Protofunction rows keyed by id, at
 * construction. Rows are reached through get, the int indexer or the whole dictionary. The indexer
 * goes through get, so both share the same miss handling.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ProtofunctionMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "function.txt";
    private Dictionary<int, Protofunction> _AllProtoData = new Dictionary<int, Protofunction>();

    public  ProtofunctionMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protofunction data = new Protofunction();
				data.id = StrTo_Int(text[0]);
				data.conditions = StrTo_IntList(text[1]);
				data.descriptive = StrTo_String(text[2]);
				data.titlename = StrTo_String(text[3]);
				data.tipcontion = StrTo_String(text[4]);
				data.show = StrTo_Int(text[5]);
				data.guide = StrTo_Int(text[6]);
		        _AllProtoData.Add(data.id, data);
            }
		}

	/// <summary>
	/// manager[id] is the same as get(id): an unknown id logs an error and yields null instead of
	/// throwing KeyNotFoundException.
	/// </summary>
	public Protofunction this[int key] { get { return get(key); } }
	public  Protofunction get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<int, Protofunction> get()
    {
      	return _AllProtoData;
    }
}
