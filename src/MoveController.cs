/*
 * Turns joystick input into camera-relative movement for the player. Awake sets the static
 * instance. The component listens to the joystick only while enabled. A move start or any non-zero
 * stick input puts the player's state machine into Move. Each move event rotates the stick axis by
 * the stored camera rotation and sends the result as OnPlayerMove.
 */
using UnityEngine;

/// <summary>
/// 角色移动控制器。
/// 
/// 2015-9-2419:06:16
/// 
/// </summary>


public class MoveController : MonoBehaviour
{
	private static MoveController _instance;

	public static MoveController instance
	{
		get{ return _instance; }
	}

	public PlayerAiController player;


	/// <summary>
	/// Camera rotation stored when enabled and at each swipe start and end; stick input is rotated
	/// by it.
	/// </summary>
	Quaternion quat;
	bool isMove;
	float moveTime;

	void Awake()
	{
		_instance = this;
		player = GetComponent<PlayerAiController>();
	}

	void OnEnable()
	{
		EasyJoystick.On_JoystickMove += OnJoystickMove;
		EasyJoystick.On_JoystickMoveStart += On_Swipe;
		EasyJoystick.On_JoystickTouchUp += On_SwipeEnd;
		EasyJoystick.On_JoystickMoveEnd += On_SwipeEnd;
		quat = Camera.main.gameObject.transform.rotation;
	}

	void OnDisable()
	{
		EasyJoystick.On_JoystickMove -= OnJoystickMove;
		EasyJoystick.On_JoystickMoveStart -= On_Swipe;
		EasyJoystick.On_JoystickTouchUp -= On_SwipeEnd;
		EasyJoystick.On_JoystickMoveEnd -= On_SwipeEnd;
	}

	void OnDestroy()
	{
		Singleton<EventSystemManager>.instance.RemoveEvent("OnStoryStart");
		Singleton<EventSystemManager>.instance.RemoveEvent("OnStoryEnd");
	}

	/// <summary>
	/// 开始滑屏时 
	/// </summary>
	/// <param name="move"></param>
	void On_Swipe(MovingJoystick move)
	{
		quat = Camera.main.gameObject.transform.rotation;
		isMove = true;
		UnitManager.instance._mainPlayer.GetComponent<PlayerAiController>().ChangeState(PlayerFightState.PlayerFightState_Move);
		Singleton<EventSystemManager>.instance.ExcuteEvent("OnPlayerBeginMove");
		moveTime = Time.time;
	}

	/// <summary>
	/// 滑屏结束
	/// </summary>
	/// <param name="move"></param>
	void On_SwipeEnd(MovingJoystick move)
	{
		// The stop event and the move flag change only while the joystick panel exists.
		if (panelJoystick.instance)
		{
			quat = Camera.main.gameObject.transform.rotation;
			Singleton<EventSystemManager>.instance.ExcuteEvent("OnPlayerStopMove");
			isMove = false;
		}
	}

	/// <summary>
	/// 摇杆摇动
	/// </summary>
	/// <param name="move"></param>
	void OnJoystickMove(MovingJoystick move)
	{
		float moveDirectionX = move.joystickAxis.x;
		float moveDirectionZ = move.joystickAxis.y;
		if (moveDirectionZ != 0 || moveDirectionX != 0)
		{
			var mode = UnitManager.instance._mainPlayer.GetComponent<PlayerAiController>().fsm.CurrentState;
			{
				// Switches to Move only when the player is in another state, so OnPlayerBeginMove
				// is sent once per change.
				if (mode != (int) PlayerFightState.PlayerFightState_Move)
				{
					UnitManager.instance._mainPlayer.GetComponent<PlayerAiController>()
						.ChangeState(PlayerFightState.PlayerFightState_Move);
					Singleton<EventSystemManager>.instance.ExcuteEvent("OnPlayerBeginMove");
				}
			}
			// Maps the stick into world space. For example, with the camera turned 90° about y,
			// stick (0, 1) becomes (1, 0, 0). The y part is then replaced with this object's
			// forward y.
			Vector3 v3 = quat*new Vector3(moveDirectionX,0, moveDirectionZ);
			v3.y = transform.forward.y;
			Singleton<EventSystemManager>.instance.ExcuteEvent("OnPlayerMove", v3);
		}
	}

	private void test()
	{
		Debug.Log("1111111111111111111111111");
	}
}
