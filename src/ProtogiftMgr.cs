/*
 * Reads the gift table into Protogift rows keyed by id at construction. Each line has thirteen
 * columns: the id, then, for heroes 1 to 4 in turn, the intimate hero, its face and its sendafter
 * face, all parsed as ints. Rows come back through get, which gives null after a logged error on a
 * miss, or through get() as the live map.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ProtogiftMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "gift.txt";
    private Dictionary<int, Protogift> _AllProtoData = new Dictionary<int, Protogift>();

    public  ProtogiftMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protogift data = new Protogift();
				data.id = StrTo_Int(text[0]);
				// Hero N's three values sit at columns 3N-2, 3N-1 and 3N; e.g. hero 3 uses columns
				// 7, 8 and 9.
				data.intimate_hero1 = StrTo_Int(text[1]);
				data.intimate_hero1_face = StrTo_Int(text[2]);
				data.sendafter_hero1_face = StrTo_Int(text[3]);
				data.intimate_hero2 = StrTo_Int(text[4]);
				data.intimate_hero2_face = StrTo_Int(text[5]);
				data.sendafter_hero2_face = StrTo_Int(text[6]);
				data.intimate_hero3 = StrTo_Int(text[7]);
				data.intimate_hero3_face = StrTo_Int(text[8]);
				data.sendafter_hero3_face = StrTo_Int(text[9]);
				data.intimate_hero4 = StrTo_Int(text[10]);
				data.intimate_hero4_face = StrTo_Int(text[11]);
				data.sendafter_hero4_face = StrTo_Int(text[12]);
		        _AllProtoData.Add(data.id, data);
            }
		}

	public  Protogift get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<int, Protogift> get()
    {
      	return _AllProtoData;
    }
}
