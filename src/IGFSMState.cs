using System;

/// <summary>
/// 状态机状态接口
/// </summary>
public interface IGFSMState<T>
{
    /// <summary>
    /// 进入状态时执行
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="args"></param>
    void Enter(T entity, params System.Object[] args);
    /// <summary>
    /// 在FixedUpdate中执行的方法.
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="args"></param>
    void FixedUpdate(T entity, params System.Object[] args);
    /// <summary>
    /// 在Update中执行的方法.
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="args"></param>
    void Update(T entity, params System.Object[] args);
    /// <summary>
    /// 在LateUpdate中执行的方法.
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="args"></param>
    void LateUpdate(T entity, params System.Object[] args);
    /// <summary>
    /// 退出某状态时执行
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="args"></param>
    void Exit(T entity, params System.Object[] args);
    /// <summary>
    /// 在释放状态节点时执行
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="args"></param>
    void Remove(T entity,params System.Object[] args);
}
