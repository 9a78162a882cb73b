/*
 * Loads the hero team table when the manager is constructed, one Protohero_team per line, keyed by
 * team_id. Each row holds a name and an int list read from a single cell. Lookups return the row,
 * or null after the error log.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protohero_team
{
	public Protohero_team() {}
	//对应属性 编辑器 图标
	public int team_id;// 战队ID
	public string team_name;// 战队名称
	public List<int> team_list;// 战队配置
}
public class Protohero_teamMgr : ProtoType
{
	private string FileName = Config.PROTO_DATA_PATH+"hero_team.txt";
	/// <summary>
	/// Filled once by the constructor and then only read.
	/// </summary>
	private Dictionary<int, Protohero_team> _AllProtoData = new Dictionary<int, Protohero_team>();
	public Protohero_teamMgr ()
	{
		TextReader tr = new DataTabelReader(FileName);
		string line = null;
		while ((line = tr.ReadLine()) != null)
		{
			List<string> param = StrSpliteLine(line);
			Protohero_team proto = new Protohero_team();
			proto.team_id = StrTo_Int(param[0]);
			proto.team_name = StrTo_String(param[1]);
			// The whole team list comes from the one cell in column 2.
			proto.team_list = StrTo_IntList(param[2]);
			// Add throws on a repeated team_id, which stops the load.
			_AllProtoData.Add(proto.team_id, proto);
		}
	}
	public  Protohero_team get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	
	}
	public Dictionary<int, Protohero_team> get()
	{
		return _AllProtoData;
	}
}
