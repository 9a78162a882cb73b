/*
 * Moves the pet each frame in one of two modes set by PetController: following the main player
 * toward an offset point that turns with them, or closing on the nearest enemy. Distances, offset
 * and stop range are copied from the pet proto in init. No movement happens while the fight
 * component shows a combo effect or skill, and following also pauses while castSkillNotMove is
 * set.
 */
using UnityEngine;

public class PetCompMovement : MonoBehaviour
{

    /// <summary>
    /// The values are distinct bit flags but are only compared as single states here; Normal moves
    /// nothing.
    /// </summary>
    public enum State
    {
        Normal = 1 << 0,
        FollowPlayer = 1 << 1,
        ChaseEnemy = 1 << 2
    }

    /// <summary>
    /// 角色对象Component
    /// </summary>
    private PetController _controller;

    /// <summary>
    /// 魔灵到角色的距离 
    /// </summary>
    private float DIS_PLAYERANDPET;

    /// <summary>
    /// 魔灵相对角色的偏移
    /// </summary>
    private Vector3 offset;

    //与主角距离，距离近处不移动
    private float dis_playerNear = 2f;

    /// <summary>
    /// 与范围内的敌人的距离，距离近处停止移动
    /// </summary>
    public float chaseToEnemyDistance = 2f;

    /// <summary>
    /// 魔灵当前状态
    /// </summary>
    private State currentState = State.Normal;

    /// <summary>
    /// Latched follow flag. It turns on when the player is farther than DIS_PLAYERANDPET and off
    /// only within dis_playerNear, so between the two distances the pet keeps its previous state.
    /// With 4 and 2, the pet starts moving at 5, keeps moving at 3 and stops at 2.
    /// </summary>
    public bool bMove;

    /// <summary>
    /// Set by PetCompFight while an attack or missile runs; it blocks following but is not checked
    /// when chasing.
    /// </summary>
    public bool castSkillNotMove;

    #region 魔灵移动外部接口属性
    /// <summary>
    /// 宠物对象
    /// </summary>
    public PetController controller
    {
        set { _controller = value; }
        get { return _controller; }
    }

    /// <summary>
    /// 魔灵的状态属性
    /// </summary>
    public State CurrentState
    {
        get { return currentState; }

        // Each assignment runs exit then enter even when the value is unchanged, and PetController
        // may assign it every frame.
        set
        {
            ExitState();
            EnterState(value);
        }
    }
    #endregion

    #region 初始化函数
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 魔灵数据初始化
    /// </summary>
    /// <param name="itemId">魔灵条目</param>
    public void init(int itemId)
    {
        offset = controller.GetPetProto.pet_offset;
        DIS_PLAYERANDPET = controller.GetPetProto.pet_dis;
        dis_playerNear = controller.GetPetProto.pet_dis_stop;
        // Starts in follow mode; this needs controller and its proto assigned first.
        CurrentState = State.FollowPlayer;
        chaseToEnemyDistance = controller.GetPetProto.chaseToEnemyDistance;
    }
    #endregion


    #region 魔灵状态函数
    // Update is called once per frame
    void Update()
    {
        UpdateState();
    }

    /// <summary>
    /// 进入某个状态后要做的事情
    /// </summary>
    /// <param name="enterStae">进入的状态</param>
    private void EnterState(State enterStae)
    {
        currentState = enterStae;
    }

    /// <summary>
    /// 魔灵状态更新
    /// </summary>
    private void UpdateState()
    {
        // While the fight component has a combo effect or skill running, the pet is not moved in
        // either mode.
        if (controller.fighter.bPlayComboEffect || controller.fighter.IsSkill)
        {
            return;
        }
        switch (currentState)
        {
            case State.ChaseEnemy:
                ChaseEnemy();
                break;
            case State.FollowPlayer:
                FollowPlayer();
                break;
        }
    }

    /// <summary>
    /// 退出某个状态后要做的事情
    /// </summary>
    private void ExitState()
    {
    }
    #endregion

    #region 魔灵敌我状态函数

    /// <summary>
    /// 追踪敌人的时候魔灵的动作
    /// </summary>
    private void ChaseEnemy()
    {
        if (controller.nearNpc == null)
        {
            CurrentState = State.FollowPlayer;
            return;
        }
        // The chase waits while the current skill animation plays.
        if (controller.presenter.IsPlayThisAction(controller.fighter.GetSkillName))
        {
            return;
        }

        Move(controller.nearNpc.transform,chaseToEnemyDistance);
       
    }
       
    /// <summary>
    /// Steps toward the target when farther than distance and returns whether it moved. Each step
    /// is the whole remaining gap times frame time times chaseEnemySpeed, so it slows as the gap
    /// shrinks; a gap of 4 with speed 2 and a 0.05 s frame moves 0.4.
    /// </summary>
    public bool Move(Transform targetObj,float distance)
    {
        //判断主体与目标之间的距离
        Vector3 selfV = transform.position;
        Vector3 Enemy_v = targetObj.position;

        float fDistance = Vector3.Distance(selfV, Enemy_v);
        if (fDistance > distance)
        {
            var pos = Enemy_v - transform.position;
            transform.position += pos * Time.deltaTime * controller.GetPetProto.chaseEnemySpeed;
            // Scaling by frame time keeps the direction, which is all LookRotation uses.
            transform.rotation = Quaternion.LookRotation(pos * Time.deltaTime);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 追踪玩家时的魔灵动作
    /// </summary>
    private void FollowPlayer()
    {
        // Following is skipped while OrganManager reports a current id of 201 or 402.
        if (ioo.unitManager.mainPlayer != null && Singleton<OrganManager>.instance.curOrganId != 201
            && Singleton<OrganManager>.instance.curOrganId != 402)
        {
            //判断宠物和角色之间的距离
            Vector2 selfV = new Vector2(transform.position.x,
                transform.position.z);
            Vector2 playerV = new Vector2(ioo.unitManager.mainPlayer.transform.position.x,
                ioo.unitManager.mainPlayer.transform.position.z);
            // Distance is measured on the horizontal plane only.
            float fDistance = Vector2.Distance(selfV, playerV);

            if (fDistance > DIS_PLAYERANDPET)
            {
                bMove = true;
            }
            if (fDistance <= dis_playerNear)
            {
                bMove = false;
                transform.forward = ioo.unitManager.mainPlayer.transform.forward;
            }
            if (bMove && !castSkillNotMove)
            {
                // The target point is the proto offset rotated by the player's facing and added to
                // their position, so it keeps its place relative to the player as they turn.
                Vector3 disA = ioo.unitManager.mainPlayer.transform.rotation * offset + ioo.unitManager.mainPlayer.transform.position;
                // Each frame the pet covers the fraction deltaTime times the player's current
                // speed of the remaining gap, easing in as it nears. Vector3.Lerp clamps a
                // fraction above 1, so the pet lands on the point.
                controller.transform.position = Vector3.Lerp(
                controller.transform.position, 
                disA, 
                Time.deltaTime * ioo.unitManager.mainPlayer.mover.curPlayerSpeed);
                transform.LookAt(
                    new Vector3(
                        disA.x,
                        controller.transform.position.y,
                        disA.z));
            }
        }
    }
    #endregion

}
