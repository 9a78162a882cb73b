/*
 * Fight state with no behaviour: every callback is empty, so entering it keeps whatever animation
 * is playing, and nothing here ever leaves the state.
 */
using UnityEngine;

public class PlayerFightState_Crazy : IGFSMState<PlayerAiController>
{
	public PlayerFightState_Crazy ()
	{
	}

	public void Enter (PlayerAiController entity, params object[] args)
	{
	}

	public void Exit (PlayerAiController entity, params object[] args)
	{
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
	}
}
