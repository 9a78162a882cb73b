/*
 * Runs an NPC's combat: PrepareAttack turns a 1-based skill slot into table data, then either
 * plays an attack animation and records its cooldown, or, for a defense skill, sets an animator
 * bool and stores a DefenseData entry on the controller. Update calls BeginAttack each frame,
 * which counts down the skill's attack-point times and resolves hits, and then ticks the defense
 * timers and cooldowns. The CheckSkillPlayOver coroutine polls until the animator returns to "ide"
 * and then resets the flags. bPlayAction, isHurtAttack, curAttackTimeList, curNpcSkillData and
 * normalSkill are shared by these paths, so PrepareAttack must run before BeginAttack has anything
 * to process.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NpcCompFight : CompFightRoot {

	NpcController _controller;
	public NpcController controller {
		get { return _controller; }
		set { _controller = value; }
	}

	//当前技能动画
	string curSkillAnimatorName;
	//当前使用技能的数据
	public Protoskill_action curNpcSkillData;
	Protoskill normalSkill;
	/// <summary>
	/// Per-skill copy of the attack-point delays in seconds, one per hit, indexed alongside
	/// curNpcSkillData.attackPointType.
	/// </summary>
	List<float> curAttackTimeList;
	//以下三个bool变量必须同时使用
	[HideInInspector]
	public bool bPlayAction = false;
	[HideInInspector]
	public bool bPlaySkillEffect = false;
	/// <summary>
	/// Set by BeginAttack when any attack point still had a non-negative timer this frame; when it
	/// stays false, the attack data is cleared.
	/// </summary>
	bool bAllMinus;


	void Start(){

	}
	public void init(){
		
	}

	public bool GetCurrentbPlaySkillEffect(){
		return bPlaySkillEffect;
	}
	public string GetCurrentAttackAni(){
		return curSkillAnimatorName;
	}

	public void CastSkill(int skillNum){
		// Only prepares an attack while controller.state is 3 or 9; calls in any other state are
		// ignored.
		if(controller.state == 3 || controller.state == 9){
			PrepareAttack(skillNum);
		}
	}

	public bool GetIsHurtAttack(){
		return isHurtAttack;
	}
	public bool GetIsbPlayAction(){
		return bPlayAction;
	}

	[HideInInspector]
	public bool isHurtAttack = false;
	//第一步：设置当前释放的技能数据。
	public void CastHurtSkill(int skillNum){
		// Skips CastSkill's state check, and the flag lets BeginAttack process the skill even when
		// bPlayAction is false.
		PrepareAttack(skillNum);
		isHurtAttack = true;
	}


	void Update () {
		BeginAttack();
		DefenseTimeCheck();
		DefenseCdTimeCheck();
	}

	/// <summary>
	/// 防御时间计时器
	/// </summary>
	void DefenseTimeCheck(){
		// Only entries with IsTime and time left are counted down; on expiry DefenseOver gets a
		// nonzero SkillId, which takes its backrun branch.
		for(int i=0;i< controller.GetListDefense().Count;i++){
			if(controller.GetListDefense()[i].IsTime && controller.GetListDefense()[i].DefenseTime > 0f){
				controller.GetListDefense()[i].DefenseTime -= Time.deltaTime;
				if(controller.GetListDefense()[i].DefenseTime <= 0f){
					DefenseOver(controller.GetListDefense()[i].SkillId);
				}
			}
		}
	}

	/// <summary>
	/// 防御CD时间计时器
	/// </summary>
	void DefenseCdTimeCheck(){
		// Once DefenseOver sets IsStartCdTime, the entry is removed from the controller's list
		// when its CdTime reaches zero, so the defense skill can be cast again.
		for(int i=0;i< controller.GetListDefense().Count;i++){
			if(controller.GetListDefense()[i].IsStartCdTime && controller.GetListDefense()[i].CdTime > 0f){
				controller.GetListDefense()[i].CdTime -= Time.deltaTime;
				if(controller.GetListDefense()[i].CdTime <= 0f){
					controller.GetListDefense().Remove(controller.GetListDefense()[i]);
				}
			}
		}
	}

	/// <summary>
	/// 抵挡完毕
	/// </summary>
	public void DefenseOver(int skillid = 0){
		// Does nothing unless the NPC is currently defending.
		if(!controller.DefenseState)
			return;
		if(controller.presenter.IsPlayThisAction("Attack_defense")){
			controller.presenter.SetAnimatorBool("Attack_defense",false);
		}
		// A skill id of 0 means an external call ending the current defense, with no backrun; a
		// nonzero id comes from the timer and also starts backrun with state 1.
		if(skillid == 0){
			skillid = CurDefenseSkillId;
		}
		else{
			controller.presenter.SetAnimatorBool("backrun",true);
			controller.state = 1;
		}
		controller.DefenseState = false;
		DefenseData ddata = controller.GetDefenseData(skillid);
		if(ddata != null){
			ddata.DefenseTime = 0f;
			ddata.IsStartCdTime = true;
			CurDefenseSkillId = 0;
			if(ddata.EffectObj != null){
				Destroy(ddata.EffectObj.gameObject);
			}
			ddata.EffectObj = null;
		}
	}


	/// <summary>
	/// 释放技能的准备工作
	/// </summary>
	/// <param name="skillNum">Skill number.</param>
	public void PrepareAttack(int skillNum){
		if(controller.state == (int)UnitController.UnitState.Death){
			return;
		}
		// skillNum is 1-based: with a list of 4 skills, values 1 to 4 are valid and 2 selects
		// skill_list[1].
		if(skillNum > controller.npcInfo.skill_list.Count || controller.npcInfo.skill_list.Count == 0 ||skillNum <= 0){
			Debug.LogWarning("error: 模板ID为:"+controller.npcInfo.protoid+"的NPC技能列表越界!skillNum:"+skillNum);
			return;
		}
		int skillid = controller.npcInfo.skill_list[skillNum-1];
		normalSkill = Singleton<ProtoManager>.instance.ProtoSkillMgrTable.get(skillid);
		// While defending, no new skill is started, though normalSkill has already been replaced
		// above.
		if(controller.DefenseState)
			return;

		//技能表中是否防御技能
		if(normalSkill.skill_defense!=0){
			controller.DefenseState = true;
		}

		//从技能表中获取技能配置动作id，用于获取技能动作和技能动作
			int actionGroupId = normalSkill.action_group_1[0];
			//从技能动作表中获取数据
			curNpcSkillData = Singleton<ProtoManager>.instance.ProtoSkill_actionMgrTable.get(actionGroupId);
			// With no action_id the slot number picks the animation, so slot 3 gives
			// "Attack_skill03"; action_id 13 gives "Attack_defense".
			if(curNpcSkillData.action_id == 0){
				curSkillAnimatorName = getSkillAnimatorName(skillNum);
			}else{
				curSkillAnimatorName = getSkillAnimatorName(curNpcSkillData.action_id);
			}
		// 当前动画正在播放的技能和释放的技能是一样的,终端播放动作的优先级不够，由服务器自动播放
		if(controller.presenter.IsPlayThisAction(curSkillAnimatorName) && curSkillAnimatorName != "Attack_defense"){
			return;
		}
		// 播放技能需要的数据
		curAttackTimeList = new List<float>(curNpcSkillData.attackPointTime.ToArray());
		controller.SetSkillID_SkillActionID(skillid,curNpcSkillData.id);
		Vector3 dirVector = Singleton<UnitManager>.instance.mainPlayer.transform.position - transform.position;
		// Cooldown is the base time plus a random extra; base 5 and random 2 give a value between
		// 5 and 7.
		float cdtime = normalSkill.skill_cdTime + Random.Range(0f,normalSkill.skill_randomcdTime);
		if(normalSkill.skill_defense == 0){
			//不是防御战技则播放
			controller.presenter.playAciton(curSkillAnimatorName);
			//添加技能cd到冷却列表
			controller.SetCdTime(skillid,cdtime);
		}else{
			if(controller.state == (int)UnitController.UnitState.Death){
				return;
			}
			controller.presenter.SetAnimatorBool(curSkillAnimatorName,true);
			DefenseData ddata = new DefenseData();
			ddata.SkillId = normalSkill.id;
			ddata.CdTime = cdtime;
			// A negative skill_defense gives a defense with no timer: IsTime is false, so
			// DefenseTimeCheck never counts down its DefenseTime of 100, and it lasts until
			// DefenseOver is called.
			if(normalSkill.skill_defense < 0){
				ddata.IsTime = false;
				ddata.DefenseTime = 100f;
			}else{
				ddata.IsTime = true;
				ddata.DefenseTime = normalSkill.skill_defense;
			}
			// The cooldown does not run during the defense; DefenseOver starts it.
			ddata.IsStartCdTime = false;
			//获取技能特效
			if(curNpcSkillData.attackEffect.Count>0){
				ddata.EffectObj = GetGameObjEffect(curNpcSkillData.attackEffect[0], controller).gameObject;
			}else{
				ddata.EffectObj = null;
			}
			controller.SetDefenseData(ddata);
			CurDefenseSkillId = ddata.SkillId;
			CurBreakDefenseSkillId = normalSkill.skill_breakdefense;
		}
		
		bPlayAction = true;
		controller.isStartTime = true;
		//监控技能是否播放完毕
		StartCoroutine("CheckSkillPlayOver");
	}

	/// <summary>
	/// 检查技能是否播放完毕。
	/// </summary>
	/// <returns>The skill play over.</returns>
	IEnumerator CheckSkillPlayOver(){
		// Checks once per frame end; instead of looping, it starts a fresh copy of itself until
		// "ide" is playing.
		yield return new WaitForEndOfFrame();
		if(controller.presenter.IsPlayThisAction("ide")){
			ClearData_SkillPlayOver();
		}else{
			StartCoroutine("CheckSkillPlayOver");
		}
	}

	/// <summary>
	/// With bSkyStateBreak true, controller.state is left as it is.
	/// </summary>
	public void ClearData_SkillPlayOver(bool bSkyStateBreak = false){
		bPlayAction = false;
		isHurtAttack = false;
		//防止技能没播放完就死了，状态为死复位设置导致动画播放出现’Idle->Idle’
		if(!bSkyStateBreak)
			controller.state = (int)UnitController.UnitState.Idle;
	}

	/// <summary>
	/// 因服务器技能取消而停止这个协程。
	/// </summary>
	public void Stop_CheckSkillPlayOver(){
		StopCoroutine("CheckSkillPlayOver");
		ClearData_SkillPlayOver(true);
	}


	/// <summary>
	/// 获取技能动作名称
	/// </summary>
	/// <returns>The skill animator name.</returns>
	/// <param name="skillid">Skillid.</param>
	string getSkillAnimatorName(int skillid){
		// Slots 1 to 12 map to Attack_skill01 to Attack_skill12, 13 maps to the defense animation,
		// and anything else gives an empty name.
		switch(skillid){
		case 1:
			return "Attack_skill01";
		case 2:
			return "Attack_skill02";
		case 3:
			return "Attack_skill03";
		case 4:
			return "Attack_skill04";
		case 5:
			return "Attack_skill05";
		case 6:
			return "Attack_skill06";
		case 7:
			return "Attack_skill07";
		case 8:
			return "Attack_skill08";
		case 9:
			return "Attack_skill09";
		case 10:
			return "Attack_skill10";
		case 11:
			return "Attack_skill11";
		case 12:
			return "Attack_skill12";
		case 13:
			return "Attack_defense";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// 创建防御技能特效
	/// </summary>
	/// <returns>The defense effect.</returns>
	GameObject CreateDefenseEffect(Protoskill skilldata){
		return null;
	}


	int CurDefenseSkillId = 0;
	[HideInInspector]
	public int CurBreakDefenseSkillId = 0;

	/// <summary>
	/// 开始释放技能
	/// </summary>
	public void BeginAttack(){
		if(controller.state == (int)UnitController.UnitState.Death){
			return;
		}
		if(controller.DefenseState)
			return;

		if(bPlayAction || isHurtAttack){
			// Timers only run while the animator is actually playing this skill's animation.
			if(!controller.presenter.IsPlayThisAction(curSkillAnimatorName)){
				return;
			}
			// A skill with no attack points just drops its flags, with no effect or damage.
			if(curAttackTimeList == null || curAttackTimeList.Count == 0){
				bPlayAction = false;
				isHurtAttack = false;
				return;
			}
			// 播放技能特效
			if(!bPlaySkillEffect){
				if(controller.presenter.IsPlayThisAction(curSkillAnimatorName)){
					bPlaySkillEffect = true;
					playeSkillEffect(curNpcSkillData, controller);
				}
			}
			bAllMinus = false;
			// curAttackTimeList 可以不为空了
			for(int i=0, c=curAttackTimeList.Count; i<c; i++){
				if(controller.state == (int)UnitController.UnitState.Death){
					return;
				}
				// While a hurt animation plays, the countdown pauses for this frame.
				if(controller.presenter.currAni.ToLower().Contains("hurt")&&controller.presenter.IsPlayThisAction(controller.presenter.currAni)){
					break;
				}

				// Entries below zero have already fired. With times 0.3 and 0.8, the first hit
				// lands after 0.3 s and the second after 0.8 s; the frame after both are negative,
				// bAllMinus stays false and the data is cleared.
				if(curAttackTimeList[i] < 0f) {
					continue;
				}
				bAllMinus = true;
				curAttackTimeList[i] -= Time.deltaTime;
				if(curAttackTimeList[i] <= 0f){
					//造成伤害
					int atkType = curNpcSkillData.attackPointType[i];
					List<UnitController> enemylist = new List<UnitController>();
					// 小于等于0视为玩家
					Dictionary<long,UnitController> listplayer = new Dictionary<long, UnitController>();
						// The main player is always a candidate, under key 0.
						listplayer.Add(0, Singleton<UnitManager>.instance.mainPlayer);
					//判断是不是群体技能
					bool IsAllTargetType = false;
					// Target types 1 and 3 also add every other NPC except this one and type 6.
					if(normalSkill.targetType == 3 || normalSkill.targetType == 1){
						IsAllTargetType = true;
						//添加非自己的npc
						foreach(var item in ioo.unitManager.NpcEntityList){
							NpcController npcc = (NpcController)item.Value;
							if(npcc.npcEntityId != controller.npcEntityId && npcc.npcInfo.type != 6)
							//不添加自己
								listplayer.Add(npcc.npcEntityId, npcc);
						}
					}
					//1 扇型 2 矩形 3 球
					if(atkType == 1){
						enemylist = checkSectorUnitController(controller,curNpcSkillData.range, curNpcSkillData.offset, listplayer);
					}else if(atkType == 2){
						enemylist = checkRectangleUnitController(controller,curNpcSkillData.range, curNpcSkillData.offset, listplayer);
					}else if(atkType == 3){
						// 英雄中的技能资源路径是配置好的，因技能配置杂，导致出现技能特效跟实际攻击范围（球）不同的情况，只能自行优化
						Singleton<UnitManager>.instance.CreateSkillItemOrBullet(curNpcSkillData, i, controller, normalSkill, 0, PlayerCompFight.PlayerSkillType.None);
					}
					//是否造成伤害
					if(enemylist!=null && enemylist.Count != 0){
						// For group skills each hit unit is damaged by its kind; otherwise any hit
						// damages only the main player, once.
						if(IsAllTargetType == true){
							foreach(UnitController basec in enemylist){
								if(basec is NpcController){
									//npc
									hurtTagetNpcControll((NpcController)basec, i, curNpcSkillData, null, normalSkill, 1, 5, controller);
								}else if(basec is PlayerController){
									hurtTargetPlayerControl(i, curNpcSkillData, controller, normalSkill, ioo.unitManager.mainPlayer.heroData, null);
									hurtTargetPlayerControl_AddBuff(i, curNpcSkillData);
								}
							}
						}else{
							hurtTargetPlayerControl(i, curNpcSkillData, controller, normalSkill, ioo.unitManager.mainPlayer.heroData, null);
							hurtTargetPlayerControl_AddBuff(i, curNpcSkillData);
						}
					}
				}
			}
			if(!bAllMinus){
				//必须清数据，不然会死循环
				ClearAttackData();
			}
		}
	}

	/// <summary>
	/// Ends the current skill: flags, timers, skill data and the controller's skill ids all reset,
	/// so BeginAttack stops processing.
	/// </summary>
	public void ClearAttackData(){
		bPlayAction = false;
		isHurtAttack = false;
		bPlaySkillEffect = false;
		if(curAttackTimeList != null){
			curAttackTimeList.Clear();
		}
		curNpcSkillData = null;
		controller.SetSkillID_SkillActionID(0,0);
	}
	
	/// <summary>
	/// Destroys the current effect object, if any, before clearing the attack state.
	/// </summary>
	public void BreakAttack(){
		if(CurEffect != null)
		{	
			Destroy(CurEffect.gameObject);
			CurEffect = null;
		}
		ClearAttackData();
	}
}
