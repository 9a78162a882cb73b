/*
 * Reads fenming_wall into an int-keyed dictionary in the constructor, turning column 0 into id and
 * column 1 into use_money. Callers fetch a row by id through get, which logs and returns null on a
 * miss, or take the whole dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class Protofenming_wallMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "fenming_wall.txt";
    private Dictionary<int, Protofenming_wall> _AllProtoData = new Dictionary<int, Protofenming_wall>();

    public  Protofenming_wallMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protofenming_wall data = new Protofenming_wall();
				data.id = StrTo_Int(text[0]);
				data.use_money = StrTo_Int(text[1]);
		        _AllProtoData.Add(data.id, data);
            }
		}

	public  Protofenming_wall get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	/// <summary>
	/// Returns the dictionary itself, not a copy, so changes a caller makes are seen by every later
	/// get.
	/// </summary>
	public  Dictionary<int, Protofenming_wall> get()
    {
      	return _AllProtoData;
    }
}
