/*
 * Tells whether an object was drawn since the last frame. OnWillRenderObject stamps Time.time each
 * time a camera is about to render it, and Update compares that stamp with the previous one.
 */
using UnityEngine;

public class WillRenderGameObject : MonoBehaviour
{
    private UnitController  _controller;
    private bool _bIsRender = false;//是否渲染   
    private float _curTime = 0f;//当前时间
    private float _lostTime = 0f;//保存上一次时间

    public UnitController controller { get { return _controller; } set { _controller = value; } }
    public bool IsRender{get{return _bIsRender;}}

    void OnWillRenderObject()
    {
        _curTime = Time.time;//刷新当前时间
    }

    ///<!-- 更新渲染状态 -->
    private void _UpdataRenderTime()
    {
        // If no render callback came since the last Update, the stamps match and the result is
        // false.
        _bIsRender = (_curTime != _lostTime) ? true : false;//判断是否被渲染
        _lostTime = _curTime;//更换上一次时间
    }


    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        _UpdataRenderTime();//更新渲染状态
    }
}
