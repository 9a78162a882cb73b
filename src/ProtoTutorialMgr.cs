/*
 * Loads the tutorial step table into a dictionary keyed by id at construction. Each step stores
 * the id of its next step, an effect type with position and scale, anchor and icon settings,
 * message ids, and begin and finish id lists. Vector3 values come from StrTo_Point and
 * StrTo_PointList, and the rest come from the integer parsers.
 */
#region Using Libraries

using System;
using System.IO;
using System.Collections.Generic;


#endregion

using UnityEngine;
using LitJson;

public class ProtoTutorial
{
				
	public int id;
				
	public int nextstep;
	public int effecttype;

	public Vector3 effectpos;
	public Vector3 effectscale;
	public int anchor;

	public List<int> iconanchor;
	public List<int> icons;
	public List<Vector3> iconspos;

	public List<int> iconsdirection;
	public List<int> msgid;
	public int isagain;

	public List<int> begin;
	public List<int> finish;
}
public class ProtoTutorialMgr : ProtoType
{
    private string FileName =Config.PROTO_DATA_PATH + @"Tutorial.txt";
	private Dictionary<int, ProtoTutorial> _AllProtoData = new Dictionary<int, ProtoTutorial>();

	public ProtoTutorialMgr()
	{
        
		TextReader tr = new DataTabelReader(FileName);
        string strLine;
		while ((strLine = tr.ReadLine()) != null)
		{
		    List<string> data = StrSpliteLine(strLine);
						
			ProtoTutorial Obj = new ProtoTutorial();
				
						Obj.id = StrTo_Int(data[0]);
			Obj.nextstep = StrTo_Int(data[1]);
			Obj.effecttype = StrTo_Int(data[2]);

			// effectpos and effectscale are each read from one column as a Vector3.
			Obj.effectpos = StrTo_Point(data[3]);
			Obj.effectscale = StrTo_Point(data[4]);
			Obj.anchor = StrTo_Int(data[5]);

			Obj.iconanchor = StrTo_IntList(data[6]);
			Obj.icons = StrTo_IntList(data[7]);
			// iconspos holds one Vector3 per entry, all parsed from this single column.
			Obj.iconspos = StrTo_PointList(data[8]);

			Obj.iconsdirection = StrTo_IntList(data[9]);
			Obj.msgid = StrTo_IntList(data[10]);
			Obj.isagain = StrTo_Int(data[11]);

			Obj.begin = StrTo_IntList(data[12]);
			// Columns 0 to 13 are read, so each line needs 14 fields; a repeated id then makes
			// Dictionary.Add throw.
			Obj.finish = StrTo_IntList(data[13]);
        
            _AllProtoData.Add(Obj.id, Obj);
		}
	}
	public ProtoTutorial get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		// On a miss, this logs the table name and the id, then returns null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1)
            + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, ProtoTutorial> get()
	{
		return _AllProtoData;
	}
}
