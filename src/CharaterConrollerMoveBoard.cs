using UnityEngine;

/// <summary>
/// Terrace move board.地台。
/// </summary>
public class CharaterConrollerMoveBoard : MyOrgan, IOrgan
{

    /// <summary>
    /// 添加控制器使用中心
    /// </summary>
    public Vector3 m_CharaterCenter;

    /// <summary>
    /// 控制器半断
    /// </summary>
    public float m_CharaterRadius = 0.5f;

    /// <summary>
    /// 控制器高度
    /// </summary>
    public float m_CharaterHeight = 1f;

    /// <summary>
    /// 当前触发范围的中心
    /// </summary>
    public Vector3 colliderCenter;

    /// <summary>
    /// 当前触发范围大小
    /// </summary>
    public Vector3 colliderSize;

    /// <summary>
    /// 下一个触发的地台的位置点
    /// </summary>
    public Transform point;

    /// <summary>
    /// 地台移动速度
    /// </summary>
    [Range(0, 1)]
    public float speend;//地台移动速度

    /// <summary>
    /// 角色控制器组件猫起来
    /// </summary>
    CharacterController m_Controller;

    private bool IsPlayerEnter;//主角是否已触发本地台
    private bool qiehuan=true;
    private Vector3 initiPos;

    private Vector3 moveVec;

    /// <summary>
    /// 本组件触发范围
    /// </summary>
    BoxCollider tri;

    public override void _Awake()
    {
        currObj = this;
        // The start position is captured before any move, so Restore can return the board there.
        initiPos = transform.position;
    }
    public override void Restore()
    {
        if (!_isInitial)
            return;
        // Only an initialized board is restored. The CharacterController is destroyed even if it
        // was already on the parent before Initial.
        base.Restore();
        enabled = false;
        IsPlayerEnter = false;
        transform.position = initiPos;
        Destroy(m_Controller);
        Destroy(tri);
    }
    public override void Initial()
    {
        if (_isInitial)
            return;
        base.Initial();
        enabled = true;
        // A parent transform is required. The controller is placed on the parent, so moving it
        // carries this board along.
        if ((m_Controller = transform.parent.gameObject.GetComponent<CharacterController>()) == null)
        {
            m_Controller = transform.parent.gameObject.AddComponent<CharacterController>();            
        }
        m_Controller.center = m_CharaterCenter;
        m_Controller.radius = m_CharaterRadius;
        m_Controller.height = m_CharaterHeight;
        // With detectCollisions off, other controllers and rigidbodies do not collide with this
        // controller.
        m_Controller.detectCollisions = false;
        // A new trigger is added on each Initial. Restore destroys it so re-initializing does not
        // stack triggers.
        tri = gameObject.AddComponent<BoxCollider>();
        tri.center = colliderCenter;
        tri.size = colliderSize;
        tri.isTrigger = true;
    }

    public override void _Update()
    {
        TerraceMove();
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
            IsPlayerEnter = true;
    }

    private void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "Player")
            IsPlayerEnter = false;
    }

    private void TerraceMove()
    {
        // The board moves only while the player stands in the trigger and is at least 0.1 from
        // point.
        if (IsPlayerEnter && Vector3.Distance(transform.position, point.position) >= 0.1f)
        {
            // The step is per frame and not scaled by deltaTime. A speend of 0.5 moves up to 0.5 units
            // every frame, and the last step stops at point.
            Vector3 moveVec = Vector3.ClampMagnitude(point.position - transform.position, speend);
            m_Controller.Move(moveVec);
            // The player is moved by the same vector so it rides with the board.
            Singleton<UnitManager>.instance.mainPlayer.characterCtrl.Move(moveVec);
        }
    }

    public int m_ID { get; set; }
}
