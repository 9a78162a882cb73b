/*
 * Loads the level-selection table from a text file into memory and serves its rows by integer id.
 * The manager's constructor reads the file line by line and splits each line with helpers
 * inherited from ProtoType. It converts the fields by column position into a Protoselectlevel_Data
 * record and stores that record under its id. The two get overloads only read the dictionary that
 * the constructor filled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;


/// <summary>
/// One parsed row of the table. Each field is filled from a fixed column, so the field order here
/// mirrors the column order read in the manager's constructor, 38 columns in all.
/// </summary>
public class Protoselectlevel_Data
{
	public int id;
	public string name;
	public string bgimage;
	public string image;
	public Vector3 position;
	public List<int> chaapter_id;
	public int guid_levelType;
	public int levelType;
	public string world_template;
	public float islandrRotationSpeed;
	public string wardName;
	public string activeWardName;
	public string chapterLineParentName;
	public string levelSelectEffectName;
	public string selectLevelAudioName;
	public string levelNotActiveEffectName;
	public string levelActiveEffectName;
	public string bigLevelEffectName;
	public string bigLevelNotActiveEffectName;
	public string bigLevelActiveEffectName;
	public string levelObjectLineName;
	public string levelActiveObjectLineName;
	public string backGroundAudioName;
	public string enterChapterShowHide;
	public string chapterLockName;
	public string levelNumber;
	public Vector3 chapterLockExcursion;
	public string atlas;
	public string icon;
	public List<string> openWorldContent;
	public int allstar;
	public int needstar;
	public float maxX;
	public float maxZ;
	public float minX;
	public float minZ;
	public float speed;
	public float movespeed;
}

public class Protoselectlevel_DataMgr : ProtoType
{
	/// <summary>
	/// Built once per instance from Config.PROTO_DATA_PATH; it names the file the constructor reads
	/// and supplies the table name in get's error message.
	/// </summary>
	private string FileName = Config.PROTO_DATA_PATH + "selectlevel_Data.txt";
	/// <summary>
	/// Keyed by the id in column 0 and filled only by the constructor.
	/// </summary>
	private Dictionary<int,Protoselectlevel_Data> _AllProtoData = new Dictionary<int, Protoselectlevel_Data>(){};

	public Protoselectlevel_DataMgr()
	{
		// Rows come from DataTabelReader through the TextReader interface, and the loop ends when
		// ReadLine returns null.
		TextReader tr = new DataTabelReader(FileName);
		string line;
		while((line = tr.ReadLine()) != null)
		{
			// Columns are used by index, so a line with fewer than 38 fields throws
			// ArgumentOutOfRangeException at the first missing index and stops loading; the
			// highest index read is 37, for movespeed.
			List<string> splitedline = StrSpliteLine(line);
			Protoselectlevel_Data p = new Protoselectlevel_Data();
			p.id = StrTo_Int(splitedline[0]);
			p.name = StrTo_String(splitedline[1]);
			p.bgimage = StrTo_String(splitedline[2]);
			p.image = StrTo_String(splitedline[3]);
			// position and chapterLockExcursion (column 26) are parsed as Vector3 by StrTo_Point,
			// while chaapter_id and openWorldContent are list columns.
			p.position = StrTo_Point(splitedline[4]);
			p.chaapter_id = StrTo_IntList(splitedline[5]);
			p.guid_levelType = StrTo_Int(splitedline[6]);
			p.levelType = StrTo_Int(splitedline[7]);
			p.world_template = StrTo_String(splitedline[8]);
			p.islandrRotationSpeed = StrTo_Float(splitedline[9]);
			p.wardName = StrTo_String(splitedline[10]);
			p.activeWardName = StrTo_String(splitedline[11]);
			p.chapterLineParentName = StrTo_String(splitedline[12]);
			p.levelSelectEffectName = StrTo_String(splitedline[13]);
			p.selectLevelAudioName = StrTo_String(splitedline[14]);
			p.levelNotActiveEffectName = StrTo_String(splitedline[15]);
			p.levelActiveEffectName = StrTo_String(splitedline[16]);
			p.bigLevelEffectName = StrTo_String(splitedline[17]);
			p.bigLevelNotActiveEffectName = StrTo_String(splitedline[18]);
			p.bigLevelActiveEffectName = StrTo_String(splitedline[19]);
			p.levelObjectLineName = StrTo_String(splitedline[20]);
			p.levelActiveObjectLineName = StrTo_String(splitedline[21]);
			p.backGroundAudioName = StrTo_String(splitedline[22]);
			p.enterChapterShowHide = StrTo_String(splitedline[23]);
			p.chapterLockName = StrTo_String(splitedline[24]);
			p.levelNumber = StrTo_String(splitedline[25]);
			p.chapterLockExcursion = StrTo_Point(splitedline[26]);
			p.atlas = StrTo_String(splitedline[27]);
			p.icon = StrTo_String(splitedline[28]);
			p.openWorldContent = StrTo_StrList(splitedline[29]);
			p.allstar = StrTo_Int(splitedline[30]);
			p.needstar = StrTo_Int(splitedline[31]);
			p.maxX = StrTo_Float(splitedline[32]);
			p.maxZ = StrTo_Float(splitedline[33]);
			p.minX = StrTo_Float(splitedline[34]);
			p.minZ = StrTo_Float(splitedline[35]);
			p.speed = StrTo_Float(splitedline[36]);
			p.movespeed = StrTo_Float(splitedline[37]);
			// Dictionary.Add throws ArgumentException if two rows share an id, so ids in the file
			// must be unique.
			_AllProtoData.Add(p.id, p);
		}
	}

	/// <summary>
	/// Returns the row for key; otherwise it logs an error naming the table and the id and returns
	/// null, so callers must check for null.
	/// </summary>
	public Protoselectlevel_Data get(int key)
	{
		if(_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		
		// For a path such as "data/selectlevel_Data.txt" the logged name is "selectlevel_Data":
		// ".txt" is removed and only the text after the last '/' is kept.
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt",string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key );
		return null;
	}


	/// <summary>
	/// Returns the manager's own dictionary rather than a copy, so any change a caller makes is
	/// seen by every later lookup.
	/// </summary>
	public Dictionary<int,Protoselectlevel_Data> get()
	{
		return _AllProtoData;
	}
}
