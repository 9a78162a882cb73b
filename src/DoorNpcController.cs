/*
 * Drives a hittable NPC through three states, idle, hurt and die, using a generic finite state
 * machine. Start registers the states and adds the NPC to the unit manager under its proto ID.
 * Every transition and per-frame tick is skipped while the main player is missing or dead, or
 * while monsters are stopped. The frame ticks also pause while the player is in dialog. Once the
 * machine is in the die state, ChangeState refuses every further transition.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NPC。
/// 
/// 2015-7-21
/// 
/// </summary>


public class DoorNpcController : MonoBehaviour
{
	
	/// <summary>
	/// Created in Start; ChangeState and the ticks do nothing until it exists.
	/// </summary>
	public GFSM<DoorNpcController> fsm;

	/// <summary>
	/// The NPC component on the same object; the states use it for health, animations, drops and
	/// audio.
	/// </summary>
	public NPC selfController;

	public enum State
	{
		DoorNpc_idle,
		DoorNpc_hurt,
		DoorNpc_die,
	}

	void Start () {
		selfController = GetComponent<NPC>();
		fsm = new GFSM<DoorNpcController>(this);
		fsm.RegisterState((int)State.DoorNpc_die, new DoorNpc_die());
		fsm.RegisterState((int)State.DoorNpc_hurt, new DoorNpc_hurt());
		fsm.RegisterState((int)State.DoorNpc_idle, new DoorNpc_idle());
		UnitManager.instance.AddNpc(selfController.protoID,selfController);
	}

	/// <summary>
	/// Returns true only if the transition was handed to the machine. Because the die state is
	/// final, a second fatal hit cannot enter die again.
	/// </summary>
	public bool ChangeState(State state, params object[] args)
	{
		if(UnitManager.instance == null || UnitManager.instance._mainPlayer == null)
		{
			return false;		
		}
		
		if(UnitManager.instance._mainPlayer.SelfData.currentHp <= 0)
		{
			return false;
		}

		if (PlayerAnimController.instance.isStopMonstors)
		{
			return false;
		}
		if (fsm != null)
		{
			if (fsm.CurrentState == (int)State.DoorNpc_die)
				return false;
			fsm.ChangeState((int)state, args);
			return true;
		}
		return false;
	}

	void Update () {
		if(UnitManager.instance == null || UnitManager.instance._mainPlayer == null)
		{
			return;
		}
		
		if(UnitManager.instance._mainPlayer.SelfData.currentHp <= 0)
		{
			return;
		}
		if (PlayerAnimController.instance.isStopMonstors)
		{
			return;
		}
		if (UnitManager.instance._mainPlayer.GetComponent<PlayerAiController> ().fsm.CurrentState == (int)PlayerFightState.PlayerFightState_Dialog) 
		{
			return;
		} 
		if (fsm != null)
		{
			fsm.UpdateState();
		}
	}


	void LateUpdate () {
		if(UnitManager.instance == null || UnitManager.instance._mainPlayer == null)
		{
			return;
		}
		
		if(UnitManager.instance._mainPlayer.SelfData.currentHp <= 0)
		{
			return;
		}
		if (PlayerAnimController.instance.isStopMonstors)
		{
			return;
		}
		if (UnitManager.instance._mainPlayer.GetComponent<PlayerAiController> ().fsm.CurrentState == (int)PlayerFightState.PlayerFightState_Dialog) 
		{
			return;
		} 
		if (fsm != null)
		{
			fsm.FixedUpdateState();
		}
	}

	void FixedUpdate () {
		if(UnitManager.instance == null || UnitManager.instance._mainPlayer == null)
		{
			return;
		}
		
		if(UnitManager.instance._mainPlayer.SelfData.currentHp <= 0)
		{
			return;
		}
		if (PlayerAnimController.instance.isStopMonstors)
		{
			return;
		}
		if (UnitManager.instance._mainPlayer.GetComponent<PlayerAiController> ().fsm.CurrentState == (int)PlayerFightState.PlayerFightState_Dialog) 
		{
			return;
		} 
		if (fsm != null)
		{
			fsm.LateUpdateState();
		}
	}
}

/// <summary>
/// Final state. Enter removes the NPC from the unit manager, plays its death, gives experience and
/// rolls drops. Update then turns off the body collider and waits for the death animation. It adds
/// a trigger collider around the corpse, shows a search effect, and shows or hides the search
/// button as the player moves in and out.
/// </summary>
public class DoorNpc_die : IGFSMState<DoorNpcController>
{
	/// <summary>
	/// Whether the player was inside the death trigger on the previous tick, so the button is
	/// hidden only once when they leave.
	/// </summary>
	private bool isEnter = false;
	/// <summary>
	/// Set the first time the effect coroutine starts, so it is started only once.
	/// </summary>
	private Coroutine showEffect;
	private GameObject effObj_Die;

	public void Enter (DoorNpcController entity, params object[] args)
	{
		UnitManager.instance.RemoveNpc(entity.selfController.protoID);
		entity.selfController.PlayAnimationByBool("isDeath", true);
		entity.selfController.PlayAnimationByTrigger("death");
		
		// Experience is given once per proto ID, tracked in the shared haveAddExp list.
		if(!PlayerAnimController.instance.haveAddExp.Contains(entity.selfController.protoID))
		{
			PlayerAnimController.instance.haveAddExp.Add(entity.selfController.protoID);
			
			panelFight.instance.SetExpSlider(entity.selfController.protoID,(int)EQuestTargetKind.Target_Object);
		}
		
		entity.selfController.PlayAudio(entity.selfController.SelfData.selfData.dieAudio,true);
		
		if (entity.selfController.SelfData.selfData.is_drop > 0)
		{
			Protoinstance_level levelBase = ProtoManager.instance.Protoinstance_levelMgrTable.get(SceneManager.instance.currentSceneId);
			// Levels of type 1 use the first-drop table; every other type uses the normal table.
			if (levelBase.type == 1)
			{
				entity.selfController.RandomDropItem(entity.selfController.SelfData.selfData.dropItems_first, entity.selfController.SelfData.selfData.dropItemsType_first);	
			}
			else
			{
				entity.selfController.RandomDropItem(entity.selfController.SelfData.selfData.dropItems, entity.selfController.SelfData.selfData.dropItemsType);
			}
			
			isEnter = false;
		}
	}
	public void Exit (DoorNpcController entity, params object[] args)
	{
	}

	public void FixedUpdate (DoorNpcController entity, params object[] args)
	{
	}

	public void LateUpdate (DoorNpcController entity, params object[] args)
	{
	}

	public void Remove (DoorNpcController entity, params object[] args)
	{
	}
	
	/// <summary>
	/// Waits half a second, then attaches the search effect at the NPC's origin with no rotation.
	/// </summary>
	private IEnumerator ShowEffect(DoorNpcController entity)
	{
		yield return new WaitForSeconds(0.5f);
		
		var effectObj = EffectManager.instance.GetInstance("Effect_sp_seek");
		effectObj.transform.parent = entity.transform;
		effectObj.transform.localPosition = Vector3.zero;
		effectObj.transform.rotation = Quaternion.identity;
		
		effObj_Die = effectObj;
	}

	public void Update (DoorNpcController entity, params object[] args)
	{
		if(entity.collider)
		{
			entity.collider.enabled = false;
		}
		if (entity.selfController.SelfData.selfData.is_drop > 0)
		{
			// Once the drop list for this NPC is present and empty, the effect is destroyed.
			if (effObj_Die != null && panelFight.instance.dieMonstorDropItems.ContainsKey(entity.selfController.protoID) && panelFight.instance.dieMonstorDropItems[entity.selfController.protoID].Count == 0)
			{
				UnityEngine.Object.Destroy(effObj_Die);
				effObj_Die = null;
			}
			if (entity.selfController && entity.selfController.GetDieCollider && entity.selfController.GetDieCollider.enabled)
			{
				if (entity.selfController.EnterDieTrigger())
				{
					isEnter = true;
					int dropCount = panelFight.instance.dieMonstorDropItems[entity.selfController.protoID].Count;
					// The button is shown only when items remain and the bag panel is closed;
					// otherwise it is hidden.
					if (!Singleton<UIManager>.instance.getUIPanelState("panelBagKB") && dropCount > 0)
					{
						panelFight.instance.SetSurveyBtnPos(2);
						panelFight.instance.SetDieMonstorInfo(entity.gameObject.transform.position, entity.selfController.protoID);
					}
					else
					{
						panelFight.instance.dieSurveyBtn.SetActive(false);
					}
				}
				else if (isEnter)
				{
					isEnter = false;
					panelFight.instance.dieSurveyBtn.SetActive(false);
					panelFight.instance.monstorID = 0;
				}
			}
			//如果怪物死亡动作播放完毕了
			if (entity.selfController)
			{
				// After the death collider exists and is enabled, the remaining steps are skipped.
				if (entity.selfController.GetDieCollider && entity.selfController.GetDieCollider.enabled)
				{
					return;
				}
				else if (entity.selfController.IsPlayAction("death") && entity.selfController.GetCurrActionPlayTime() > 0.9f)
				{
					entity.selfController.GetDieCollider = entity.selfController.AddBoxColliderAsChildrenBounds(entity.gameObject);
					entity.selfController.GetDieCollider.isTrigger = true;

					//播放死亡特效
					if(showEffect == null)
						showEffect = entity.StartCoroutine(ShowEffect(entity));
				}
			}
		}
	}
}

/// <summary>
/// Applies one hit taken from the first argument, then moves on at once. The NPC goes to die at
/// zero health or below, otherwise back to idle after a hurt trigger. The change happens inside
/// Enter, so the machine never stays in hurt.
/// </summary>
public class DoorNpc_hurt : IGFSMState<DoorNpcController>
{
	/// <summary>
	/// The first argument must be a LostHpInfo. isPlayHurt is set to false before LostHp is called,
	/// so LostHp gets it already cleared.
	/// </summary>
	public void Enter (DoorNpcController entity, params object[] args)
	{
		var info = GFSM<DoorNpcController>.GetArgs<LostHpInfo>(args, 0);
		info.isPlayHurt = false;
		entity.selfController.LostHp(info);
	
		if (info.hurtEffect != null && info.hurtEffect.Length > 0)
		{
			entity.selfController.PlayEffect(info.hurtEffect);
		}
		if (entity.selfController.SelfData.currentHp <= 0)
		{
			entity.ChangeState(DoorNpcController.State.DoorNpc_die);
		}
		else
		{
			info.hurtAudio = entity.selfController.SelfData.selfData.hurtAudio;
			entity.selfController.PlayAnimationByTrigger("SpeialHurt", true);
			// 恢复到待机状态
			entity.ChangeState(DoorNpcController.State.DoorNpc_idle);
		}
		// Set after both outcomes, whether the NPC died or went back to idle.
		PlayerAnimController.instance.isDoorHurt = true;
	}
	public void Exit (DoorNpcController entity, params object[] args)
	{
	}

	public void FixedUpdate (DoorNpcController entity, params object[] args)
	{
	}

	public void LateUpdate (DoorNpcController entity, params object[] args)
	{
	}

	public void Remove (DoorNpcController entity, params object[] args)
	{
	}

	public void Update (DoorNpcController entity, params object[] args)
	{
	}
}

/// <summary>
/// Resting state with no behaviour; the NPC stays here until a hit arrives.
/// </summary>
public class DoorNpc_idle : IGFSMState<DoorNpcController>
{
	public void Enter (DoorNpcController entity, params object[] args)
	{
	}

	public void Exit (DoorNpcController entity, params object[] args)
	{
	}

	public void FixedUpdate (DoorNpcController entity, params object[] args)
	{
	}

	public void LateUpdate (DoorNpcController entity, params object[] args)
	{
	}

	public void Remove (DoorNpcController entity, params object[] args)
	{

	}

	public void Update (DoorNpcController entity, params object[] args)
	{
	}
}
