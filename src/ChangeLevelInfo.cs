/*
 * Inspector-facing holder of level-select settings. It holds level counts, rotation and smoothing
 * limits, the tag and layer names that separate clickable levels, per-chapter scene references
 * with per-level node positions, and skybox materials. It has no behavior of its own.
 */
using UnityEngine;

public class ChangeLevelInfo : MonoBehaviour {
    //基本数据
    public int startIndex = 5;
    public int ordinaryLevelCount = 100;
	public int heroLevelCount = 100;
	public float levelRotPointDistance = 9;
	public float selectLevelSmooth = 6;
	public float selectLevelAddRotY = 2;
	public float selectLevelMaxLimitRotY = 30;
	public float selectLevelMinLimitRotY = 15;
    public float selectLevelAddRotX = 8;
    public float selectLevelMaxLimitRotX = 360;
    public float selectLevelMinLimitRotX = 0;
    public float nearFov = 10;
    //关卡字符串
    public string clickLevelTagName = "Finish";
    public string notClickLevelTagName = "Untagged";
    public string notClickLevelLayerName = "Terrain";
    public string chapterObjeceTag = "Chapters";
        //章节结构
	[System.Serializable]
	public class ChapterPositionInfo
	{
		public GameObject island;
		public RotateAndFloat rotObject;
        public GameObject wardObjectPoint;
        public GameObject levelRotPoint;
        public CameraPathBezierAnimator nextCameraPath;
        public CameraPathBezierAnimator lastCameraPath;
		public LevelPositionInfo[] infos;
        public bool specialLevel;
	}
	//关卡的站位
	[System.Serializable]
	public class LevelPositionInfo
	{
		public GameObject nodePosition;
		public GameObject nextLinePosition;
	}
	/// <summary>
	/// One entry per chapter; each entry lists its levels' node and line positions in infos.
	/// </summary>
	public ChapterPositionInfo[] chapterInfo;
    

    public GameObject chapterLineParentPosition;
    //天空盒的设置
    public GameObject skyBox;
    public Material[] skyBoxMatera;
    /// <summary>
    /// ordinarySkyBoxMat and heroSkyBoxMat are indexes into skyBoxMatera and default to 0 and 1.
    /// </summary>
    public int ordinarySkyBoxMat;
    public int heroSkyBoxMat = 1;
}
