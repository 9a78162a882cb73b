/*
 * Applies the timed hit points of a partner's skill. BeginAttack plays the skill effect and copies
 * the action's attackPointTime list. Each frame, Update counts every entry down by deltaTime, and
 * when an entry reaches zero, UpdateAttackTime applies hit point i: a buff for skill type 30,
 * otherwise a sector or rectangle area check, or a spawned item or bullet. Targets found in the
 * area check are passed to hurtTargetUnitControl.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartnerCompFight : CompFightRoot 
{
	private PartnerController _controller;
	private List<float> _curSkillPointTimeList = new List<float>();
	float tim =  0.5f;
	
	public PartnerController controller
	{
		get { return _controller; }
		set { _controller = value; }
	}
	
	public void BeginAttack()
	{
		this.playeSkillEffect(_controller.skillActionData, _controller);
		// The times are copied into a new list, so counting them down does not change
		// skillActionData.
		this._curSkillPointTimeList = new List<float>(_controller.skillActionData.attackPointTime.ToArray());
	}
	
	
	void Start () 
	{
	}
	
	void Update () {
		if (_curSkillPointTimeList != null && _curSkillPointTimeList.Count > 0 )
		{
			UpdateAttackTime(_curSkillPointTimeList, _controller.skillActionData);
		}
	}
	
	
	void UpdateAttackTime(List<float> attackTimeList, Protoskill_action curSkillActionData)
	{
		for ( int len = attackTimeList.Count, i = 0; i < len; ++i )
		{
			// Entries already below zero are skipped.
			if ( attackTimeList[i] < 0  ){
				continue;
			}
			
			attackTimeList[i] -= Time.deltaTime;
			// An entry of 0.5 at about 60 frames per second (deltaTime near 0.0167) fires around
			// the 30th frame.
			if ( attackTimeList[i] <= 0 ){
				if ( this._controller.skillData.type == 30 ) {
					this.Partner_PositiveSkill_AddBuff(i, curSkillActionData);
				} else {
					int attackPointType = curSkillActionData.attackPointType[i];
					List<UnitController> list = new List<UnitController>();
					List<UnitController> listBoxItem = new List<UnitController>();
					// Types 1 and 2 check NPCs and scene items separately with a sector or
					// rectangle of the action's range and offset. Type 3 spawns an item or bullet
					// and produces no hit lists.
					if ( attackPointType == 1 ){
	                    list = this.checkSectorUnitController(this._controller, curSkillActionData.range, 
						                                      curSkillActionData.offset, Singleton<UnitManager>.instance.NpcEntityList);

						listBoxItem = this.checkSectorUnitController(this._controller, curSkillActionData.range, 
						                                      curSkillActionData.offset, Singleton<UnitManager>.instance.SceneItemList);
					}else if( attackPointType == 2 ) {
						list = this.checkRectangleUnitController(this._controller, curSkillActionData.range,
						                                         curSkillActionData.offset, Singleton<UnitManager>.instance.NpcEntityList);
						
						listBoxItem = this.checkRectangleUnitController(this._controller, curSkillActionData.range, 
						                                      curSkillActionData.offset, Singleton<UnitManager>.instance.SceneItemList);
					}else if( attackPointType == 3 ) {
						Singleton<UnitManager>.instance.CreateSkillItemOrBullet(curSkillActionData, i, this._controller, this._controller.skillData);
					}
					
	                // NPCs take damage and then the buff. Scene items only take damage.
	                if (list != null && list.Count > 0){
						hurtTargetUnitControl(list, i, curSkillActionData);	
						hurtTargetUnitControl_AddBuff(list,i,curSkillActionData);
					}
					
					if(listBoxItem != null && listBoxItem.Count > 0) {
						hurtTargetUnitControl(listBoxItem, i, curSkillActionData);	
					}
				}
			}
		}
	}
	
	
	void hurtTargetUnitControl(List<UnitController> controllerList, int i, Protoskill_action curSkillActionData)
	{
		UnitController attacked;
		for (int j = 0; j < controllerList.Count; ++j){
			attacked = controllerList[j];
			if (attacked is NpcController){
				NpcController npcController = (NpcController)attacked;
				// NPCs whose npcInfo.type is 6 are skipped and take no damage.
				if (npcController.npcInfo.type == 6)
				{
					continue;
				}
				// Damage uses the main player's hero data and the partner item's level, with 4 as
				// the last argument.
				HeroData heroData = Singleton<HeroAttrMgr>.instance.getHeroData(ioo.unitManager.mainPlayer.playerEntityID);
				hurtTagetNpcControll((NpcController)attacked, i, curSkillActionData, heroData, _controller.skillData, _controller.GetCurItemData.level, 4);
			}
			else if (attacked is SceneItemController){
				SceneItemController itemController = attacked as SceneItemController;
				
				HeroData heroData = Singleton<HeroAttrMgr>.instance.getHeroData(ioo.unitManager.mainPlayer.playerEntityID);
				itemController.loseItemHp(curSkillActionData.Effect[i], heroData, this._controller);
			}
		}
	}
}
