/*
 * Loads hero rows into a dictionary keyed by the string key column, not by proto_id, so several
 * rows can share a proto_id or level. get takes that string, logging an error and returning null
 * when it is absent; get() returns the whole map.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ProtoheroMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "hero.txt";
    private Dictionary<string, Protohero> _AllProtoData = new Dictionary<string, Protohero>();

    public  ProtoheroMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protohero data = new Protohero();
				data.key = StrTo_String(text[0]);
				data.proto_id = StrTo_Int(text[1]);
				data.level = StrTo_Int(text[2]);
				data.up_exp = StrTo_Int(text[3]);
				data.study_skill = StrTo_Int(text[4]);
				data.torch = StrTo_Int(text[5]);
				data.heroattribute = StrTo_Int(text[6]);
		        // A repeated key string makes Add throw; keys are compared with the default
		        // ordinal, case-sensitive string comparer.
		        _AllProtoData.Add(data.key, data);
            }
		}

	public  Protohero get(string key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<string, Protohero> get()
    {
      	return _AllProtoData;
    }
}
