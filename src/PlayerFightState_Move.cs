/*
 * Move state that runs on events rather than polling. Enter registers handlers for
 * OnPlayerBeginMove, OnPlayerMove and OnPlayerStopMove. They start the walk animation, move along
 * the Vector3 in args[0], and stop the player and return to Idle. Exit stops movement and removes
 * the handlers. Update plays a role-specific footstep every half second.
 */
using UnityEngine;

public class PlayerFightState_Move : IGFSMState<PlayerAiController>
{
	/// <summary>
	/// Handlers receive only their event arguments, so they reach the player through this field,
	/// which Enter sets.
	/// </summary>
	private PlayerAiController _entity;

	private float timer;

	public PlayerFightState_Move ()
	{

	}

	public void Enter (PlayerAiController entity, params object[] args)
	{
		_entity = entity;
		_entity.selfController.PlayAnimationByBool ("isFightState", false);
		Singleton<EventSystemManager>.instance.RegesterEvent ("OnPlayerBeginMove", MoveStart);
		Singleton<EventSystemManager>.instance.RegesterEvent ("OnPlayerMove", Move);
		Singleton<EventSystemManager>.instance.RegesterEvent ("OnPlayerStopMove", MoveStop);
	}

	private void MoveStop (object[] args)
	{
		_entity.selfController.StopMove ();
		_entity.ChangeState (PlayerFightState.PlayerFightState_Idle);
	}

	private void Move (object[] args)
	{
		Vector3 dir = GFSM<PlayerAiController>.GetArgs<Vector3> (args, 0);
		_entity.selfController.Move (dir);
	}

	private void MoveStart (object[] args)
	{
		_entity.selfController.PlayAnimationByBool ("walk", true);
	}

	public void Exit (PlayerAiController entity, params object[] args)
	{
		_entity.selfController.StopMove ();
		Singleton<EventSystemManager>.instance.RemoveEvent ("OnPlayerBeginMove");
		Singleton<EventSystemManager>.instance.RemoveEvent ("OnPlayerMove");
		Singleton<EventSystemManager>.instance.RemoveEvent ("OnPlayerStopMove");
	}

	public void FixedUpdate (PlayerAiController entity, params object[] args)
	{

	}

	public void LateUpdate (PlayerAiController entity, params object[] args)
	{

	}

	public void Remove (PlayerAiController entity, params object[] args)
	{

	}

	public void Update (PlayerAiController entity, params object[] args)
	{
		// timer is not reset on Enter, so the first footstep of a move waits out whatever was left
		// from the last move; on first use it is 0 and the sound plays at once.
		if (timer <= 0) {
			if (UnitManager.instance.roleTypeId == 1) {
				Singleton<AudioManager>.instance.PlayShort ("Audio_A01_walk", false, false);
			} else if (UnitManager.instance.roleTypeId == 2) {
				Singleton<AudioManager>.instance.PlayShort ("Audio_A02_walk", false, false);
			}

			timer = 0.5f;

		} else {
			timer -= Time.deltaTime;
		}
	}
}
