/*
 * Builds an int-keyed map of face_brow rows when constructed, reading the table line by line until
 * the reader returns null. get looks up one row, logging an error and returning null for an
 * unknown id; get() hands back the map itself.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class Protoface_browMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "face_brow.txt";
    private Dictionary<int, Protoface_brow> _AllProtoData = new Dictionary<int, Protoface_brow>();

    public  Protoface_browMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protoface_brow data = new Protoface_brow();
				data.id = StrTo_Int(text[0]);
				data.language = StrTo_String(text[1]);
				data.sound = StrTo_String(text[2]);
				data.face_id = StrTo_String(text[3]);
		        _AllProtoData.Add(data.id, data);
            }
		}

	public  Protoface_brow get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        // The table name in the message is FileName without ".txt", taken after its last '/'; e.g.
        // "Data/face_brow.txt" logs "face_brow".
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<int, Protoface_brow> get()
    {
      	return _AllProtoData;
    }
}
