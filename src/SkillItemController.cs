/*
 * Drives one spawned skill object through its short life: flying, hitting and removing itself.
 * Awake fills the cached GameObject and Transform, then adds a SkillItemCompFight and a
 * SkillItemTriggerCheck on the child collider that routes trigger events back here. initHurtInfo
 * must run next: it stores the skill action data and sets both the lifetime and the tween's travel
 * from the action's range values. OnTriggerEnter picks a damage path from the collided layer and
 * userType, and records struck NPCs in HitUnitList so each is hurt once. Update counts the
 * lifetime down and asks UnitManager to destroy the object by EntityId.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Extends UnitController so Awake can call the inherited _awake to fill _obj and _trans before
/// _initInternal reads _obj.
/// </summary>
public class SkillItemController : UnitController
{
    /// <summary>
    /// 技能物体战斗器
    /// </summary>
    protected SkillItemCompFight _fighter;
	
	//技能物体   战斗器
	public SkillItemCompFight fighter
	{
		get
		{
			return this._fighter;
		}
	}
	
	
	/// <summary>
	/// 技能实例的entity ID
	/// </summary>
	public uint EntityId;
	/// <summary>
	/// Found on a child in _initInternal; initHurtInfo then sets its duration and its target z.
	/// </summary>
	public TweenPosition tweenPosScript;
    /// <summary>
    /// 物体的配置信息
    /// </summary>
    private Protoskill_action _skillActionData;
    /// <summary>
    /// Index into the action's per-hit arrays, such as Effect, passed to every fighter damage call.
    /// </summary>
    private int _skillActionDataIndex;
    /// <summary>
    /// 技能的ID
    /// </summary>
    private Protoskill _skillInfo;
    /// <summary>
    /// 播放者的entityid
    /// </summary>
    private ulong _playerId;
    /// <summary>
    /// 技能的等级
    /// </summary>
    private int _skillLevel;
    /// <summary>
    /// 使用者的类型 1 玩家在使用
    /// </summary>
    public int userType;

    /// <summary>
    /// Holds the NpcEntityList count, not health: it is set before and after each enemy search.
    /// </summary>
    public int lastNpcCount;//NPC血量

    /// <summary>
    /// Gathered in Start; OnDestroy destroys each trail's mMeshObj.
    /// </summary>
    private Xft.XWeaponTrail[] mXWeaponList;

    private SkillItemTriggerCheck checkScript;

    /// <summary>
    /// Its deadTime is the remaining lifetime in seconds, set in initHurtInfo and counted down in
    /// Update.
    /// </summary>
    public skillItemLocalData LocalData = new skillItemLocalData();

    /// <summary>
    /// Relies on Awake having created _fighter. It does not call the base init, so no
    /// CharacterController is added to skill objects.
    /// </summary>
    public override void init(ulong nEntityID,int protoID=0)
    {
        EntityId = (uint)nEntityID;
        _fighter.init();
    }


	/// <summary>
	/// Only the three Thump values matter here: they clear an NPC's bDefence after damage.
	/// </summary>
	private PlayerCompFight.PlayerSkillType _skillType;//技能的类型--为了怪物打玩家  打出多段伤害
	/// <summary>
	/// range[1] serves as both lifetime and tween duration, and range[0] becomes the tween's end z;
	/// e.g. range[0]=12, range[1]=0.5 makes the object move to z=12 over 0.5 s and expire after
	/// about 0.5 s. Must run before any trigger fires, since OnTriggerEnter reads these fields.
	/// </summary>
	public void initHurtInfo(Protoskill_action skillAction, int index, ulong playerEntityId, int playerOrNpc, Protoskill SkillInfo, int skillLevel, PlayerCompFight.PlayerSkillType skillType = PlayerCompFight.PlayerSkillType.None)
	{
		this._skillActionData = skillAction;
		this._skillActionDataIndex = index;
		LocalData.deadTime = _skillActionData.range[1];
		this._playerId = playerEntityId;
        this.userType = playerOrNpc;
		tweenPosScript.duration = skillAction.range[1];//射击类型的时间

           

		this._skillInfo = SkillInfo;
		this._skillLevel = skillLevel;
		
		// Keeps the existing target x and y, so only the z coordinate changes.
		tweenPosScript.to = new Vector3(tweenPosScript.to.x,tweenPosScript.to.y, skillAction.range[0]);
		this._skillType = skillType;
	}

    /// <summary>
    /// Returns early when _obj is null, leaving _fighter and checkScript unset. The forwarding
    /// script goes on the first collider found among the children, so triggers from that child
    /// still reach OnTriggerEnter here.
    /// </summary>
    void _initInternal()
    {
        if (this._obj == null)
        {
            return;
        }
        _fighter = this._obj.AddComponent<SkillItemCompFight>();
        this._fighter.controller = this;
        tweenPosScript = this._obj.GetComponentInChildren<TweenPosition>();
        UnityEngine.Collider collider = this._obj.GetComponentInChildren<Collider>();
        checkScript = collider.gameObject.AddComponent<SkillItemTriggerCheck>();
        checkScript.controller = this;
    }
    public SkillItemTriggerCheck skillCheck
    {
        get { return checkScript; }
    }
    /// <summary>
    /// _awake must come first because _initInternal reads _obj.
    /// </summary>
    void Awake()
    {
        _awake();
        this._initInternal();
    }
    // Use this for initialization
    void Start()
    {
        mXWeaponList = this.gameObject.GetComponentsInChildren<Xft.XWeaponTrail>();
    }
    /// <summary>
    /// 是否已经攻击
    /// </summary>
    private List<UnitController> HitUnitList = new List<UnitController>();
    /// <summary>
    /// 碰撞处理
    /// </summary>
    /// <param name="coll"></param>
    public void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.layer == LayerMask.NameToLayer("Enemy") && (this.userType == 1 || this.userType == 3))//碰撞到的是Npc或者Boss||我方宠物碰撞到的是Npc或者Boss
        {
            //碰撞的是npc  对npc造成损失
            // npc取出
            lastNpcCount = Singleton<UnitManager>.instance.NpcEntityList.Count;
            foreach(KeyValuePair<long,UnitController> unit in Singleton<UnitManager>.instance.NpcEntityList )
            {
                // The count is taken just before the search, so it stops only if the NPC list
                // grows during it, and the count is refreshed after the loop.
                if(lastNpcCount < Singleton<UnitManager>.instance.NpcEntityList.Count)
                   break;
            

                if(unit.Value.gameObject == coll.gameObject)
                {
                    // A repeat hit returns from the whole handler, not just from this NPC.
                    if(HitUnitList.Count != 0)
                    {
                        foreach(UnitController hitUnit in HitUnitList)
                        {
                            if(hitUnit == unit.Value)
                                return;
                        }
                    }

                    NpcController nc = (NpcController)unit.Value;


                    // NPCs of type 6 take no damage or buff, yet are still added to HitUnitList
                    // and can still end a single-hit object below.
                    if (userType == 1 && nc.npcInfo.type != 6) {
                        HeroData hdata = Singleton<HeroAttrMgr>.instance.AllHeroData[_playerId];
                        fighter.hurtTagetNpcControll((NpcController)unit.Value, _skillActionDataIndex, _skillActionData, hdata, _skillInfo, _skillLevel, 1, null);
                        // Defence is cleared only after the damage call has run with it still set.
                        if (_skillType == PlayerCompFight.PlayerSkillType.Skill_Thump1 || _skillType == PlayerCompFight.PlayerSkillType.Skill_Thump2 || _skillType == PlayerCompFight.PlayerSkillType.Skill_Thump3)
                        {
                            if (nc.bDefence)
                                nc.bDefence = false;
                        }
                        List<UnitController> buffTargets = new List<UnitController>();
                        buffTargets.Add(nc);
                        fighter.hurtTargetUnitControl_AddBuff(buffTargets, _skillActionDataIndex, _skillActionData);
                    } else if (userType == 3 && nc.npcInfo.type != 6) {//宠物碰撞到NPC
                        // For pets, _playerId is an item id; that item's heroid selects the
                        // HeroData used for damage.
                        msg_class.itemdata itemData =Singleton<ItemManager>.instance.GetItemDataFromItemID((long)_playerId);//id通过pet      ItemID   找到debris   里面得hero  rateBase  转换demage 
                        HeroData hdata = Singleton<HeroAttrMgr>.instance.AllHeroData[(uint)itemData.heroid];
                        fighter.hurtTagetNpcControll((NpcController)unit.Value, _skillActionDataIndex, _skillActionData, hdata, _skillInfo, _skillLevel, 3, null);
                        List<UnitController> buffTargets = new List<UnitController>();
                        buffTargets.Add(nc);
                        fighter.hurtTargetUnitControl_AddBuff(buffTargets, _skillActionDataIndex, _skillActionData);
                    }

                    HitUnitList.Add(unit.Value);

                    // A range[4] of 0 makes the object single-hit: it is destroyed on its first
                    // NPC contact.
                    if(_skillActionData.range[4] == 0)
                    {
                        Singleton<UnitManager>.instance.DestorySkillItemOrbullet(EntityId);
                    }
                }
            }
            lastNpcCount = Singleton<UnitManager>.instance.NpcEntityList.Count;
        }
        else if (coll.gameObject.layer == LayerMask.NameToLayer("Player") && this.userType == 2)//碰撞到的是玩家local
        {
            //碰撞到的是主玩家
            NpcController npc = Singleton<UnitManager>.instance.getNpcUnitController((long)this._playerId);

            //为了让方向正确  有问题的 
            Vector3 vec = new Vector3(Singleton<UnitManager>.instance.mainPlayer.trans.position.x - this.checkScript.transform.position.x, 0, Singleton<UnitManager>.instance.mainPlayer.trans.position.z - this.checkScript.transform.position.z).normalized;
            // An angle above 90 means the main player is behind the object's forward, so the
            // reversed forward is passed as the hit direction; e.g. a player straight behind gives
            // 180 and gets -forward.
            float angle = Vector3.Angle(vec, this.transform.forward);
            if (angle > 90){
                fighter.hurtTargetPlayerControl(_skillActionDataIndex,_skillActionData,npc,_skillInfo,-this.transform.forward,ioo.unitManager.mainPlayer.heroData);
            }else{
                fighter.hurtTargetPlayerControl(_skillActionDataIndex,_skillActionData,npc,_skillInfo,this.transform.forward,ioo.unitManager.mainPlayer.heroData);
            }
            
            fighter.hurtTargetPlayerControl_AddBuff(_skillActionDataIndex,_skillActionData);
            if(_skillActionData.range[4] == 0)
            {
                Singleton<UnitManager>.instance.DestorySkillItemOrbullet(EntityId);
            }
        }
        else if (coll.gameObject.layer == LayerMask.NameToLayer("SceneItem") && this.userType == 1)//碰撞到的是场景物体
        {
            // Effect at this object's index is the amount handed to loseItemHp along with the
            // caster's HeroData.
            foreach(KeyValuePair<long,UnitController> unit in Singleton<UnitManager>.instance.SceneItemList )
            {
                if(unit.Value.gameObject == coll.gameObject)
                {
                    SceneItemController itemC= (SceneItemController)unit.Value;
                    HeroData hdata=Singleton<HeroAttrMgr>.instance.AllHeroData[ _playerId];
                    itemC.loseItemHp(_skillActionData.Effect[_skillActionDataIndex],hdata,this);
					
					if(_skillActionData.range[4] == 0)
					{
						Singleton<UnitManager>.instance.DestorySkillItemOrbullet(EntityId);
					}
                }
            }
        }

        else if(coll.gameObject.layer == LayerMask.NameToLayer("bulletCollider"))
        {
            // Only actions with bulletCanBlocked set to 1 are destroyed by bulletCollider objects;
            // others pass through.
            if(_skillActionData.bulletCanBlocked == 1)
            {
                Singleton<UnitManager>.instance.DestorySkillItemOrbullet(EntityId);
            }
        }


        else if(coll.gameObject.layer == LayerMask.NameToLayer("Enemy") && this.userType == 2)//我方宠物碰撞到敌方            主角碰撞到突然消失boss1001  地图上boss1002
        {
            // Only skills whose targetType is 1 or 3 hurt enemies on this path; no HeroData is
            // passed, and the caster NPC found by _playerId is given instead.
            if(_skillInfo.targetType == 1 || _skillInfo.targetType == 3)
            {
                //碰撞的是npc  对npc造成损失
                // npc取出
                lastNpcCount = Singleton<UnitManager>.instance.NpcEntityList.Count;
                foreach(KeyValuePair<long,UnitController> unit in Singleton<UnitManager>.instance.NpcEntityList )
                {
                    if(lastNpcCount < Singleton<UnitManager>.instance.NpcEntityList.Count)
                       break;
                
                    if(unit.Value.gameObject == coll.gameObject)
                    {
                        if(HitUnitList.Count != 0)
                        {
                            foreach(UnitController hitUnit in HitUnitList)
                            {
                                if(hitUnit == unit.Value)
                                    return;
                            }
                        }

                        NpcController nc = (NpcController)unit.Value;
                        if(nc.npcInfo.type != 6)
                        {
                            NpcController npc = Singleton<UnitManager>.instance.getNpcUnitController((long)this._playerId);
                            fighter.hurtTagetNpcControll((NpcController)unit.Value, _skillActionDataIndex, _skillActionData, null, _skillInfo, _skillLevel, 2, npc);
                            List<UnitController> buffTargets = new List<UnitController>();
                            buffTargets.Add(nc);
                            fighter.hurtTargetUnitControl_AddBuff(buffTargets, _skillActionDataIndex, _skillActionData);
                        }
                        HitUnitList.Add(unit.Value);

                        if(_skillActionData.range[4] == 0)
                        {
                            Singleton<UnitManager>.instance.DestorySkillItemOrbullet(EntityId);
                        }

                    }
                }
                lastNpcCount = Singleton<UnitManager>.instance.NpcEntityList.Count;
            }
           
        }
    }
    /// <summary>
    /// Left empty; SkillItemTriggerCheck still forwards exit events here.
    /// </summary>
    public void OnTriggerExit(Collider coll)
    {
    }


    /// <summary>
    /// Null entries are skipped before their mesh objects are destroyed with this skill object.
    /// </summary>
    void OnDestroy(){
        for(int i=0;i<mXWeaponList.Length;i++){
            if(mXWeaponList[i]!=null){
                Destroy( mXWeaponList[i].mMeshObj);
            }
           
        }
           
    }
    // Update is called once per frame
	void Update()
	{
		// With deadTime 0.5 at 60 frames per second, about 30 frames pass before it goes negative.
		// After that, destruction is requested on every frame until the object is gone.
		if (LocalData.deadTime >= 0)
		{
			LocalData.deadTime -= Time.deltaTime;
		}
		else
		{
			Singleton<UnitManager>.instance.DestorySkillItemOrbullet(EntityId);
		}
	}
}


/// <summary>
/// 技能碰撞器
/// </summary>
public class SkillItemTriggerCheck : MonoBehaviour
{
	/// <summary>
	/// Set by _initInternal; both trigger callbacks dereference it.
	/// </summary>
	private SkillItemController _controller;
	
	public SkillItemController controller
	{
		set
		{
			this._controller = value;
		}
		
		get
		{
			return this._controller;
		}
	}
	
	/// <summary>
	/// Lets a collider on a child object deliver its trigger events to the controller on the root.
	/// </summary>
	void OnTriggerEnter(Collider coll)
	{
		this.controller.OnTriggerEnter(coll);
	}
	
	void OnTriggerExit(Collider coll)
	{
		this.controller.OnTriggerExit(coll);
	}
}
