/*
 * Drives one scene item, such as gold, pickups and destructible props, from the npc table row
 * picked by protoid. Awake adds the fight and present components to _obj; init then resolves
 * protoid, loads the row and hit count, initialises both components and starts the first resident
 * effect. Trigger callbacks handle player pickups and the gold-attract radius, loseItemHp counts
 * hits down to death with staged hurt animations and effects, and Update ties the animator to
 * IsRender, pulls attracted gold and runs the post-death timer. The static events are shared by
 * every instance, so subscribers receive the item as the argument.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Per-instance mutable state: AttackTimes is the hits left, deadTime counts down after the last
/// hit, and AttackInterval is reset from the table on each counted hit.
/// </summary>
public class SceneItemLocalData
{
    public int AttackTimes;
    public float deadTime;
    public float AttackInterval;
}

public class SceneItemController : UnitController
{
    public delegate void PassSucceed();
    /// <summary>
    /// Static events fire for every scene item: Succeed only on the last hit of a
    /// destructible_NoAction item while the new-hand panel is open, OnEnterTrigger on player
    /// contact or gold collection, OnDead on the last hit.
    /// </summary>
    public static event PassSucceed Succeed;
    public static event System.Action<SceneItemController> OnEnterTrigger;
    public static event System.Action<SceneItemController> OnDead;

    /// <summary>
    /// Shock strength passed to presentShock on each hit that does not kill the item.
    /// </summary>
    const float SCENEITEM_RECEIVE_ATTACK_SHOCK_SWINGE = 0.05f;
    protected SceneItemCompFight _fighter;
    public SceneItemCompFight fighter
    {
        get { return _fighter; }
    }
    protected SceneItemCompPresent _presenter;
    public SceneItemCompPresent presenter
    {
        get { return _presenter; }
    }


    public int protoid;
    public Protonpc SceneItemInfo;
     

    public SceneItemLocalData LocalData = new SceneItemLocalData();

    [HideInInspector]
    public SkinnedMeshRenderer render;
    [HideInInspector]
    public SkinnedMeshRenderer[] renderMeshs;

    private GoldRotation _GoldRotScript;
    private bool _bNeedFlyToPlayer = false;
    private Collider collider;
    private string _EatGoldEffect = "Effect_SP_chijingbi";

    private int _EatScoreEffect = 500;
    private int _EatTimeEffect = 501;

    private int _eatHPEffectID = 20;
    private int _eatAngryEffectID = 19;

    /// <summary>
    /// Resident effect objects keyed by effect id; loseItemHp hides an entry when its stage is
    /// passed and the matching CanCut flag is 1.
    /// </summary>
    public Dictionary<int, GameObject> Dict_residentEffect = new Dictionary<int, GameObject>();

    /// <summary>
    /// Components are created here so that init, which calls _fighter.init and _presenter.init,
    /// finds them.
    /// </summary>
    void Awake()
    {
        _awake();
        _initInternal();
    }
    /// <summary>
    /// Gold caches its GoldRotation; destructible types and packageBox copy their hit count and
    /// death timer from the table. Every other type keeps LocalData at its defaults, with
    /// AttackTimes 0.
    /// </summary>
    void _initSceneItemData()
    {
        SceneItemInfo = Singleton<ProtoManager>.instance.ProtoNpcMgrTable.get(protoid);
        collider = GetComponent<Collider>();

        switch (SceneItemInfo.type)
        {
            case (int)Global.SceneItemType.gold:
                _GoldRotScript = GetComponent<GoldRotation>();
                break;
            case (int)Global.SceneItemType.destructible_NoAction:
            case (int)Global.SceneItemType.destructible_Action_2:
            case (int)Global.SceneItemType.destructible_NoReborn:
            case (int)Global.SceneItemType.destructible_Action:
            case (int)Global.SceneItemType.destructible_LaterReborn:
            case (int)Global.SceneItemType.packageBox:
                LocalData.AttackTimes = SceneItemInfo.attack_times;
                LocalData.deadTime = SceneItemInfo.deadTime;
                break;
        }
    }

    /// <summary>
    /// A non-zero protoID wins; with 0 the proto id is read from the object table by entity id. The
    /// table row must load before the resident effect check, and the first SkinnedMeshRenderer
    /// found gets a WillRenderGameObject pointing back here.
    /// </summary>
    public override void init(ulong nEntityID,int protoID=0)
    {
        protoid = protoID != 0 ? protoID : Singleton<ProtoManager>.instance.ProtoNpc_ObjcetMgrTable.get((long)nEntityID).protoid;
        _initSceneItemData();
        _fighter.init();
        _presenter.init();

        render = GetComponentInChildren<SkinnedMeshRenderer>();
        renderMeshs = GetComponentsInChildren<SkinnedMeshRenderer>();
        if (render != null)
        {
            WillRenderGameObject wrGameObject = render.gameObject.AddComponent<WillRenderGameObject>();
            wrGameObject.controller = this;
        }
        if(SceneItemInfo.residentEffect.Count>0)
            fighter.playeSkillEffect(this, SceneItemInfo.residentEffect[0]);
    }

    /// <summary>
    /// Does nothing when _obj is null, leaving _fighter and _presenter unset.
    /// </summary>
    void _initInternal()
    {
        if (_obj == null)
        {
            return;
        }

        _fighter = _obj.AddComponent<SceneItemCompFight>();
        _fighter.controller = this;
        _presenter = _obj.AddComponent<SceneItemCompPresent>();
        _presenter.controller = this;

    }



    #region unit event
    void addBloodSphere()//血球
    {
        Debug.LogWarning("血球特效ID ： " + SceneItemInfo.dead_effect);
        _fighter.playeSkillEffect(Singleton<UnitManager>.instance.mainPlayer, SceneItemInfo.dead_effect);
    }
    void addAngrySphere()
    {
        _fighter.playeSkillEffect(Singleton<UnitManager>.instance.mainPlayer, SceneItemInfo.dead_effect);
    }
    void AddScoreSceneItem()
    {
        _fighter.playeSkillEffect(Singleton<UnitManager>.instance.mainPlayer, _EatScoreEffect);
    }
    void AddTimeSceneItem()
    {
        _fighter.playeSkillEffect(Singleton<UnitManager>.instance.mainPlayer, _EatTimeEffect);
    }
    /// <summary>
    /// Collecting gold plays the pickup effect at the item and adds one coin to the fight counter
    /// and the extra-gold hint.
    /// </summary>
    void AddGoldSceneItem()
    {
        playSceneItemEffect(_EatGoldEffect);
        Singleton<panelFight>.instance.SetScore(6, 1, 0, 1);
        Singleton<PanelFightCounter>.instance.UpdateMoneyNum(1);
        Singleton<panelFightFunction>.instance.ShowExtraGoldHint(1);
    }
    /// <summary>
    /// Empty names are skipped. The prefab from the effect manager is cloned at this item's
    /// position and rotation with unit scale and no parent, so it stays where the item was; a
    /// missing prefab is only logged.
    /// </summary>
    void playSceneItemEffect(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        GameObject pb = ioo.efectManager.Get(name);
        if (pb)
        {
            GameObject g = Instantiate(pb) as GameObject;
            g.transform.rotation = Quaternion.identity;
            g.transform.localScale = Vector3.one;
            g.transform.position = transform.position;
            g.transform.rotation = transform.rotation;
            g.transform.parent = null;
        }
        else
        {
            NGUIDebug.Log(" SceneItemController ---> playSceneItemEffect()  EffectName: \""+name+"\" is Null ");
        }
    }

    /// <summary>
    /// Player contact runs the pickup action for gold, time, score, anger and blood items, then
    /// raises OnEnterTrigger for any item type. Touching a "GoldCheck" collider arms the pull
    /// toward the player for gold and shows the attract effect when the fight panel exists.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            switch (SceneItemInfo.type)
            {
                case (int)Global.SceneItemType.gold:
                    AddGoldSceneItem();
                    break;
                case (int)Global.SceneItemType.addTime:
                    AddTimeSceneItem();
                    break;
                case (int)Global.SceneItemType.addScore:
                    AddScoreSceneItem();
                    break;
                case (int)Global.SceneItemType.addAngry:
                    addAngrySphere();
                    break;
                case (int)Global.SceneItemType.addblood:
                    addBloodSphere();
                    break;
            }

            if (OnEnterTrigger != null)
            {
                OnEnterTrigger(this);
            }
        }
        if (coll.tag == "GoldCheck")
        {
            switch (SceneItemInfo.type)
            {
                case (int)Global.SceneItemType.gold:
                    _bNeedFlyToPlayer = true;
                    if (Singleton<panelFightFunction>.instance != null)
                    {
                        Singleton<panelFightFunction>.instance.ShowAttractGoldEffect();
                    }
                    break;
                case (int)Global.SceneItemType.destructible_Action:
                case (int)Global.SceneItemType.destructible_Action_2:
                case (int)Global.SceneItemType.destructible_NoAction:
                    break;
            }
        }
    }
    /// <summary>
    /// Leaving the "GoldCheck" collider stops the gold pull; other types ignore it.
    /// </summary>
    void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "GoldCheck")
        {
            switch (SceneItemInfo.type)
            {
                case (int)Global.SceneItemType.gold:
                    _bNeedFlyToPlayer = false;
                    break;
                case (int)Global.SceneItemType.destructible_Action:
                case (int)Global.SceneItemType.destructible_Action_2:
                case (int)Global.SceneItemType.destructible_NoAction:
                    break;
            }
        }
    }

    /// <summary>
    /// Counts one hit on destructible items and packageBox; gold and other types ignore the call. A
    /// null unitCtrl is ignored. Pets can hit only items with canKillBySpecialMoling 1, and only
    /// when data is given and the pet's item subtype is en_pet_special; players and skill items can
    /// hit only items where that flag is not 1. Other controller types pass regardless of the flag.
    /// </summary>
    public void loseItemHp(int hurtEffectID, HeroData data = null,UnitController unitCtrl = null)
    {
        switch (SceneItemInfo.type)
        {
            case (int)Global.SceneItemType.gold:
                break;
            case (int)Global.SceneItemType.destructible_Action:
            case (int)Global.SceneItemType.destructible_Action_2:
            case (int)Global.SceneItemType.destructible_NoAction:
            case (int)Global.SceneItemType.packageBox:
            case (int)Global.SceneItemType.destructible_Fixed:
                #region
                if(unitCtrl == null)
                {
                    return;
                }
                if (unitCtrl is PetController)
                {
                    if (SceneItemInfo.canKillBySpecialMoling == 1)
                    {
                        msg_class.itemdata petData = (unitCtrl as PetController).ItemData;
                        ProtoItemInfo itemInfo = Singleton<ProtoManager>.instance.ProtoItemInfoMgrTable.get(petData.protoid);
                        if (data == null)
                        {
                            return;
                        }
                        else
                        {
                            if (itemInfo.subType != (int)Global.en_pet_type.en_pet_special)
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else if (unitCtrl is PlayerController || unitCtrl is SkillItemController)
                {
                    if (SceneItemInfo.canKillBySpecialMoling == 1)
                    {
                        return;
                    }
                }
                // 0 hits left means the item is already dead, so further hits are ignored rather
                // than driving the count negative.
                if (LocalData.AttackTimes == 0)
                {
                    return;
                }
                LocalData.AttackTimes--;
                LocalData.AttackInterval = SceneItemInfo.attack_intervaltimes;
				
                // A table hurt effect overrides the caller's; otherwise the caller's id is played,
                // with data when data is present.
                if (SceneItemInfo.hurtEffect != 0)
                {
                    _fighter.playeSkillEffect(SceneItemInfo.hurtEffect);
                }
                else if (data !=null)
                {
                    _fighter.playeSkillEffect(hurtEffectID, data);
                }
                else
                {
                    _fighter.playeSkillEffect(hurtEffectID);
                }

                // Integer Random.Range excludes the upper bound, so the roll is 1 to 99: with
                // hitSoundProbability 30, rolls 1 to 30 play one randomly chosen hit sound.
                int probability = Random.Range(1, 100);
                if (probability <= SceneItemInfo.hitSoundProbability && SceneItemInfo.hitSound.Count > 0)
                {
                    int index = Random.Range(0, SceneItemInfo.hitSound.Count);
                    ioo.audioManager.PlayShort(SceneItemInfo.hitSound[index], false, false);  
                }

                if (LocalData.AttackTimes == 0)//最后一击
                {
                    if(SceneItemInfo.type == (int)Global.SceneItemType.destructible_NoAction && ioo.uiManager.getUIPanelState("panelNewHand"))
                    {
                        if(Succeed!= null)
                        {
                            Succeed();
                        }
                    }
                    fighter.playeSkillEffect(SceneItemInfo.dead_effect);

                    _presenter.playAciton("dead");

                    if (OnDead != null)
                    {
                        OnDead(this);
                    }

                    // The bottom effect is found as a child named after its prefab plus "(Clone)",
                    // the name Unity gives instantiated copies.
                    if(SceneItemInfo.close_bottom_effect== 1)
                    {
                        string str = SceneItemInfo.bottom_effect + "(Clone)";
                        Transform effectTransform = transform.Find(str);
                        if (effectTransform != null)
                        {
                            effectTransform.gameObject.SetActive(false);
                        }
                    }
                       

                    // The inDeathFading guard starts the fade once; the collider is switched off
                    // so the dead item stops taking trigger contacts.
                    if(SceneItemInfo.dead_fading== 1 && !_presenter.inDeathFading)
                    {
                        collider.enabled = false;
                        _presenter.presentDeadFading();
                    }
                    // Turns the broken item to face against the main player's forward direction.
                    if(SceneItemInfo.brokenItem_dead_forward == 1)
                    {
                        trans.forward = -ioo.unitManager.mainPlayer.trans.forward;
                    }
                    // The stage-three resident effect is hidden only when the table lists at least
                    // three effects and flags, the third flag is 1 and the object is registered.
                    if(SceneItemInfo.residentEffect.Count >= 3 && SceneItemInfo.residentEffect_CanCut.Count >= 3 && SceneItemInfo.residentEffect_CanCut[2] == 1 && Dict_residentEffect.ContainsKey(SceneItemInfo.residentEffect[2]))
                    {
                        Dict_residentEffect[SceneItemInfo.residentEffect[2]].SetActive(false);
                    }
                    Transform shadow = trans.Find("shadow");
                    if (shadow != null)
                    {
                        shadow.gameObject.SetActive(false);
                    }

                }
                else//受到攻击
                {
                    _presenter.presentShock(SCENEITEM_RECEIVE_ATTACK_SHOCK_SWINGE);
                    _presenter.presentHighlight();
                    // special_hurt_action[0] of 0 means plain hurt01 on every hit; otherwise [2]
                    // and [1] are remaining-hit counts that trigger the two stages. Example with
                    // attack_times 5 and {1,3,1}: after hit 2, 3 remain and the hurt01 stage hides
                    // effect 0 and plays effect 1; after hit 4, 1 remains and hurt_fly hides
                    // effect 1 and plays effect 2; hit 5 kills and hides effect 2. [2] is checked
                    // first, so equal values run only that stage.
                    if (SceneItemInfo.special_hurt_action[0] == 0)
                    {
                       _presenter.playAcitonFromBegin("hurt01");
                    }
                    else
                    {
                       if (LocalData.AttackTimes == SceneItemInfo.special_hurt_action[2])
                        {
                            _presenter.anim.SetBool("hurt01_idle", false);
                            _presenter.playAcitonFromBegin("hurt01");
                            if (SceneItemInfo.residentEffect.Count >= 1 && SceneItemInfo.residentEffect_CanCut.Count >= 1 && SceneItemInfo.residentEffect_CanCut[0] == 1 && Dict_residentEffect.ContainsKey(SceneItemInfo.residentEffect[0]))
                            {
                                Dict_residentEffect[SceneItemInfo.residentEffect[0]].SetActive(false);
                            }
                            if(SceneItemInfo.residentEffect.Count >= 2)
                            {
                                fighter.playeSkillEffect(this, SceneItemInfo.residentEffect[1]);
                            }
                        }
                        else if (LocalData.AttackTimes == SceneItemInfo.special_hurt_action[1])
                        {
                            _presenter.anim.SetBool("hurt02_idle", false);
                            _presenter.playAcitonFromBegin("hurt_fly");
                            if (SceneItemInfo.residentEffect.Count >= 2 && SceneItemInfo.residentEffect_CanCut.Count >= 2 && SceneItemInfo.residentEffect_CanCut[1] == 1 && Dict_residentEffect.ContainsKey(SceneItemInfo.residentEffect[1]))
                            {
                                Dict_residentEffect[SceneItemInfo.residentEffect[1]].SetActive(false);
                            }
                            if (SceneItemInfo.residentEffect.Count >= 3)
                            {
                                fighter.playeSkillEffect(this, SceneItemInfo.residentEffect[2]);
                            }
                        }
                    }
                }
                #endregion
                break;
        }
    }

    /// <summary>
    /// The animator and, for gold, the rotation script run only while IsRender is true.
    /// </summary>
    void Update()
    {
        _update();

        if (!IsRender)
        {
            if (presenter.anim != null)
            {
                presenter.anim.enabled = false;
            }
        }
        else
        {

            if (presenter.anim != null)
            {
                presenter.anim.enabled = true;
            }
        }
        switch (SceneItemInfo.type)
        {
            case (int)Global.SceneItemType.gold:

                if (_GoldRotScript != null)
                {
                    if (IsRender)
                    {
                        _GoldRotScript.enabled = true;
                    }
                    else
                    {
                        _GoldRotScript.enabled = false;
                    }
                    // Pull speed is 8 units per second. Once within 0.5 units, AddGoldSceneItem
                    // runs once and the pull stops.
                    if (Singleton<panelFightFunction>.instance != null && Singleton<panelFightFunction>.instance.bGenius_AttractGoldCoin && _bNeedFlyToPlayer)
                    {
                        Vector3 dir = Singleton<UnitManager>.instance.mainPlayer.transform.position - transform.position;
                        if (dir.magnitude < 0.5f)
                        {
                            _bNeedFlyToPlayer = false;
                            AddGoldSceneItem();
                            if (OnEnterTrigger != null)
                            {
                                OnEnterTrigger(this);
                            }
                            // break leaves the switch, so the item is not moved on the frame it is
                            // collected.
                            break;
                        }
                        transform.position += dir.normalized * Time.deltaTime * 8;
                    }
                }
                break;
            case (int)Global.SceneItemType.destructible_Action:
            case (int)Global.SceneItemType.destructible_Action_2:
            case (int)Global.SceneItemType.destructible_NoAction:
            case (int)Global.SceneItemType.packageBox:
                // After the last hit deadTime drops by the frame time each frame; nothing here
                // stops it below zero.
                if (LocalData.AttackTimes == 0)
                {
                    LocalData.deadTime -= Time.deltaTime;
                }
                break;
        }

    }

    void OnDestroy()
    {
        _onDestroy();
    }

    #endregion
}
