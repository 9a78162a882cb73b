// Stand-in for FXMaker's NcCurveAnimation effect script: fields only, no animation is played.
using System.Collections.Generic;
using UnityEngine;

public class NcCurveAnimation : MonoBehaviour
{
    public class NcInfoCurve
    {
        public enum APPLY_TYPE { NONE, POSITION, ROTATION, SCALE, COLOR, TEXTUREUV, MESH_COLOR }
        public bool m_bEnabled = true;
        public AnimationCurve m_AniCurve = new AnimationCurve();
        public APPLY_TYPE m_ApplyType = APPLY_TYPE.POSITION;
        public bool[] m_bApplyOption = new bool[4];
        public float m_fValueScale = 1f;
    }

    public List<NcInfoCurve> m_CurveInfoList = new List<NcInfoCurve>();
    public float m_fDurationTime;
    /// <summary>
    /// FXMaker destroys the object when the curves end; here nothing does.
    /// </summary>
    public bool m_bAutoDestruct = true;
}
