/*
 * Turns EasyJoystick events into character movement and animator state changes, and each frame
 * updates the grounded flag, the ice sliding slowdown and the climb animation parameters. init
 * must run after controller is set: it records the start position and camera rotation and
 * subscribes the four joystick handlers, which OnDestroy removes. A touch start stores the main
 * camera rotation, and each move event rotates the stick axis by it so that pushing the stick up
 * moves along the camera's view. Under TCP networking, LateUpdate sends the presenter position to
 * the server whenever it has moved more than threshold.
 */
using UnityEngine;

/// <summary>
/// 角色移动控制，虚拟摇杆事件处理相关组件
/// </summary>
public class PlayerCompMovement : MonoBehaviour
{
    private PlayerController _controller;

    private const float SPEED_STOP = 0;

    /// <summary>
    /// Filled from the UI manager's main camera local rotation in init and when a move ends, and
    /// read through MainCameraQuat.
    /// </summary>
    private Quaternion _MainCameraQuat = new Quaternion();	//记录当前攻击主镜头的旋转值
    private Vector2 _vTogglePos;					//触屏方向
    private Vector3 _vTogglePos3D = Vector3.zero;
    private Vector2 _targetDirection;				//目标方向

    /// <summary>
    /// Set from CharacterController.Move during ice sliding; LateUpdate counts CollisionFlags.Below
    /// here, wall contact, or the controller's gravity flags as grounded.
    /// </summary>
    public CollisionFlags MoveFlags;    //用于动画判断

    //冰花作用
    public float curPlayerSpeed = 0;
    public Vector3 curPlayerForward = Vector3.zero;
    public float icePlayerSpeed = 0;
    public Vector3 icePlayerLastforward = Vector3.zero;
    public float iceAngleOffset = 3f;          //与水平转动角度的偏差值

    private bool dontMove = false;

    public float lastAngle;
    private float JoystickX = 0;
    private float JoystickY = 0;

    private Vector2 currJoystickValue;

    private bool isStop = false;


    private float saveIceSpeed = 1f;

    private float SPEED_NORMAL = 1;

    //控制向client发送位置信息
    private Vector3 lastPos;
    private float threshold = 0.1f;
    private float waitTime = 20.0f;

    public PlayerController controller
    {
        get { return _controller; }
        set { _controller = value; }
    }

    public Quaternion MainCameraQuat
    {
        get { return _MainCameraQuat; }
    }

    public Vector2 vTogglePos
    {
        get { return _vTogglePos; }
        set { _vTogglePos = value; }
    }
    public Vector3 vTogglePos3D
    {
        get { return _vTogglePos3D; }
        set { _vTogglePos3D = value; }
    }

    public Vector2 targetDirection
    {
        get { return _targetDirection; }
    }

    public bool isMoving
    {
        get { return _isMoving; }
    }    

	// Use this for initialization
	void Start () 
    {		
	}

    /// <summary>
    /// Reads _controller.trans, so controller must be assigned first; a second call subscribes
    /// every handler a second time because events use +=.
    /// </summary>
    public void init()
    {
        _vTogglePos3D = _controller.trans.position;
        SaveMainCameraLocalRotation();
		
        _registerJoystickEvent();
    }
    
    private void _registerJoystickEvent()
    {
        EasyJoystick.On_JoystickMove += OnJoystickMoveHandler;
        EasyJoystick.On_JoystickMoveEnd += OnJoystickMoveEndHandler;
        EasyJoystick.On_JoystickTouchStart += OnJoystickTouchStart;
        EasyJoystick.On_JoystickTouchUp += OnJoystickTouchUp;
    }

    private void _unregisterJoystickEvent()
    {
        EasyJoystick.On_JoystickMove -= OnJoystickMoveHandler;
        EasyJoystick.On_JoystickMoveEnd -= OnJoystickMoveEndHandler;
        EasyJoystick.On_JoystickTouchStart -= OnJoystickTouchStart;
        EasyJoystick.On_JoystickTouchUp -= OnJoystickTouchUp;
    }

    //Actor销毁的时候注销掉消息和脚本，如果不注销掉消息，加载新的场景时还会调用，显然会报错
    void OnDestroy()
    {
        _unregisterJoystickEvent();
    }

    void _setIdeState()
    {
        controller.state = 1;
    }

    public void DontMove( bool dontmove ){
        dontMove = dontmove;
    }

    public Vector2 GetJoystickAxis()
    {
        return new Vector2(JoystickX, JoystickY);
    }

    public void StopJoystick( bool stopJ = false )
    {
        isStop = stopJ;
    }

    void OnJoystickTouchStart(MovingJoystick move)
    {
        
        // Captured once per touch, so during the drag the stick's direction stays relative to the
        // camera as it was when the touch began.
        cameraRotation = Camera.main.transform.rotation;
    }

    void OnJoystickTouchUp(MovingJoystick move)
    {
        controller.state = 1;
    }

    Quaternion cameraRotation;
	void OnJoystickMoveHandler(MovingJoystick move)
	{
        // After StopJoystick(true), this handler and the move-end handler ignore input, while
        // touch start and touch up still run.
        if (isStop) return;

        CurMoveData = move;
        _isMoving = true;
        controller.state = 3;
        // Example: axis (0, 1) with an identity camera rotation gives (0, 0, 1), so the character
        // faces world forward; y is then taken from the current facing, so only the horizontal
        // heading comes from the stick.
        Vector3 EasyLook = cameraRotation * new Vector3(move.joystickAxis.x, 0,move.joystickAxis.y);
        EasyLook.y = transform.forward.y;
        transform.forward = EasyLook;
        // Each event moves PlayerSpeed times the frame time along the new facing; no movement
        // happens between events.
        controller.characterCtrl.Move(transform.forward * Time.deltaTime * controller.PlayerSpeed);
    }

    public void LookAtToPlayer(Transform dir)
    {
        if (controller.state == 22)
            return;

        // Blends the facing toward the target by a factor of deltaTime*10 per call, so repeated
        // calls turn it gradually; while state is 22 the facing is left as is.
        transform.forward = Vector3.Lerp(transform.forward, Vector3.Normalize(dir.transform.position - transform.position), Time.deltaTime * 10);
    }

    public void ForwardMove(Transform dir)
    {
        LookAtToPlayer(dir);
        controller.characterCtrl.Move(transform.forward * Time.deltaTime * controller.PlayerSpeed);
        // Recorded for the ice block in LateUpdate, which runs only while curPlayerSpeed is
        // non-zero.
        curPlayerSpeed = controller.PlayerSpeed;
        controller.state = 3;    
    }

    public void setPlayPos(Vector3 pos)
    {
        transform.localPosition = pos;
    }

    void OnJoystickMoveEndHandler(MovingJoystick move)
    {
        if (isStop) return;
        
        CurMoveData = null;
        _isMoving = false;
        // With organ 201 the handler only clears bPush, sets the main player's state to 1 and
        // returns, skipping all later steps.
        if (Singleton<OrganManager>.instance.curOrganId == 201)
        {
            controller.bPush = false;
            Singleton<UnitManager>.instance.mainPlayer.state = 1;
            return;
        }
		
		if(controller.state == 4 && controller.presenter.IsPlayThisAction("run"))
		{
			controller.presenter.playActionByBool("normal_stop");
		}


        if (controller.state == 4 && controller.presenter.IsPlayThisAction("SandGround"))
        {
            controller.presenter.playActionByTrigger("SandGround_stop");
        }

        // With state above 3, the handler returns here unless the organ id is 402, 10 or 406, so
        // no camera rotation is saved and no stop animation plays.
        if (controller.state > 3 && Singleton<OrganManager>.instance.curOrganId != 402 && Singleton<OrganManager>.instance.curOrganId != 10 && Singleton<OrganManager>.instance.curOrganId != 406)     //除浪尖，轻功，冲浪外
        {
            return;
        }

        SaveMainCameraLocalRotation();

        // State 20 and organ 100 skip normal_stop; with organ 100, LateUpdate plays ice_stop
        // instead.
        if (controller.state != 20&& Singleton<OrganManager>.instance.curOrganId != 100)     //除浪尖外
        {
            controller.presenter.playActionByBool("normal_stop");

        }
        if (Singleton<OrganManager>.instance.curOrganId == 101 || Singleton<OrganManager>.instance.curOrganId == 201)      //轻功，龙翔状态下有跳跃状态，不能被idle覆盖掉
        {
            _setIdeState();
        }
    }

    //保存摇臂结束时主摄像机的Quaternion值
    public void SaveMainCameraLocalRotation()
    {
        Transform child = Singleton<UIManager>.instance.mainCamera.gameObject.transform;
        _MainCameraQuat = child.localRotation;
    }

    private bool _isMoving = false;
    public MovingJoystick CurMoveData = null;

    private void upLatter(float x, float y)
    {
        Vector3 newpos = Vector3.zero;
        // Climb speed is looked up per profession; TransformDirection makes the step local to the
        // character, so x moves sideways and y moves up.
        float upWallSpeed = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(Singleton<UnitManager>.instance.mainPlayer.Profession).upWallSpeed;
        

        newpos = controller.transform.TransformDirection(new Vector3(x, y) * upWallSpeed * Time.deltaTime);

        controller.characterCtrl.Move(newpos);

        // The raw axis values drive the climb blend, and LateUpdate later eases them back toward
        // zero.
        controller.presenter.anim.SetFloat("ClimbY", y);
        controller.presenter.anim.SetFloat("ClimbX", x);
    }
    
    void Update()
    {
		// While state is 4 and run or SandGround is playing, the matching stop animation is
		// requested on every frame.
		if (controller.state == 4 && controller.presenter.IsPlayThisAction("run"))
		{
			controller.presenter.playActionByBool("normal_stop");
		}
		
        if (controller.state == 4 && controller.presenter.IsPlayThisAction("SandGround"))
        {
            controller.presenter.playActionByBool("SandGround_stop");
        }
    }

    void LateUpdate()
    {
        // 处理发送信息到服务器 begin
        if (NET_TYPE.TCP == Singleton<NetworkManager>.instance.NetType)
        {
            waitTime -= Time.deltaTime;
            if (waitTime < 0)
                waitTime = 0.5f;

            // 发送位置信息到服务器
            SendPositionToServer();
        }
        //处理发送信息到服务器 end


			if (controller.bOnWall 
				|| MoveFlags == CollisionFlags.Below 
				|| controller.GravityfFlags == CollisionFlags.Below )
			{
				// bIsGrounded is read by PlayerCompPresent to show or hide the shadow.
				controller.bIsGrounded = true;
			}
			else
			{
				controller.bIsGrounded = false;
			}

            checkOrganState(_isMoving);

			//仙家幻境
			if (Singleton<OrganManager>.instance.curOrganId == 100 && curPlayerSpeed!=0)
			{
				// When the facing differs from icePlayerLastforward or the stick is released,
				// icePlayerSpeed eases toward zero and the body keeps sliding along the last
				// stored forward. Example: speed 2, iceStop 5 and deltaTime 0.02 give a Lerp
				// factor of 0.1, so the speed becomes 1.8.
				if (gameObject.transform.forward != icePlayerLastforward || !isMoving)
				{
							icePlayerSpeed = Mathf.Lerp(icePlayerSpeed, SPEED_STOP,  controller.iceStop * Time.deltaTime);


                            // Once the speed falls below 0.1 with no input, both speeds become
                            // zero and state becomes 1; with curPlayerSpeed at zero, this block
                            // stops running on later frames.
                            if (icePlayerSpeed < 0.1 && !isMoving)
                            {
								icePlayerSpeed = 0;
                                curPlayerSpeed = 0;

                                _setIdeState();
                            }

                    MoveFlags = controller.characterCtrl.Move(icePlayerLastforward * Time.deltaTime * icePlayerSpeed);
				}

                if (!isMoving && controller.state != 4 && controller.state != 17)
                {
                    controller.presenter.playActionByBool("ice_stop");
                }
			}

            // In state 20 with organ 402, the climb parameters decay toward zero by a Lerp factor
            // of deltaTime*3 each frame and snap to zero once both are within 0.01. Example: 1.0
            // at deltaTime 0.02 becomes 0.94.
            if (controller.state == 20 && Singleton<OrganManager>.instance.curOrganId == 402)
            {
                float JoystickY = controller.presenter.anim.GetFloat("ClimbY");
                float JoystickX = controller.presenter.anim.GetFloat("ClimbX");
                if (Mathf.Abs(JoystickY) <= 0.01f && Mathf.Abs(JoystickX) <= 0.01f)
                {
                    controller.presenter.anim.SetFloat("ClimbY", 0);
                    controller.presenter.anim.SetFloat("ClimbX", 0);
                }
                else
                {
                    currJoystickValue = Vector2.Lerp(new Vector2(JoystickX, JoystickY), Vector2.zero, Time.deltaTime * 3);
                    controller.presenter.anim.SetFloat("ClimbY", currJoystickValue.y);
                    controller.presenter.anim.SetFloat("ClimbX", currJoystickValue.x);
                }
            }
    }

    /// <summary>
    /// Outside state 20 this resets the animator speed to SPEED_NORMAL (1); in state 20 every case
    /// leaves the speed unchanged.
    /// </summary>
    private void checkOrganState(bool _isMoving)
    {
        if (controller.state == 20)
        {
            switch (Singleton<OrganManager>.instance.curOrganId)
            {
                case 402:
                    break;
                case 201:
                    break;
                case 100:
                    break;
                case 300:
                    break;
                default:
                    break;
            }
        }
        else
        {
            _controller.presenter.SetAnimatorSpeed(SPEED_NORMAL);
        }
    }

    
    private void SendPositionToServer()
    {
        // Sends only after a move of more than threshold (0.1 units); lastPos starts at the zero
        // vector, so the first send happens once the presenter is more than 0.1 from the origin.
        if (Vector3.Distance(_controller.presenter.transform.position, lastPos) > threshold)
        {
            lastPos = _controller.presenter.transform.position;

            CmdProvidePositionToServer(lastPos);
        }
    }


    //向服务器发送位置信息
    private void CmdProvidePositionToServer( Vector3 pos )
    {
        // Packs the role id and the x, y and z of the position into a jjcpos, passes 0 as the
        // second argument, and sends the result under its own msgid.
        msg_class.jjc_position_c2s.Data req = new msg_class.jjc_position_c2s.Data(new msg_class.jjcpos
        {  
            roleid = (long)ioo.roleAttrManager.roleid,
                x = pos.x,
                y = pos.y,
                z = pos.z
        }, 0
       );
        
        Singleton<NetworkManager>.instance.Send(req.msgid, req);
    }
}
