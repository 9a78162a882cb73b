/*
 * Loads fontlistid into an int-keyed dictionary at construction. Each line's first column becomes
 * id, and its second is parsed by StrTo_IntList into listid. Lookups by id log an error and return
 * null when the id is absent.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ProtofontlistidMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "fontlistid.txt";
    private Dictionary<int, Protofontlistid> _AllProtoData = new Dictionary<int, Protofontlistid>();

    public  ProtofontlistidMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        // A line with fewer than two columns makes text[1] throw, which ends the
		        // constructor with no manager built.
		        List<string> text = StrSpliteLine(str);
	            Protofontlistid data = new Protofontlistid();
				data.id = StrTo_Int(text[0]);
				data.listid = StrTo_IntList(text[1]);
		        _AllProtoData.Add(data.id, data);
            }
		}

	public  Protofontlistid get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<int, Protofontlistid> get()
    {
      	return _AllProtoData;
    }
}
