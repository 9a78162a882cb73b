/*
 * Base behaviour for game units: it caches the unit's GameObject and Transform, gates profession
 * changes and moves the unit by a simple gravity step. Subclasses call _awake from Awake before
 * anything reads obj or trans, then init, which adds a CharacterController, then _update each
 * frame for gravity.
 */
using UnityEngine;
public partial class UnitController : MonoBehaviour
{
    protected GameObject _obj;
    protected Transform _trans;

    [HideInInspector]
    public float colliderradius = 0;//玩家碰撞半径
    public Collider collider = null;//用来获取碰撞器杆和MontorController相碰时，杆获取地面材质
    public GameObject collisionObject = null;

    private Vector3 _moveDirection = Vector3.zero;
    /// <summary>
    /// Only set from outside through setRenderState.
    /// </summary>
    private bool _IsRender = false;//是否被渲染

    // Use this for initialization
    void Start()
    {
    }
    #region 可外部访问的变量
    public CharacterController characterCtrl;
    public CollisionFlags GravityfFlags;
    /// <summary>
    /// 是否启用重力
    /// </summary>
    public bool bUseGravityf = true;
    /// <summary>
    /// 重力
    /// </summary>
    public float gravityf = 0f;
    public bool bIsGrounded = true;
    /// <summary>
    /// 受击方向
    /// </summary>
    public Vector3 bHurtForward = Vector3.zero;
    public GameObject obj
    {
        get { return _obj; }
    }
    public Transform trans
    {
        get { return _trans; }
        set { _trans = value; }
    }
    /// <summary>
    /// 是否被渲染
    /// </summary>
    public bool IsRender
    {
        get { return _IsRender; }
    }

    public int _Profession;
    /// <summary>
    /// Asked only for objects tagged Player; with several handlers, the result of the last one
    /// invoked decides.
    /// </summary>
    public static event System.Func<int, bool> OnChangeProfession;
    /// <summary>
    /// A false result from OnChangeProfession rejects the value and skips setProfessionInfo; with
    /// no handlers the value is always accepted.
    /// </summary>
    public int Profession
    {
        set
        {
            bool _result = true;
            if (OnChangeProfession != null )
            {
                if (gameObject.tag == "Player")
                {
                    _result = OnChangeProfession(value);
                }
            }
            if(_result)
            {
                _Profession = value;
                setProfessionInfo();
            }
            
        }
        get
        {
            return _Profession;
        }
    }

    #endregion

    /// <summary>
    /// 是否被渲染
    /// </summary>
    /// <param name="bIsRender"></param>
    public void setRenderState(bool bIsRender)
    {
        _IsRender = bIsRender;
    }

    /// <summary>
    /// 创建
    /// </summary>
    protected void _awake()
    {
        this._obj = gameObject;
        this._trans = gameObject.transform;
    }

    /// <summary>
    /// 创建
    /// </summary>
    public virtual void init(ulong nEntityId=0,int protoID=0)
    {
        //在这添加碰撞检测   快速创建  玩家信息模块
        characterCtrl = this._obj.AddComponent<CharacterController>();
    }

    /// <summary>
    /// 职业修改
    /// </summary>
    public virtual void setProfessionInfo()
    {
    }
    /// <summary>
    /// 销毁
    /// </summary>
    protected void _onDestroy()
    {
    }

    /// <summary>
    /// 刷新
    /// </summary>
    protected void _update()
    {
        //模拟重力
        SimulateGravity();
    }



    #region Common
    /// <summary>
    /// 模拟重力
    /// Simulate the gravity
    /// </summary>
    private void SimulateGravity()
    {
        // Does nothing unless gravity is on, a CharacterController exists and gravityf is nonzero.
        if (!bUseGravityf)
        {
            return;
        }
        if (characterCtrl == null || gravityf == 0f)
        {
            return;
        }

        _moveDirection = new Vector3(0, 0, 0);
        // On a wall the two negations cancel, so the unit moves along its own forward by gravityf
        // times deltaTime; e.g. 9.8 with a 0.02 s frame gives 0.196 units. Otherwise y falls by
        // the same amount at constant speed, with no acceleration.
        if (bOnWall) {
            _moveDirection -=  transform.rotation * -Vector3.forward * gravityf * Time.deltaTime;
        } else {
            _moveDirection.y -= gravityf * Time.deltaTime;
        }
        // Skipped while the controller is disabled, so GravityfFlags keeps the last move's
        // collision flags.
        if(characterCtrl.enabled)
            GravityfFlags =  characterCtrl.Move(_moveDirection);
        
    }

    public bool bOnWall = false;
    #endregion
}
