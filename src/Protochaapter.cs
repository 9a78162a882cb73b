/*
 * Loads the chaapter table into an id-keyed dictionary when constructed. Every row needs 31
 * columns, read by fixed position into strings, integers, floats and Vector3 values, with each
 * vector parsed from a single cell by StrTo_Point. Several camera settings come in pairs: a plain
 * field and a 43-suffixed field read from the next column, so the table holds both variants side
 * by side. get(key) and get() read the filled dictionary.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protochaapter {
	public int id;
	public string chapter;
	public string name;
	public string scencename;
	public int lightmap;
	public int allstar;
	/// <summary>
	/// boxposition, boxrotation and boxscal come from columns 6 to 8, each a Vector3 from one cell.
	/// </summary>
	public Vector3 boxposition;
	public Vector3 boxrotation;
	public Vector3 boxscal;
	public string prefabname;
	public int isOutLine;
	/// <summary>
	/// rotation and position come from columns 11 and 12 and are separate from the box values
	/// above.
	/// </summary>
	public Vector3 rotation;
	public Vector3 position;
	public Vector3 moveposition;
	public float stopposition;
	public string prompt;
	/// <summary>
	/// In the camera pairs, camerapos and camerapos43 are columns 16 and 17, and crotation and
	/// crotation43 are columns 18 and 19.
	/// </summary>
	public Vector3 camerapos;
	public Vector3 camerapos43;
	public Vector3 crotation;
	public Vector3 crotation43;
	/// <summary>
	/// The limits follow the same pairing: maxlimit 20, maxlimit43 21, minlimit 22 and minlimit43
	/// 23, all floats.
	/// </summary>
	public float maxlimit;
	public float maxlimit43;
	public float minlimit;
	public float minlimit43;
	public float movespeed;
	public float speed;
	public float s;
	public float distance;
	public Vector3 initposition;
	public float pitchonspeed;
	public string pitchoneffect;
}

public class ProtochaapterMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "chaapter.txt";
    private Dictionary<int, Protochaapter> _AllProtoData = new Dictionary<int, Protochaapter>();
    public ProtochaapterMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protochaapter newInfo = new Protochaapter();
           // The column indices here must stay in step with the table, because inserting a column
           // shifts every later index.
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           newInfo.chapter = StrTo_String(strArrayDataLine[1]);
           newInfo.name = StrTo_String(strArrayDataLine[2]);
           newInfo.scencename = StrTo_String(strArrayDataLine[3]);
           newInfo.lightmap = StrTo_Int(strArrayDataLine[4]);
           newInfo.allstar = StrTo_Int(strArrayDataLine[5]);
           newInfo.boxposition = StrTo_Point(strArrayDataLine[6]);
           newInfo.boxrotation = StrTo_Point(strArrayDataLine[7]);
           newInfo.boxscal = StrTo_Point(strArrayDataLine[8]);
           newInfo.prefabname = StrTo_String(strArrayDataLine[9]);
           newInfo.isOutLine = StrTo_Int(strArrayDataLine[10]);
           newInfo.rotation = StrTo_Point(strArrayDataLine[11]);
           newInfo.position = StrTo_Point(strArrayDataLine[12]);
           newInfo.moveposition = StrTo_Point(strArrayDataLine[13]);
           newInfo.stopposition = StrTo_Float(strArrayDataLine[14]);
           newInfo.prompt = StrTo_String(strArrayDataLine[15]);
           newInfo.camerapos = StrTo_Point(strArrayDataLine[16]);
           newInfo.camerapos43 = StrTo_Point(strArrayDataLine[17]);
           newInfo.crotation = StrTo_Point(strArrayDataLine[18]);
           newInfo.crotation43 = StrTo_Point(strArrayDataLine[19]);
           newInfo.maxlimit = StrTo_Float(strArrayDataLine[20]);
           newInfo.maxlimit43 = StrTo_Float(strArrayDataLine[21]);
           newInfo.minlimit = StrTo_Float(strArrayDataLine[22]);
           newInfo.minlimit43 = StrTo_Float(strArrayDataLine[23]);
           newInfo.movespeed = StrTo_Float(strArrayDataLine[24]);
           newInfo.speed = StrTo_Float(strArrayDataLine[25]);
           newInfo.s = StrTo_Float(strArrayDataLine[26]);
           newInfo.distance = StrTo_Float(strArrayDataLine[27]);
           newInfo.initposition = StrTo_Point(strArrayDataLine[28]);
           newInfo.pitchonspeed = StrTo_Float(strArrayDataLine[29]);
           // Column 30 is the last one read, so a row with fewer than 31 cells makes the list
           // indexer throw.
           newInfo.pitchoneffect = StrTo_String(strArrayDataLine[30]);
           // Add throws if two rows share an id.
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    public Protochaapter get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		// Logs chaapter and the missing id, then returns null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
    }
    public Dictionary<int, Protochaapter> get() {return _AllProtoData;}
}
/*

地图
名称
场景名
 lightmap 光源id
平均星级
盒子位置
盒子旋转
盒子大小
pref名称
描边
 旋转
 pref 位置
摄像机移动关卡位置
移动摄像机方向的关卡位置
提示  
相机位置
相机位置 4：3屏
相机角度
相机角度 4：3屏
最大限制角度
最大限制角度 4：3屏
最小限制角度
最小限制角度 4：3屏
移动速度
速度
速度
距离
初始位置
上下移动速度
*/
