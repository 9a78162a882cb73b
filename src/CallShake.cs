/*
 * Starts the camera shake given by id and delay when the object starts.
 */
using UnityEngine;

///根据输入id调用相机震动效果
public class CallShake : MonoBehaviour 
{
    ///震动触发时间间隔
    public float delay;
    ///震动id
    public int id;
    void Start() 
    {
        CameraController.instance.BeginShake(id, delay);
    }
}
