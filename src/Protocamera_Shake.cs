/*
 * Loads camera shake presets into an id-keyed dictionary at construction. Two cells are converted
 * to Vector3 with StrTo_Point and four to floats, and get(key) and get() read the result.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Protocamera_Shake {
	public int id;
	public int shakeNumber;
	/// <summary>
	/// Both offsets are Vector3 values, each parsed from a single cell by StrTo_Point.
	/// </summary>
	public Vector3 positionOffset;
	public Vector3 rotationOffset;
	public float distance;
	public float speed;
	public float decay;
	public float time;
}

public class Protocamera_ShakeMgr : ProtoType {

    private string FileName = Config.PROTO_DATA_PATH + "camera_Shake.txt";
    private Dictionary<int, Protocamera_Shake> _AllProtoData = new Dictionary<int, Protocamera_Shake>();
    public Protocamera_ShakeMgr() {
        TextReader tr = new DataTabelReader(FileName);
        string _tabDataLine = null;
        while ((_tabDataLine = tr.ReadLine()) != null) {
           List<string> strArrayDataLine = StrSpliteLine(_tabDataLine);
           Protocamera_Shake newInfo = new Protocamera_Shake();
           newInfo.id = StrTo_Int(strArrayDataLine[0]);
           newInfo.shakeNumber = StrTo_Int(strArrayDataLine[1]);
           newInfo.positionOffset = StrTo_Point(strArrayDataLine[2]);
           newInfo.rotationOffset = StrTo_Point(strArrayDataLine[3]);
           // Columns 4 to 7 go to distance, speed, decay and time as floats.
           newInfo.distance = StrTo_Float(strArrayDataLine[4]);
           newInfo.speed = StrTo_Float(strArrayDataLine[5]);
           newInfo.decay = StrTo_Float(strArrayDataLine[6]);
           newInfo.time = StrTo_Float(strArrayDataLine[7]);
           // Add throws on a repeated id.
           _AllProtoData.Add(newInfo.id, newInfo);}
    }
    public Protocamera_Shake get(int key){
        if (_AllProtoData.ContainsKey(key))
			return _AllProtoData[key];
		// The logged table name here is camera_Shake, followed by the missing id.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
    }
    public Dictionary<int, Protocamera_Shake> get() {return _AllProtoData;}
}
/*
抖动id
抖动次数
位置偏移（X,Y,Z)
旋转偏移(X,Y,Z)
抖动振幅
抖动频率
抖动衰减速度
抖动时间
*/
