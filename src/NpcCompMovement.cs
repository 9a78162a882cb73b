/*
 * Drives an NPC's movement each frame from its AI move type: patrolling path nodes, chasing or
 * closing in to attack a target, wandering with directional run animations, or walking a scripted
 * point list after spawning. init must run after controller is assigned, since it copies walk
 * thresholds, chase-stop timings and the birth point from controller.npcInfo. Update calls SetAi,
 * which dispatches on Ai_Type, and most modes go through Move, which turns the NPC toward a point
 * and advances its CharacterController until it is within an offset. Collision callbacks mark the
 * NPC as landed and set or clear the isStop flag that Move checks.
 */
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;

/// <summary>
/// Npc移动的组件
/// </summary>
public class NpcCompMovement : MonoBehaviour
{
    /// <summary>
    /// 随机移动类型
    /// </summary>
    public enum MoveRandom
    {
        moveleft,
        moveright,
        moveforward,
        moveback,
    }
    /// <summary>
    /// Wander的状态
    /// </summary>
    public enum State
    {
        walk = 1,
        stop = 0,

        none = -1,
    }
    /// <summary>
    /// Wander substate. WanderWalk switches it to stop when a segment finishes, and WanderStop or
    /// ClearWanderMove switch it back to walk.
    /// </summary>
    private State _WanderState = State.walk;
    public bool stopMove;
    private Vector3 _BirthPoint;
    /// <summary>
    /// In wander mode, zero means no segment is active. WanderWalk sets a non-zero marker and
    /// StopWanderAnimator resets it to zero.
    /// </summary>
    private Vector3 _currMovePoint;
    /// <summary>
    /// Read as cumulative thresholds: WanderWalk picks the first one that a single Random.value
    /// does not exceed.
    /// </summary>
    private float Randomleft;
    private float Randomright;
    private float Randomforward;
    private float Randomback;
    /// <summary>
    /// Bounds for the wander segment length. Random.Range on ints excludes RandomMaxNum.
    /// </summary>
    private int RandomMinNum;
    private int RandomMaxNum;

    /// <summary>
    /// Set on the first Terrain contact. MoveToPoint does nothing until then.
    /// </summary>
    private bool isBeBorn;

    [HideInInspector]
    public bool isMove;
    private PathNodeController _path;
    private PathNode _nextNode;

    [HideInInspector]
    public List<Vector3> MoveList = new List<Vector3>();

    private MoveRandom _MoveState = MoveRandom.moveforward;

    //是否被暂停Wander的移动
    [HideInInspector]
    public bool isStopWander = true;

    [HideInInspector]
    public float _chaseAttactDistance;

    [HideInInspector]
    public float _chaseDistance;

    [HideInInspector]
    public bool _isChase;

    /// <summary>
    /// Arrival radius for patrol nodes and MoveList points.
    /// </summary>
    private float _patrolDistance = 0.1f;

    private float surplusCount;

    private float probability;

    private float stopTime;

    private float ran;

    private bool isStopChase;

    private bool _isLookAt = true;

    float _faultTolerant = 0.2f;

    /// <summary>
    /// Index of the next MoveList point to reach.
    /// </summary>
    private int movesp;

    /// <summary>
    /// Value the truncated animator state time must reach in NewWanderMove. Zero means no segment
    /// is running.
    /// </summary>
    private int moveNum;


    /// <summary>
    /// 停止chase的随机时间
    /// </summary>
    public float SurplusCount
    {
        get { return controller.npcInfo.chease_Stop[2]; }
    }

    /// <summary>
    /// 停止chase的随机概率
    /// </summary>
    public float Probability
    {
        get { return controller.npcInfo.chease_Stop[3]; }
    }
    /// <summary>
    /// 停止chase的停止时间
    /// </summary>
    public float StopTime
    {
        get
        {
            // A positive cached value is returned as is; otherwise a new duration is drawn. Float
            // Range includes both ends, so chease_Stop[0] 2 and [1] 4 give 2 to 5 seconds.
            if (stopTime > 0)
            {
                return stopTime;
            }

            float time = UnityEngine.Random.Range(controller.npcInfo.chease_Stop[0], controller.npcInfo.chease_Stop[1] + 1f);
            return time;
        }
    }

    /// <summary>
    /// AI类型
    /// </summary>
    private NpcAiType_Move _Ai_Type = NpcAiType_Move.none;

    private NpcController _controller;

    private bool isStop;

    /// <summary>
    /// 怪物移动速度
    /// </summary>
    float moveSpeed
    {
        get
        {
            if (controller == null)
            {
                return 0f;
            }
            // Base speed scaled by the buff percentage, e.g. 3 * 1.5 = 4.5 units per second.
            // Returns zero when there is no controller.
            return controller.npcInfo.npc_moveSpeed * controller.buff_npc_moveSpeed_percent;
        }
    }

    float rotationSpeed
    {
        get
        {
            if (controller != null)
            {
                return controller.npcInfo.npc_rotationSpeed;
            }
            return 0f;
        }
    }

    float targetOffset = 1f;

    /// <summary>
    /// Get set
    /// </summary>
    public NpcAiType_Move Ai_Type
    {
        get
        {
            return _Ai_Type;
        }
        set
        {
            _Ai_Type = value;
        }
    }

    /// <summary>
    /// get set
    /// </summary>
    public NpcController controller
    {
        get
        {
            return _controller;
        }
        set
        {
            _controller = value;
        }
    }

    /// <summary>
    /// 游戏初始化
    /// </summary>
    public void init()
    {
        Randomleft = controller.npcInfo.leftwalk;
        Randomright = controller.npcInfo.rightwalk;
        Randomback = controller.npcInfo.backwalk;
        Randomforward = controller.npcInfo.forwardwalk;
        // When randomwalk is non-empty, it must hold at least two entries: the minimum and maximum
        // segment length.
        if (controller.npcInfo.randomwalk.Count > 0)
        {
            RandomMinNum = controller.npcInfo.randomwalk[0];
            RandomMaxNum = controller.npcInfo.randomwalk[1];
        }

        // The birth point is wherever the object stands when init runs.
        _BirthPoint = gameObject.transform.position;
        _path = Singleton<PathFindingManager>.instance.Get((int)controller.npcEntityId);
        // Seeds the chase-stop countdown, stop duration and chance from config. stopTime is still
        // zero here, so StopTime draws a fresh duration.
        surplusCount = SurplusCount;
        stopTime = StopTime;
        probability = Probability;

    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        // A paused timescale, no main player, the stopMove flag or a can't-move buff each skip the
        // whole frame, including AI dispatch.
        if (Time.timeScale <= 0)
        {
            return;
        }
        if (Singleton<UnitManager>.instance.mainPlayer == null || stopMove || controller.buff_CantMove)
        {
            return;
        }
        SetAi();
        if (isMove)
        {
            MoveToPoint();
        }
    }

    void MoveToPoint()
    {
        if (isBeBorn)
        {
            // Each point is flattened to the NPC's own height. movesp advances only when Move
            // reports arrival within _patrolDistance.
            if (movesp < MoveList.Count)
            {
                Vector3 point = new Vector3(MoveList[movesp].x, transform.position.y, MoveList[movesp].z);
                if (Move(point, _patrolDistance, moveSpeed, rotationSpeed))
                {
                    movesp++;
                }
                // After the last point the NPC is handed to the AI: the born action plays, AI
                // fetching starts, and the CharacterController radius and collider are restored.
                if (movesp >= MoveList.Count)
                {
                    isMove = false;
                    controller.initBornAction();
                    controller.isAttack = false;
                    controller.IsStartGetAi = true;
                    controller.characterCtrl.radius = controller.colliderradius;
                    controller.collider.enabled = true;
                }
            }
        }
    }

    void MovePath()
    {
        if (isBeBorn)
        {
            if (movesp < _path.GetPath().Count)
            {
            }
        }
    }

    /// <summary>
    /// 设置AI逻辑
    /// </summary>
    void SetAi()
    {
        // A dead NPC clears chase and wander movement, each called with its clear flag set, and
        // skips dispatch.
        if (controller.state == ProtoObject.NpcState.DEAD)
        {
            ClearMove(true);
            ClearWanderMove(true);
            return;
        }

        switch (Ai_Type)
        {
            case NpcAiType_Move.patrol:
                BeginPatrol();
                break;
            case NpcAiType_Move.chase:
                BeginChase();
                break;
            case NpcAiType_Move.wander:
                BeginWander();
                break;
            case NpcAiType_Move.chaseattact:
                BeginChaseAttact();
                break;
            // reset performs no movement. none also stops any wander animation still running.
            case NpcAiType_Move.reset:
                break;
            case NpcAiType_Move.none:
                StopWanderAnimator();
                break;
        }
    }

    /// <summary>
    /// 自由移动
    /// </summary>
    void BeginWander()
    {
        switch (_WanderState)
        {
            case State.stop:
                WanderStop();
                break;
            case State.walk:
                WanderWalk();
                break;
        }
    }

    void WanderWalk()
    {
        // A new segment starts only from idle, meaning wander is stopped and no marker point is
        // set. It never starts while the NPC is HURT.
        if (isStopWander && _currMovePoint == Vector3.zero)
        {
            if (controller.state == ProtoObject.NpcState.HURT)
            {
                return;
            }
            isStopWander = false;
            _isLookAt = false;
            // When an AI command exists and setForwardTrigger is positive, the NPC first snaps to
            // face the target on the horizontal plane.
            if (controller._GetAi != null && controller.npcInfo.setForwardTrigger > 0)
            {
                transform.LookAt(new Vector3(_controller.target.position.x, transform.position.y, _controller.target.position.z));
            }
            // Non-zero marker, so this start block does not run again until StopWanderAnimator
            // zeroes it.
            _currMovePoint = new Vector3(1, 1, 1);
            // Thresholds are cumulative. With left 0.25, right 0.5, forward 0.75 and back 1.0, a
            // roll of 0.6 picks moveforward. A roll above every threshold keeps the previous
            // direction.
            float randomValue = Random.value;
            if (randomValue <= Randomleft)
            {
                _MoveState = MoveRandom.moveleft;
            }
            else if (randomValue <= Randomright)
            {
                _MoveState = MoveRandom.moveright;
            }
            else if (randomValue <= Randomforward)
            {
                _MoveState = MoveRandom.moveforward;
            }
            else if (randomValue <= Randomback)
            {
                _MoveState = MoveRandom.moveback;
            }
            ReSetRandomMove(_MoveState);
            // Integer Range excludes the max, so randomwalk {2, 5} yields 2, 3 or 4.
            moveNum = Random.Range(RandomMinNum, RandomMaxNum);
        }
        // If moveNum is zero, for example when both bounds are zero, the segment never runs and
        // the state stays walk.
        if (!isStopWander && moveNum > 0)
        {
            bool isFinish = NewWanderMove(moveNum);
            if (isFinish)
            {
                _WanderState = State.stop;
            }
        }
    }

    void Walk()
    {
        // Picks a random point within npc_radius of the birth point. Move flattens its y to the
        // NPC's height.
        if (_currMovePoint == Vector3.zero)
        {
            _currMovePoint = _BirthPoint + Random.insideUnitSphere * controller.npcInfo.npc_radius;
        }

        //移动
        bool isFinish = Move(_currMovePoint, 0.1f, moveSpeed, rotationSpeed);
        if (isFinish)
        {
            _WanderState = State.stop;
        }
    }

    void Stop()
    {
        // Clears the point so the next Walk picks a new one, then schedules ChangeStop after the
        // first configured wait time.
        _currMovePoint = Vector3.zero;

        //停止状态的间隔时间
        float wait = (controller.npcInfo.npc_waitTime[0]);
        Invoke("ChangeStop", wait);
    }

    /// <summary>
    /// 切换到Walk状态
    /// </summary>
    void ChangeStop()
    {
        // Resets the run parameter (guards only) and returns to walk. CancelInvoke drops any other
        // pending ChangeStop calls.
        ClearMove(false);
        _WanderState = State.walk;
        CancelInvoke("ChangeStop");
    }

    public void BeginChaseAttact()
    {
        if (controller.target == null)
        {
            return;
        }

        // Move returns true on arrival within _chaseAttactDistance. It also returns true while
        // HURT or when the attack-action check fires, so MoveToAttact is called in those cases
        // too.
        _isChase = Move(controller.target.position, _chaseAttactDistance, moveSpeed, rotationSpeed);
        if (_isChase)
        {
            controller.MoveToAttact();
        }
    }

    /// <summary>
    /// 追踪主角
    /// </summary>
    public void BeginChase()
    {
        // The random stop check runs before the target check, so the stop timers keep counting
        // even when there is no target.
        RandomStopChase();

        if (isStopChase)
        {
            ClearMove(false);
            return;
        }


        if (controller.target == null)
        {
            return;
        }

        _isChase = Move(controller.target.position, _chaseDistance, moveSpeed, rotationSpeed);
    }

    void RandomStopChase()
    {
        // During a stop, counts stopTime down. When it expires, a fresh duration is drawn and
        // chasing can resume on the same frame.
        if (isStopChase)
        {
            stopTime -= Time.deltaTime;
            if (stopTime <= 0)
            {
                stopTime = StopTime;
                isStopChase = false;
            }
            else
            {
                return;
            }

        }
        // Every SurplusCount seconds, rolls an int from 1 to 100 and stops when the roll is below
        // probability. With probability 30, rolls 1 to 29 stop, a 29% chance.
        surplusCount -= Time.deltaTime;
        if (surplusCount <= 0)
        {
            surplusCount = SurplusCount;
            ran = UnityEngine.Random.Range(1, 101);
            if (ran < probability)
            {
                isStopChase = true;
            }
        }
    }

    void BeginPatrol()
    {
        if (_path == null)
        {
            return;
        }


        //下一个点
        if (_nextNode == null)
        {
            _nextNode = _path.GetNextNode();
        }

        //移动
        if (Move(_nextNode.transform.position, _patrolDistance, moveSpeed, rotationSpeed))
        {
            _nextNode = _path.GetNextNode();
        }
    }

    /// <summary>
    /// 清除移动
    /// </summary>
    public void ClearMove(bool clearState)
    {
        // Only guard NPCs are affected. For any other NPC, neither Ai_Type nor the run parameter
        // changes.
        if (!controller.isGuard)
        {
            return;
        }
        if (clearState)
        {
            Ai_Type = NpcAiType_Move.none;
        }
        controller.presenter.SetFloat("run", 0f);
        _isChase = false;
    }


    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // The first Terrain contact marks the NPC as landed for MoveToPoint. When there are no
        // scripted points, it also starts AI fetching directly.
        if (hit.gameObject.layer == LayerMask.NameToLayer("Terrain") && controller != null)
        {
            if (!controller.IsStartGetAi && MoveList.Count <= 0)
            {
                controller.isAttack = false;
                controller.IsStartGetAi = true;
            }
            if (!isBeBorn)
            {
                isBeBorn = true;
            }
        }
        if (hit.gameObject.tag == "Player")
        {
            // Touching the player halts all movement unless a scripted MoveList walk is in
            // progress. isStop stays set until a later chase-mode hit clears it.
            if (!isMove)
            {
                isStop = true;
                ClearMove(false);
                _currMovePoint = Vector3.zero;
                ClearWanderMove(false);
            }
        }
        if (controller.state == ProtoObject.NpcState.DIE)
        {
            return;
        }

        switch (Ai_Type)
        {
            case NpcAiType_Move.wander:
                // In wander mode, any non-Terrain hit ends the current segment and returns to
                // walk. This is skipped while scripted movement runs or the NPC is DEAD.
                if (hit.gameObject.layer != LayerMask.NameToLayer("Terrain") || hit.gameObject.layer == LayerMask.NameToLayer("Enemy") || hit.gameObject.layer == LayerMask.NameToLayer("EnemyNoEntry"))
                {
                    if (isMove)
                    {
                        return;
                    }
                    if (controller.state != ProtoObject.NpcState.DEAD)
                    {
                        _currMovePoint = Vector3.zero;
                        _WanderState = State.walk;
                        ClearWanderMove(false);
                    }
                }
                break;
            case NpcAiType_Move.chase:
                // In chase mode, EnemyNoEntry blocks the NPC and idles it. Another Enemy in the
                // front half-space (positive dot) blocks it unless that NPC is INJURE. Any other
                // hit clears isStop.
                if (hit.gameObject.layer != LayerMask.NameToLayer("Terrain") && hit.gameObject.layer == LayerMask.NameToLayer("EnemyNoEntry"))
                {
                    isStop = true;
                    controller.state = ProtoObject.NpcState.IDLE;
                }
                else if (hit.gameObject.layer != LayerMask.NameToLayer("Terrain") && hit.gameObject.layer == LayerMask.NameToLayer("Enemy"))
                {
                    NpcController npc = hit.gameObject.GetComponent<NpcController>();
                    Vector3 direction = Vector3.Normalize(npc.transform.position - transform.position);
                    if (Vector3.Dot(transform.forward, direction) > 0)
                    {
                        if (npc.state != ProtoObject.NpcState.INJURE)
                        {
                            isStop = true;
                            ClearMove(true);
                            controller.state = ProtoObject.NpcState.IDLE;
                        }
                        else
                        {
                            isStop = false;
                        }
                    }
                    else
                    {
                        isStop = false;
                    }

                }
                else
                {
                    isStop = false;
                }
                break;
            case NpcAiType_Move.none:
                break;
        }
    }

    /// <summary>
    /// 转向目标方向
    /// </summary>
    public bool Rotate(Vector3 targetVector, float offset, float rotSpeed)
    {
        // Refreshes _isLookAt from the AI command's looaAt on every call. With it off, Rotate
        // reports success at once and the NPC moves along its current facing.
        float dot = Vector3.Dot(transform.forward, targetVector.normalized);
        if (_controller._GetAi != null)
        {
            _isLookAt = _controller._GetAi.looaAt > 0;
        }
        else
        {
            _isLookAt = true;
        }
        // The target direction takes the y of the current forward, so only the horizontal heading
        // is steered.
        Vector3 targetPos = targetVector.normalized;
        targetPos.y = transform.forward.y;
        if (!_isLookAt)
        {
            return true;
        }
        // Below the dot threshold, it turns at most deltaTime * rotSpeed radians per frame and
        // reports not yet facing. At or above it, it snaps exactly onto the direction. With 0.99
        // the snap happens within about 8 degrees.
        if (dot < offset)
        {
            Vector3 newDir = Vector3.RotateTowards(transform.forward, targetPos, Time.deltaTime * rotSpeed, 0.0f);
            transform.rotation = Quaternion.LookRotation(newDir);


        }
        else
        {
            transform.forward = targetPos;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 移动到指定点
    /// </summary>
    bool Move(Vector3 point, float offset, float moveSpeed, float rotationSpeed)
    {
        // True means done for the caller: arrived, HURT, or an attack action in progress. False
        // means still moving, dead, or blocked by isStop.
        if (controller.state == ProtoObject.NpcState.DIE)
        {
            return false;
        }
        if (controller.state == ProtoObject.NpcState.HURT)
        {
            controller.presenter.SetFloat("run", 0f);
            return true;
        }
        if (isStop)
        {
            return false;
        }
        point.y = transform.position.y;
        float distance = Vector3.Distance(transform.position, point);
        Vector3 targetVector = (point - transform.position).normalized;
        if (controller.judgeAttactAction())
        {
            controller.presenter.SetFloat("run", 0f);
            return true;
        }

        // run receives distance minus offset, so it turns non-positive once the NPC is inside the
        // offset. Being 5 units away with offset 2 sets 3.
        controller.presenter.SetFloat("run", distance - offset);
        if (distance < offset)
        {
            return true;
        }

        // Translation waits until Rotate reports facing the target, so the NPC turns in place
        // first.
        if (Rotate(targetVector, 0.99f, rotationSpeed))
        {
            _controller.characterCtrl.Move(_controller.transform.forward * Time.deltaTime * moveSpeed);
        }
        return false;
    }

    /// <summary>
    /// 移动方向重新设定
    /// </summary>
    void ReSetRandomMove(MoveRandom state)
    {
        // Within 1.3 units of the target, the chosen direction is overridden to backing away.
        if (Vector3.Distance(transform.position, controller.target.transform.position) < 1.3f)
        {
            _MoveState = MoveRandom.moveback;
        }
    }

    /// <summary>
    /// 指定Wander的移动
    /// </summary>
    bool NewWanderMove(int num)
    {
        // Clears chase state on every call; through ClearMove this only affects guards.
        ClearMove(true);
        float distance = Vector3.Distance(controller.target.transform.position, transform.position);
        // Being closer than 0.8 units ends the segment unless it is already a back step.
        if (distance <= 0.8f && _MoveState != MoveRandom.moveback)
        {
            return true;
        }
        if (controller.state == ProtoObject.NpcState.DIE)
        {
            return true;
        }
        if (controller.state == ProtoObject.NpcState.HURT)
        {
            return true;
        }
        if (controller.bWeak)
        {
            return true;
        }
        if (isStopWander)
        {
            return false;
        }

        // Leaving npc_radius of the target ends wandering and asks ClearWanderMove to reset
        // Ai_Type to none.
        if (distance >= controller.npcInfo.npc_radius)
        {
            ClearWanderMove(true);
            return true;
        }
        Vector3 point = new Vector3(controller.target.transform.position.x, transform.position.y, controller.target.transform.position.z);

        Vector3 targetVector = (point - transform.position).normalized;
        // Beyond 1.5 units, the NPC keeps turning toward the target at 0.05 radians per second.
        if (distance > 1.5f)
        {
            Rotate(targetVector, 0.99f, 0.05f);
        }
        if (controller.state == ProtoObject.NpcState.DEAD)
        {
            ClearWanderMove(true);
            return true;
        }
        // Each direction sets its animator bool once per segment, guarded by isEnter. It finishes
        // when the truncated state time equals num, so num 3 completes while the time reads 3.x.
        // No CharacterController move is made here.
        switch (_MoveState)
        {
            case MoveRandom.moveforward:
                if (!controller.presenter.GetCurrStateInfo("fowardrun") && !isEnter)
                {
                    isEnter = true;
                    controller.presenter.SetAnimatorBool("fowardrun", true);
                }
                else
                {
                    int time = (int)controller.presenter.getCurAnimatorStateTime();
                    if (num == time)
                    {
                        return true;
                    }
                }
                break;
            case MoveRandom.moveback:
                if (!controller.presenter.GetCurrStateInfo("backrun") && !isEnter)
                {
                    isEnter = true;
                    controller.presenter.SetAnimatorBool("backrun", true);
                }
                else
                {
                    int time = (int)controller.presenter.getCurAnimatorStateTime();
                    if (num == time)
                    {
                        return true;
                    }
                }
                break;
            case MoveRandom.moveright:
                if (!controller.presenter.GetCurrStateInfo("rightrun") && !isEnter)
                {
                    isEnter = true;
                    controller.presenter.SetAnimatorBool("rightrun", true);
                }
                else
                {
                    int time = (int)controller.presenter.getCurAnimatorStateTime();
                    if (num == time)
                    {
                        return true;
                    }
                }
                break;
            case MoveRandom.moveleft:
                if (!controller.presenter.GetCurrStateInfo("leftrun") && !isEnter)
                {
                    isEnter = true;
                    controller.presenter.SetAnimatorBool("leftrun", true);
                }
                else
                {
                    int time = (int)controller.presenter.getCurAnimatorStateTime();
                    if (num == time)
                    {
                        return true;
                    }
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// 指定Wander的移动
    /// </summary>
    bool WanderMove(Vector3 point, float wanderMoveSpeed, float offset)
    {
        // Runs only while controller.isCdTime is set. Returns true to end the step when near the
        // target, dead, HURT, outside npc_radius or at the point.
        if (!controller.isCdTime)
        {
            return false;
        }
        float distance = Vector3.Distance(controller.target.transform.position, transform.position);
        if (distance <= 0.5f)
        {
            controller.presenter.SetFloat("run", 0f);
            return true;
        }
        if (controller.state == ProtoObject.NpcState.DIE)
        {
            controller.presenter.SetFloat("run", 0f);
            return true;
        }
        if (controller.state == ProtoObject.NpcState.HURT)
        {
            controller.presenter.SetFloat("run", 0f);
            return true;
        }
        if (isStopWander)
        {
            return false;
        }
        point.y = transform.position.y;
        float pointDistance = Vector3.Distance(transform.position, point);

        if (distance >= controller.npcInfo.npc_radius)
        {
            ClearWanderMove(true);
            return true;
        }
        if (pointDistance < offset)
        {
            return true;
        }

        // Shifts along the chosen local axis with SimpleMove at a fixed factor of 5. Only forward
        // also drives the run parameter.
        switch (_MoveState)
        {
            case MoveRandom.moveforward:
                controller.presenter.SetFloat("run", pointDistance - offset);
                _controller.characterCtrl.SimpleMove(_controller.transform.forward * Time.deltaTime * 5f);
                break;
            case MoveRandom.moveback:
                _controller.characterCtrl.SimpleMove(-_controller.transform.forward * Time.deltaTime * 5f);
                break;
            case MoveRandom.moveright:
                _controller.characterCtrl.SimpleMove(_controller.transform.right * Time.deltaTime * 5f);
                break;
            case MoveRandom.moveleft:
                _controller.characterCtrl.SimpleMove(-_controller.transform.right * Time.deltaTime * 5f);
                break;
        }
        return false;
    }

    /// <summary>
    /// 停止移动
    /// </summary>
    public void ClearWanderMove(bool clearMove)
    {
        // When wander is already idle this returns at once, so clearMove then leaves Ai_Type
        // untouched.
        if (isStopWander && _currMovePoint == Vector3.zero)
        {
            return;
        }
        if (clearMove)
        {
            Ai_Type = NpcAiType_Move.none;
        }
        StopWanderAnimator();
        _isLookAt = true;
        moveNum = 0;
        // Zeroing waitTime lets WanderStop schedule its next pause.
        waitTime = 0;
        _WanderState = State.walk;

    }
    float waitTime;
    /// <summary>
    /// 停止Wander的状态
    /// </summary>
    void WanderStop()
    {
        if (!isStopWander)
        {
            // A positive waitTime means a ChangeWanderStop call is already scheduled, so no second
            // one is queued.
            if (waitTime > 0)
            {
                return;
            }
            StopWanderAnimator();
            _isLookAt = true;
            moveNum = 0;
            Ai_Type = NpcAiType_Move.wander;
            _WanderState = State.stop;
            float minTime = (controller.npcInfo.npc_waitTime[0]);
            float maxTime = (controller.npcInfo.npc_waitTime[1]);
            // Float Range includes both ends, so npc_waitTime {1, 3} gives a delay of 1 to 3
            // seconds.
            waitTime = UnityEngine.Random.Range(minTime, maxTime);
            Invoke("ChangeWanderStop", waitTime);
        }
        else
        {
            // When wander is already stopped, the state goes straight back to walk.
            _WanderState = State.walk;
        }
    }

    void StopWanderAnimator()
    {
        // isStopWander makes this run once per segment. It clears the bool named by the current
        // _MoveState, so that direction must not change while a segment plays.
        if (isStopWander)
        {
            return;
        }
        isStopWander = true;
        isEnter = false;
        _currMovePoint = Vector3.zero;
        switch (_MoveState)
        {
            case MoveRandom.moveforward:
                controller.presenter.SetAnimatorBool("fowardrun", false);
                break;
            case MoveRandom.moveback:
                controller.presenter.SetAnimatorBool("backrun", false);
                break;
            case MoveRandom.moveright:
                controller.presenter.SetAnimatorBool("rightrun", false);
                break;
            case MoveRandom.moveleft:
                controller.presenter.SetAnimatorBool("leftrun", false);
                break;
        }
    }

    /// <summary>
    /// 切换到Wander的Walk状态
    /// </summary>
    void ChangeWanderStop()
    {
        ClearWanderMove(false);
        CancelInvoke("ChangeWanderStop");
    }

    private bool isEnter;

    /// <summary>
    /// 播放handows动作时候受到攻击node需要进行动作修正
    /// </summary>
    public void judgeWanderAction()
    {
        // Clears only the first of the four run bools whose action is playing, checked in the
        // order forward, left, right, back.
        if (controller.presenter.IsPlayThisAction("fowardrun"))
        {
            controller.presenter.SetAnimatorBool("fowardrun", false);
        }
        else if (controller.presenter.IsPlayThisAction("leftrun"))
        {
            controller.presenter.SetAnimatorBool("leftrun", false);
        }
        else if (controller.presenter.IsPlayThisAction("rightrun"))
        {
            controller.presenter.SetAnimatorBool("rightrun", false);
        }
        else if (controller.presenter.IsPlayThisAction("backrun"))
        {
            controller.presenter.SetAnimatorBool("backrun", false);
        }
    }
}
