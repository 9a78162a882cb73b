/*
 * Loads gmattr rows into an int-keyed dictionary at construction. Each line's fifteen columns are
 * parsed with StrTo_Int and mapped onto Protogmattr fields in order. The key is the id column
 * alone, so rows that share a levelid or profession are separate entries. Callers read one row
 * with get, which logs an error and returns null on a miss, or take the whole map.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class ProtogmattrMgr: ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+ "gmattr.txt";
    private Dictionary<int, Protogmattr> _AllProtoData = new Dictionary<int, Protogmattr>();

    public  ProtogmattrMgr()
    {
	        TextReader tabletxt = new DataTabelReader(FileName);
			string str;
            while ((str = tabletxt.ReadLine()) != null)
            {
		        List<string> text = StrSpliteLine(str);
	            Protogmattr data = new Protogmattr();
				// Column i fills the i-th field in declaration order, from id at column 0 to
				// special_skillLevel at column 14.
				data.id = StrTo_Int(text[0]);
				data.levelid = StrTo_Int(text[1]);
				data.profession = StrTo_Int(text[2]);
				data.hp = StrTo_Int(text[3]);
				data.attack = StrTo_Int(text[4]);
				data.defence = StrTo_Int(text[5]);
				data.crit_damage = StrTo_Int(text[6]);
				data.crit_percent = StrTo_Int(text[7]);
				data.add_score = StrTo_Int(text[8]);
				data.damage_add = StrTo_Int(text[9]);
				data.damage_reduce = StrTo_Int(text[10]);
				data.comboid = StrTo_Int(text[11]);
				data.combo_skill = StrTo_Int(text[12]);
				data.special_skillID = StrTo_Int(text[13]);
				data.special_skillLevel = StrTo_Int(text[14]);
		        _AllProtoData.Add(data.id, data);
            }
		}

	public  Protogmattr get(int key)
    {
      	if (_AllProtoData.ContainsKey(key))
       	{
            return _AllProtoData[key];
        }
        UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
     }
	   
	public  Dictionary<int, Protogmattr> get()
    {
      	return _AllProtoData;
    }
}
