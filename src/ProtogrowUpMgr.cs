/*
 * Loads growUp rows into a dictionary keyed by proto_id when constructed. Single Vector3 columns
 * go through StrTo_Point, and column 2 goes through StrTo_PointList. isCreateEffect and isHero go
 * through StrTo_Int, and the last two columns go through StrTo_StrList. get returns one row or
 * logs an error and returns null; get() returns the live dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ProtogrowUpMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "growUp.txt";
    private Dictionary<int, ProtogrowUp> _AllProtoData = new Dictionary<int, ProtogrowUp>();

    public  ProtogrowUpMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
				List<string> text = StrSpliteLine(str);
				ProtogrowUp data = new ProtogrowUp();
				data.proto_id = StrTo_Int(text[0]);
				// Columns 1 to 10 follow ProtogrowUp's field order, so the class and this mapping
				// must change together.
				data.growUp_position = StrTo_Point(text[1]);
				data.growUp_cameraSuit = StrTo_PointList(text[2]);
				data.growUp_rotation = StrTo_Point(text[3]);
				data.growUp_cameraPosition = StrTo_Point(text[4]);
				data.growUp_cameraRotation = StrTo_Point(text[5]);
				data.isCreateEffect = StrTo_Int(text[6]);
				data.isHero = StrTo_Int(text[7]);
				data.EffectPosition = StrTo_Point(text[8]);
				data.EffectName = StrTo_StrList(text[9]);
				data.EffectHeroPosition = StrTo_StrList(text[10]);
				_AllProtoData.Add(data.proto_id, data);
            }
		}

	public  ProtogrowUp get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<int, ProtogrowUp> get()
    {
      	return _AllProtoData;
    }
}
