/*
 * Base MonoBehaviour for level mechanisms. It forwards Unity's Awake, OnEnable, OnDisable, Start
 * and Update to virtual methods with a leading underscore, and _Start calls Initial, which sets
 * _isInitial until Restore clears it. It also supplies shared helpers: spawning effects from the
 * effect manager at a transform, moving a transform to a point over a set time in a coroutine,
 * rotating by a fixed angle over time, sizing a BoxCollider to the renderers under an object,
 * loading the organ data row, clearing tracked effects and damaging the main player. All move
 * state lives in one set of fields, so one move runs at a time per component.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MyOrgan : MonoBehaviour
{
    /// <summary>
    /// Subclasses shown here set it to themselves in _Awake.
    /// </summary>
    [HideInInspector]
    public MyOrgan currObj;
    [HideInInspector]
    public bool _isInitial = false;

    /// <summary>
    /// 场景是否在运行
    /// </summary>
    public bool IsRun=true;

    /// <summary>
    /// 运动对象列表
    /// </summary>
    protected List<Transform> moveObj = new List<Transform>();
    /// <summary>
    /// base_moveTime keeps the requested duration; _base_moveTime is the countdown BaseMove
    /// decrements.
    /// </summary>
    protected float base_moveTime;
    protected float _base_moveTime;
    protected Vector3 movePoint;
    protected Vector3 initialPoint;
    /// <summary>
    /// Invoked when a move ends through BaseMove or when StopMove runs.
    /// </summary>
    protected Action moveCallBack;
    /// <summary>
    /// World-space velocity in units per second, set by the Move methods.
    /// </summary>
    protected Vector3 moveDir;
    /// <summary>
    /// Filled by InitializeDataTable; stays null until that has been called.
    /// </summary>
    protected ProtoOrgan_Info dataTable;
    //旋转用参数
    protected Vector3 initialAngle;
    protected Transform rotTarget;
    private Coroutine rotRoutine;
    private Coroutine moveRoutine;
    /// <summary>
    /// 特效物体列表
    /// </summary>
    protected List<GameObject> m_Effects = new List<GameObject>();
    protected List<GameObject> m_permanentEffects = new List<GameObject>();
 
    protected string parentEffectBundleName = String.Empty;

    public virtual void _Awake()
    {

    }
    public virtual void _OnEnable()
    {

    }
    protected virtual void _OnDisable()
    {

    }
    /// <summary>
    /// Subclasses that override _Start without calling base never get Initial from here.
    /// </summary>
    public virtual void _Start()
    {
        Initial();
    }
    public virtual void _Update()
    {

    }
    /// <summary>
    /// Unity calls these message methods; each only forwards to its virtual counterpart.
    /// </summary>
    void Awake()
    {
        _Awake();
    }
    void OnEnable()
    {
        _OnEnable();
    }
    void OnDisable()
    {
        _OnDisable();
    }
    void Start()
    {
        _Start();
    }
    void Update()
    {
        _Update();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void Initial()
    {
        _isInitial = true;
    }
    /// <summary>
    /// 生效
    /// </summary>
    public virtual void Restore()
    {
        _isInitial = false;
    }

    #region InsEffect
    /// <summary>
    /// 在此物体下生成一个特效
    /// </summary>
    /// <param name="effname">特效名称</param>
    /// <param name="setPosition">设置特效父对象在此物体变换上</param>
    /// <param name="setChildrn">设置特效父对象和子物体</param>
    /// <returns>返回在此物体下生成的特效</returns>
    protected GameObject InsEffet(string effname, bool setPosition,bool setChildrn)
    {
        // Uses this object's transform as the spawn point and, if setChildrn, as the parent.
        return InsEffetToTarget(transform, effname, setPosition, setChildrn);
    }
    /// <summary>
    /// 在此物体下生成一个特效
    /// </summary>
    /// <param name="effname">特效名称</param>
    /// <returns>返回在此物体下生成的特效</returns>
    protected GameObject InsEffet(string effname)
    {
        return InsEffet(effname, true, true);
    }

    protected GameObject InsEffetToTarget(Transform target, string effname)
    {
        return InsEffetToTarget(target, effname, true, true);
    }
    protected GameObject InsEffetToTarget(Transform target, string effname, bool setPosition, bool setChildrn)
    {
        GameObject obj = null;
        // The manager can return null, in which case null is returned and nothing is placed.
        obj = ioo.efectManager.GetInstance(effname);
        // With setPosition false, the instance keeps whatever pose the manager gave it and is
        // never parented.
        if (obj != null&&setPosition)
        {
            //防止落点偏移
            obj.transform.position = Vector3.zero;
            obj.transform.rotation = Quaternion.identity;
            obj.transform.localScale=Vector3.one;
            //设置落点
            obj.transform.position = target.position;
            obj.transform.rotation = target.rotation;
            if (setChildrn)
            {
                // Setting parent keeps the world pose just applied; the effect then follows
                // target.
                obj.transform.parent = target;
            }
        }
        return obj;
    }
    #endregion

    #region BaseMove,MoveTo,MoveTargetTo,MoveTowards
    /// <summary>
    /// All movement state lives in shared fields. A second move started while one runs stops the
    /// running one and drops its transforms, so only the newest move goes on.
    /// </summary>
    IEnumerator BaseMove()
    {
        // The yield comes first, so the first step happens on the frame after the move starts.
        while (_base_moveTime > 0)
        {
            yield return 0;
            // Every listed transform takes the same world step. Example: (0,0,0) to (0,0,10) over
            // 2 s gives moveDir (0,0,5), about 0.083 units per frame at 60 fps.
            for (int i = 0; i < moveObj.Count; i++)
            {
                // moveDir is in world axes, so the step is applied in world space.
                moveObj[i].Translate(moveDir * Time.deltaTime, Space.World);
            }
            // The last frame's deltaTime can overrun the countdown, so the distance covered can
            // differ slightly from the target distance.
            _base_moveTime -= Time.deltaTime;
        }
        // The snap to movePoint happens only when a callback is set.
        // Otherwise the listed transforms are only cleared from moveObj.
        if (moveCallBack != null)
        {
            for (int i = 0; i < moveObj.Count; i++)
            {
                // All moved transforms are put on movePoint before the callback runs, so the
                // callback sees the final position.
                moveObj[i].position = movePoint;
            }
            moveCallBack();
            moveObj = new List<Transform>();
            moveCallBack = null;
        }
        else
        {
            moveObj = new List<Transform>();
        }
    }
    /// <summary>
    /// 此物体相对于本身坐标的移动
    /// </summary>
    /// <param name="point">点相对本身距离</param>
    /// <param name="time">时间</param>
    protected void MoveToRelativeToSelf(Vector3 point, float time)
    {
        // The offset is added in world axes, not in this object's local axes.
        MoveTo(point + transform.position, time);
    }
    /// <summary>
    /// 此物体移动
    /// </summary>
    /// <param name="point">到达点</param>
    /// <param name="time">时间</param>
    protected void MoveTo(Vector3 point, float time)
    {
        base_moveTime = time;
        _base_moveTime = base_moveTime;
        // A running move is stopped and its transforms dropped before the new one is listed.
        if (moveRoutine != null) { StopCoroutine(moveRoutine); moveObj.Clear(); }
        moveObj.Add(transform);
        movePoint = point;
        initialPoint = transform.position;
        // Unit direction times distance over time: a distance of 6 over 3 s gives a speed of 2
        // units per second along the line.
        moveDir = Vector3.Normalize(movePoint - initialPoint) * (Vector3.Distance(initialPoint, movePoint) / base_moveTime);
        moveRoutine = StartCoroutine(BaseMove());
    }
    /// <summary>
    /// 此物体移动
    /// </summary>
    /// <param name="point">到达点</param>
    /// <param name="time">时间</param>
    /// <param name="moveCallBack">回调</param>
    protected void MoveTo(Vector3 point, float time, Action moveCallBack)
    {
        base_moveTime = time;
        _base_moveTime = base_moveTime;
        if (moveRoutine != null) { StopCoroutine(moveRoutine); moveObj.Clear(); }
        moveObj.Add(transform);
        movePoint = point;
        initialPoint = transform.position;
        moveDir = Vector3.Normalize(movePoint - initialPoint) * (Vector3.Distance(initialPoint, movePoint) / base_moveTime);
        // The overloads without a callback leave moveCallBack as it was.
        this.moveCallBack = moveCallBack;
        moveRoutine = StartCoroutine(BaseMove());
    }
    /// <summary>
    /// 目标物体移动
    /// </summary>
    /// <param name="target">目标</param>
    /// <param name="point">到达点</param>
    /// <param name="time">时间</param>
    protected void MoveTargetTo(Transform target, Vector3 point, float time)
    {
        base_moveTime = time;
        _base_moveTime = base_moveTime;
        if (moveRoutine != null) { StopCoroutine(moveRoutine); moveObj.Clear(); }
        moveObj.Add(target);
        movePoint = point;
        // The start point comes from target, not from this object.
        initialPoint = target.position;
        moveDir = Vector3.Normalize(movePoint - initialPoint) * (Vector3.Distance(initialPoint, movePoint) / base_moveTime);
        moveRoutine = StartCoroutine(BaseMove());
    }
    /// <summary>
    /// 目标物体移动
    /// </summary>
    /// <param name="target">目标</param>
    /// <param name="point">到达点</param>
    /// <param name="time">时间</param>
    /// <param name="moveCallBack">回调</param>
    protected void MoveTargetTo(Transform target, Vector3 point, float time, Action moveCallBack)
    {
        base_moveTime = time;
        _base_moveTime = base_moveTime;
        if (moveRoutine != null) { StopCoroutine(moveRoutine); moveObj.Clear(); }
        moveObj.Add(target);
        movePoint = point;
        initialPoint = target.position;
        moveDir = Vector3.Normalize(movePoint - initialPoint) * (Vector3.Distance(initialPoint, movePoint) / base_moveTime);
        this.moveCallBack = moveCallBack;
        moveRoutine = StartCoroutine(BaseMove());
    }
    /// <summary>
    /// 暂停运动
    /// </summary>
    protected void StopMove()
    {
        //如果没有移动对象说明不是伤害盒自带的移动
        if (moveObj.Count == 0)
        {
            // With nothing listed, this object is put back at initialPoint.
            transform.position = initialPoint;
        }
        else
        {
            moveObj = new List<Transform>();
        }
        // Zeroing the countdown makes a running BaseMove leave its loop at its next check.
        base_moveTime = 0f;
        _base_moveTime = 0f;
        movePoint = Vector3.zero;
        initialPoint = Vector3.zero;
        moveDir = Vector3.zero;

        // The callback runs at once, here inside StopMove.
        if (this.moveCallBack != null)
        {
            this.moveCallBack(); 
        }
    }
    #endregion
    #region FixedRotation,FixedRotationAngle
    /// <summary>
    /// 物体固定角度旋转
    /// </summary>
    /// <param name="angle">角度</param>
    /// <param name="time">旋转时间</param>
    protected void FixedRotationAngle(Vector3 angle, float time)
    {
        // Null target means this object rotates; the overloads taking a target list time before
        // angle.
        rotRoutine = StartCoroutine(BeginRotate(null, angle, time, null));
    }
    /// <summary>
    /// 物体固定角度旋转
    /// </summary>
    /// <param name="angle">角度</param>
    /// <param name="time">旋转时间</param>
    protected void FixedRotationAngle(Vector3 angle, float time, Action callBack)
    {
        rotRoutine = StartCoroutine(BeginRotate(null, angle, time, callBack));
    }
    /// <summary>
    /// 目标物体固定角度旋转
    /// </summary>
    /// <param name="target">物体</param>
    /// <param name="time">旋转时间</param>
    /// <param name="angle">角度</param>
    protected void FixedRotationAngle(Transform target, float time, Vector3 angle)
    {
        rotRoutine = StartCoroutine(BeginRotate(target, angle, time, null));
    }
    /// <summary>
    /// 目标物体固定角度旋转
    /// </summary>
    /// <param name="target">物体</param>
    /// <param name="time">旋转时间</param>
    protected void FixedRotationAngle(Transform target, float time, Vector3 angle, Action callBack)
    {
        rotRoutine = StartCoroutine(BeginRotate(target, angle, time, callBack));
    }

    IEnumerator BeginRotate(Transform target, Vector3 angle, float time, Action callBack)
    {
        // initialAngle is read from the transform that is rotated.
		rotTarget = target == null ? transform : target;
        // Kept for the final correction and for StopRotation.
        initialAngle = rotTarget.eulerAngles;
        float rotTime = time;

        while (rotTime > 0)
        {
            float x = angle.x;
            float y = angle.y;
            float z = angle.z;
			
			// separate to frame
            x /= time;
            y /= time;
            z /= time;

            Vector3 unitRot = new Vector3(x, y, z);
            // Rotate with only a Vector3 turns in the transform's local space.
            rotTarget.Rotate(unitRot * Time.deltaTime);
            rotTime -= Time.deltaTime;
            yield return 0;
        }
        //修正误差
        rotTarget.eulerAngles = initialAngle + angle;
        if (callBack != null)
        {
            callBack();
        }
    }
    protected void StopRotation()
    {
        if (rotRoutine != null)
        {
            StopCoroutine(rotRoutine);
        }
        // rotTarget is set only inside BeginRotate, so this needs a rotation to have started
        // first.
        rotTarget.rotation = Quaternion.Euler(initialAngle);
    }
    #endregion
    #region AddBoxCollider

    /// <summary>
    /// 添加跟随渲染组件包围盒大小的碰撞盒
    /// </summary>
    /// <returns>碰撞盒</returns>
    protected BoxCollider AddBoxColliderAsChildrenBounds()
    {
        //保存位置
        Vector3 pos = transform.position;
        // The pose is saved and reset so renderer bounds, which are world-space, come out in this
        // object's local frame.
        Quaternion rot = transform.rotation;
        Vector3 sc = transform.localScale;
        //设置碰撞盒未正常位置
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;
        transform.localScale = Vector3.one;
        //遍历自己所有有渲染组件的子对象的中心点位置的平均位置
        Vector3 center = Vector3.zero;
        Renderer[] renderes = gameObject.GetComponentsInChildren<Renderer>();
        // With no renderers the pose is restored, no collider is added and null is returned.
        if (renderes.Length == 0)
        {
            transform.position = pos;
            transform.rotation = rot;
            transform.localScale = sc;
            return null;
        }
        foreach (var i in renderes)
        {
            center += i.bounds.center;
        }
        // The average renderer center seeds the box; Encapsulate then grows it to cover every
        // renderer's bounds.
        center /= renderes.Length;
        //遍历子对象，以平均位置为中心，获取最大包围空间
        Bounds bounds = new Bounds(center, Vector3.zero);
        for (int i = 0; i < renderes.Length; i++)
        {
            bounds.Encapsulate(renderes[i].bounds);
        }
        //设置碰撞盒大小并到原位置
        BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
        // transform.position is zero at this point, so the center equals the bounds center.
        boxCollider.center = bounds.center - transform.position;
        boxCollider.size = bounds.size;
        // The saved pose goes back only after the collider is added, so the collider keeps the
        // measured local values.
        transform.position = pos;
        transform.rotation = rot;
        transform.localScale = sc;
        return boxCollider;
    }

    /// <summary>
    /// 给指定物体添加跟随其渲染组件包围盒大小的碰撞盒
    /// </summary>
    /// <param name="obj">目标物体</param>
    /// <returns>碰撞盒</returns>
    protected BoxCollider AddBoxColliderAsChildrenBounds(GameObject obj)
    {
        //保存位置
        Vector3 pos = transform.position;
        // This object's transform is reset here; obj is also set to a neutral world pose below
        // while it is measured.
        Quaternion rot = transform.rotation;
        Vector3 sc = transform.localScale;
        //设置碰撞盒未正常位置
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;
        transform.localScale = Vector3.one;
        //遍历目标所有有渲染组件的子对象的中心点位置的平均位置
        Vector3 center = Vector3.zero;
        Renderer[] renderes = obj.GetComponentsInChildren<Renderer>();
        if (renderes.Length == 0)
        {
            transform.position = pos;
            transform.rotation = rot;
            transform.localScale = sc;
            return null;
        }
        // obj is detached and set to a neutral world pose so its renderers are measured in its own
        // frame; parent and local pose are put back afterwards.
        Transform objParent = obj.transform.parent;
        Vector3 objPos = obj.transform.localPosition;
        Quaternion objRot = obj.transform.localRotation;
        Vector3 objSc = obj.transform.localScale;
        obj.transform.parent = null;
        obj.transform.position = Vector3.zero;
        obj.transform.rotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;
        for (int i = 0; i < renderes.Length; i++)
        {
            center += renderes[i].bounds.center;
        }
        center /= renderes.Length;
        //遍历子对象，以平均位置为中心，获取最大包围空间
        Bounds bounds = new Bounds(center, Vector3.zero);
        for (int i = 0; i < renderes.Length; i++)
        {
            bounds.Encapsulate(renderes[i].bounds);
        }
        //设置碰撞盒大小并到原位置
        BoxCollider boxCollider = obj.AddComponent<BoxCollider>();
        boxCollider.center = bounds.center - transform.position;
        boxCollider.size = bounds.size;
        obj.transform.parent = objParent;
        obj.transform.localPosition = objPos;
        obj.transform.localRotation = objRot;
        obj.transform.localScale = objSc;
        transform.position = pos;
        transform.rotation = rot;
        transform.localScale = sc;
        return boxCollider;
    }

    #endregion
    #region PlayerAnimation
    /// <summary>
    /// 释放特效
    /// </summary>
    protected void ClearEffect()
    {
        // Every tracked effect still alive is destroyed, then the list is replaced with an empty
        // one.
        foreach (var i in m_Effects)
        {
            if (i != null)
            {
                GameObject.Destroy(i);
            }
        }
        m_Effects = new List<GameObject>();
    }
    #endregion
    protected ProtoOrgan_Info InitializeDataTable(int organID)
    {
        // On a missing manager or table, null is returned and dataTable keeps its old value.
        if (ioo.protoManager == null || ioo.protoManager.ProtoOrgan_InfoMgrTable == null)
        {
            NGUIDebug.Log("<b>Error : ioo.protoManager is Null Or  ioo.protoManager.ProtoOrgan_InfoMgrTable is null</b>");
            return null;
        }
        dataTable = ioo.protoManager.ProtoOrgan_InfoMgrTable.get(organID);
        return dataTable;
    }

    protected void ClearEffect(string[] exceptName)
    {
        foreach (var i in m_Effects)
        {
            var isFind = false;
            if (i != null)
            {
                // Effects whose name is in exceptName are kept.
                isFind = Array.IndexOf(exceptName, i.name) >= 0;
                if (!isFind)
                {
                    GameObject.Destroy(i);
                }
            }
        }
        // Example: exceptName {"a"} with list [a, b, null] destroys b and leaves [a].
        m_Effects.RemoveAll(x => x == null || Array.IndexOf(exceptName, x.name) < 0);
    }

    protected void ClearEffect(string clearEffName)
    {
        // Matching is by GameObject name, which must equal clearEffName exactly.
        GameObject clearObj =null;
        foreach (var i in m_Effects)
        {
            if (i != null&&i.name==clearEffName)
            {
                clearObj = i;
                GameObject.Destroy(i);                
            }
        }
        m_Effects.RemoveAll(x => x == clearObj);
    }
    protected void AttackPlayer(int num, int effectID,int organID)
    {
        // No damage while the main player's state is 22 or when there is no main player.
        if (ioo.unitManager.mainPlayer != null && ioo.unitManager.mainPlayer.state != 22)
        {
            // Only ids 300 and 301 get their own arguments: 300 passes 1 and 300, 301 passes 0 and
            // 301, any other id passes 0 and 0.
            switch (organID)
            {
                //下落
                case 300:
                    ioo.unitManager.mainPlayer.lostPlayerHp(num, effectID, 1, 300);
                    break;
                //尖刺攻击
                case 301:
                    ioo.unitManager.mainPlayer.lostPlayerHp(num, effectID, 0, 301);
                    break;
                default:
                    ioo.unitManager.mainPlayer.lostPlayerHp(num, effectID, 0,0);
                    break;
            }    
        }
    }
    protected void AttackPlayer(int num, int effectID = 0)
    {
        Debug.Log(num);
        if (ioo.unitManager.mainPlayer != null&&ioo.unitManager.mainPlayer.state!=22)
        {
            // Both branches pass num and the effect id, followed by two zeros.
            if (effectID == 0)
            {
                
                ioo.unitManager.mainPlayer.lostPlayerHp(num,0,0,0);
            }
            else
            {
                ioo.unitManager.mainPlayer.lostPlayerHp(num, effectID,0,0);
            }
        }
    }
    void OnDestroy()
    {
    }
}
