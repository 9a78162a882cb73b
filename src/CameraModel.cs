using System;
using UnityEngine;

//相机参数
[Serializable]
public class CameraModel
{
    ///相机距离
    public float Distance;
    ///相机高度
    public float Height;
    ///相机水平偏移
    public float Width;
    public float forward;
    ///相机X轴角度
    public float rotationX;
    ///相机Y轴角度
    public float rotationY;
    ///相机Z轴角度
    public float rotationZ;
    ///相机移动平滑值
    public float smooth = 2f;
    ///相机改变移动速度的平滑值
    public float triggerSmooth = 1f;
    ///相机设定初始化时设定的角度
    public float fov;
    ///设定相机的指定位置
    public Vector3 setPosition;
    ///相机的add vector
    public Vector3 offset;
    ///相机初始化时的设定值
    public bool isSetCamera;
    ///相机视点是否为空
    public bool isLookAtNull;
    ///闭合相机轴
    public Vector3 close_Axis;
}
