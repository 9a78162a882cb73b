/*
 * Loads the instanceeffect table into a dictionary keyed by id, reading eleven fields per line:
 * two strings, seven Vector3 values converted by StrTo_Point, and one float. The manager only
 * loads and looks up. get(int) logs the table name and returns null for an unknown id, and get()
 * exposes the live dictionary.
 */
using System;
using System.Collections.Generic;
using LitJson;
using System.IO;
using UnityEngine;

//instanceeffect
#region instanceeffect
public class Protoinstanceeffect
{
	public int id;
	public string effectname;
	public string lineeffect;
	public Vector3 effectposition;
	public Vector3 effectrotation;
	public Vector3 effectscal;
	public Vector3 lineposition;
	public Vector3 linerotation;
	public Vector3 linescal;
	public Vector3 boxsize;
	public float camerapath;
}

public class ProtoinstanceeffectMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH + "instanceeffect.txt";
	private Dictionary<int, Protoinstanceeffect> _AllProtoData = new Dictionary<int, Protoinstanceeffect>();	
				

	public ProtoinstanceeffectMgr()
	{
		TextReader tr;
		tr = new DataTabelReader(FileName);
		string tempStr = null;
		while ((tempStr = tr.ReadLine()) != null)
		{
			// Each line must split into at least 11 fields (indices 0-10). A shorter line throws
			// ArgumentOutOfRangeException, and a repeated id throws from Add below; either one
			// ends construction.
			List<string> data = StrSpliteLine(tempStr);
			Protoinstanceeffect temp = new Protoinstanceeffect();
			temp.id = StrTo_Int(data[0]);
            temp.effectname = StrTo_String(data[1]);
            temp.lineeffect = StrTo_String(data[2]);
            temp.effectposition = StrTo_Point(data[3]);
            temp.effectrotation = StrTo_Point(data[4]);
            temp.effectscal = StrTo_Point(data[5]);
            temp.lineposition = StrTo_Point(data[6]);
            temp.linerotation = StrTo_Point(data[7]);
            temp.linescal = StrTo_Point(data[8]);
            temp.boxsize = StrTo_Point(data[9]);
            temp.camerapath = StrTo_Float(data[10]);

			_AllProtoData.Add(temp.id, temp);                        				
		}
	}


    public Protoinstanceeffect get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
        else
        {
			UnityEngine.Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/')+1) + " ==> Error ID : " + key);
        }
		return null;
    }
    public Dictionary<int, Protoinstanceeffect> get()
    {
		return _AllProtoData;
    }
}
#endregion
