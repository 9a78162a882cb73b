/*
 * Runs the player's melee combo chains, single skills and tiered special skill, and deals their
 * damage frame by frame. init builds dictPlayerSkillActionData from the hero's skill data, one
 * entry per PlayerSkillType, each holding proto data, a per-cast countdown list and an
 * effect-played flag. The cast methods pick an entry, copy its attackPointTime values into that
 * countdown list, report the skill ids to the controller, start an animation and may turn the
 * player toward lastTimeNearControler. Update picks a group of entries by controller.state and
 * counts their lists down; each point that runs out gathers targets or spawns a bullet, applies
 * damage and refreshes lastTimeNearControler. controller and its heroData must be set and init
 * called before any cast, because the casts index the dictionary directly.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PlayerCompFight : CompFightRoot
{
    /// <summary>
    /// Values held in _ComboSetNum: 1 selects the Attack1_* animations and the Combo entries, 2 the
    /// Attack2_* animations and the Sky_Combo entries, -1 the catch chain. The value 0, set by
    /// Start and cleanSkillParam, matches none of them, so setCurAttackSkillActionInfo returns null
    /// and getComboName returns an empty name.
    /// </summary>
    private const int COMBOMSET_ONE = 1;
    private const int COMBOMSET_SECOND = 2;
    private const int COMBO_SET_CATCH = -1;
    /// <summary>
    /// castCombo accepts the next press only when getCurAnimatorStateTime() on the current combo
    /// animation is above this value; earlier presses are dropped without advancing the chain.
    /// </summary>
    private const float SAVE_CONBOM_NEXTTIME = 0.3f;
    #region Data
    /// <summary>
    /// Step of the current chain that has already started; Skill_None means no chain is running,
    /// and castCombo moves it up by one per accepted press.
    /// </summary>
    public enum ComboNum
    {
        Skill_None = 0,
        Skill_Combo1 = 1,
        Skill_Combo2 = 2,
        Skill_Combo3 = 3,
        Skill_Combo4 = 4,
        Skill_Combo5 = 5,
        Skill_Combo6 = 6,
    }

    /// <summary>
    /// Keys of dictPlayerSkillActionData. Members are numbered 0 to 32, so None takes 33. init adds
    /// only the types the hero's skills map to, and how many Combo and Catch_Attack entries exist
    /// depends on the hero's open-level list lengths.
    /// </summary>
    public enum PlayerSkillType
    {
        Combo1 = 0,
        Combo2 = 1,
        Combo3 = 2,
        Combo4 = 3,
        Combo5 = 4,
        Combo6 = 5,
        SpecialSkill1 = 6,
        SpecialSkill2 = 7,
        SpecialSkill3 = 8,
        Skill1 = 9,
        Skill2 = 10,
        Skill3 = 11,
        Skill_Thump1 = 12,
        Skill_Thump2 = 13,
        Skill_Thump3 = 14,
        Sky_Up = 15,
        Sky_Down = 16,
        Sky_Combo1 = 17,
        Sky_Combo2 = 18,
        Sky_Combo3 = 19,
        Sky_Combo4 = 20,
        Sky_Combo5 = 21,
        Sky_Combo6 = 22,
        Catch_Skill1 = 23,
        Catch_Skill2 = 24,
        Catch_Skill3 = 25,
        Catch_Attack = 26,
        Catch_Attack2 = 27,
        Catch_Attack3 = 28,
        Catch_Attack4 = 29,
        Catch_Attack5 = 30,
        Skill_ChangeIn = 31,
        Skill_Hero = 32,
        None,
    }

    /// <summary>
    /// Backing field for controller; it must be assigned before init, Update or any cast runs.
    /// </summary>
    private PlayerController _controller;

    /// <summary>
    /// Unit the casts turn toward when auto-lock applies. setSkillItemAttackNearController and
    /// UpdateAttackTime set it; a cast clears it when the unit is too far away or of a type that
    /// cannot be locked.
    /// </summary>
    public UnitController lastTimeNearControler;

    /// <summary>
    /// Written only by CastComboSkill, after the first step of a chain has auto-locked, together
    /// with curCastSkillQuat.
    /// </summary>
    public Vector3 curCastSkillForward;

    public Quaternion curCastSkillQuat;

    /// <summary>
    /// Set when an attack point of a Combo1..Combo6 entry hits any target; cleared by
    /// cleanSkillParam and when the chain wraps at step 6.
    /// </summary>
    public bool bHitSomething;

    /// <summary>
    /// One entry per skill type, filled by init. An entry's attackPointTimeList is the live
    /// countdown of its current cast, and playEffectList[0] marks whether that cast's effect has
    /// played. The indexer throws KeyNotFoundException for any type init did not add.
    /// </summary>
    private Dictionary<PlayerSkillType, PlayerSkillActionData> dictPlayerSkillActionData = new Dictionary<PlayerSkillType, PlayerSkillActionData>();

    /// <summary>
    /// The entries Update counts down in state 4; bJudgeCombo also tests membership here to decide
    /// when bHitSomething is set.
    /// </summary>
    private PlayerSkillType[] data_Combo = new PlayerSkillType[]{
        PlayerSkillType.Combo1,
        PlayerSkillType.Combo2,
        PlayerSkillType.Combo3,
        PlayerSkillType.Combo4,
        PlayerSkillType.Combo5,
        PlayerSkillType.Combo6
    };

    /// <summary>
    /// The entries Update counts down in state 6.
    /// </summary>
    private PlayerSkillType[] data_SkyCombo = new PlayerSkillType[]{
        PlayerSkillType.Sky_Combo1,
        PlayerSkillType.Sky_Combo2,
        PlayerSkillType.Sky_Combo3,
        PlayerSkillType.Sky_Combo4,
        PlayerSkillType.Sky_Combo5,
        PlayerSkillType.Sky_Combo6
    };

    /// <summary>
    /// The entries Update counts down in state 13, in the order SetSkillAttackTime picks them by
    /// the caught monster's counter 0 to 4.
    /// </summary>
    private PlayerSkillType[] data_CatchCombo = new PlayerSkillType[]{
        PlayerSkillType.Catch_Attack,
        PlayerSkillType.Catch_Attack2,
        PlayerSkillType.Catch_Attack3,
        PlayerSkillType.Catch_Attack4,
        PlayerSkillType.Catch_Attack5,
    };

    /// <summary>
    /// The entries Update counts down in state 17, one per special-skill tier.
    /// </summary>
    private PlayerSkillType[] data_SpecialAttack = new PlayerSkillType[]{
        PlayerSkillType.SpecialSkill1,
        PlayerSkillType.SpecialSkill2,
        PlayerSkillType.SpecialSkill3,
    };

    /// <summary>
    /// The entries Update counts down in state 16. Every single-cast skill is ticked in that state,
    /// so an entry still holding live times from an earlier cast keeps counting too.
    /// </summary>
    private PlayerSkillType[] data_Skill = new PlayerSkillType[]{
        PlayerSkillType.Skill1,
        PlayerSkillType.Skill2,
        PlayerSkillType.Skill3,
        PlayerSkillType.Skill_Thump1,
        PlayerSkillType.Skill_Thump2,
        PlayerSkillType.Skill_Thump3,
        PlayerSkillType.Catch_Skill1,
        PlayerSkillType.Catch_Skill2,
        PlayerSkillType.Catch_Skill3,
        PlayerSkillType.Skill_ChangeIn,
        PlayerSkillType.Skill_Hero
    };
    #endregion
    /// <summary>
    /// All three cast methods require this to be true before turning the player toward
    /// lastTimeNearControler.
    /// </summary>
    private bool _bOpenLockEnemy = true;


    public PlayerController controller
    {
        get { return _controller; }
        set { _controller = value; }
    }

    /// <summary>
    /// Level of the SpecialSkill1 entry. It throws when init added no type-2 skill, and
    /// CastSpecialSkill compares it with the hero's open levels to pick the tier.
    /// </summary>
    public int SpecialSkillLevel
    {
        get
        {
            int lv = 0;
            lv = dictPlayerSkillActionData[PlayerSkillType.SpecialSkill1].skillLevel;

            return lv;
        }
    }
    /// <summary>
    /// Public step counter of the running chain; see ComboNum.
    /// </summary>
    public ComboNum _ComboSkillCurCount;

    /// <summary>
    /// One of the combo set values above, chosen when a chain starts and reset to 0 by
    /// cleanSkillParam.
    /// </summary>
    private int _ComboSetNum;

    /// <summary>
    /// Name of the animation this component last started. castCombo requires the animator to still
    /// be playing it before advancing, and UpdateAttackTime plays a skill's effect only while it
    /// plays.
    /// </summary>
    private string _ComboCurAnimationName;

    // Use this for initialization
    void Start()
    {
        // Gives the chain the same empty starting state that cleanSkillParam restores later.
        _ComboSkillCurCount = ComboNum.Skill_None;

        _ComboSetNum = 0;

        _ComboCurAnimationName = string.Empty;

    }

    /// <summary>
    /// Rebuilds the skill table from controller.heroData.SkillData, choosing the keys for each
    /// skill by its proto type, then clears all countdowns. Each built entry gets one
    /// playEffectList element, which later code reads and writes at index 0.
    /// </summary>
    public void init()
    {
        // With no hero data the old table and its countdowns are left as they are.
        if (controller.heroData == null)
        {
            return;
        }

        // Clearing first lets init run again; without it Dictionary.Add would throw on the keys
        // already present. Two skills mapping to the same key still make Add throw.
        dictPlayerSkillActionData.Clear();

        foreach (var item in controller.heroData.SkillData)
        {
            // The proto type of the skill decides which PlayerSkillType keys it fills and how many
            // of its action_group_1 ids it reads.
            Protoskill protoSkillData = Singleton<ProtoManager>.instance.ProtoSkillMgrTable.get(item.Value.skillId);

            switch (protoSkillData.type)
            {
                // Step count comes from the length of combo_openLevel: with four open levels,
                // action ids [0..3] fill Combo1..Combo4. Only these entries are built through
                // setSkillActionData, which gives each its own lists, and setComboHurtData later
                // writes into their hitAction lists. Indexes past 5 build an entry that is not
                // stored.
                case 1:
                    for (int i = 0; i < controller.heroData.ProtoHeroCreateData.combo_openLevel.Count; i++)
                    {
                        PlayerSkillActionData test = new PlayerSkillActionData();
                        test.skillProtoData = protoSkillData;
                        test.skillLevel = item.Value.skillLevel;
                        test.skillActionProtoData = setSkillActionData(ioo.protoManager.ProtoSkill_actionMgrTable.get(protoSkillData.action_group_1[i]));
                        test.playEffectList.Add(false);
                        if (i == 0)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Combo1, test);
                        else if (i == 1)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Combo2, test);
                        else if (i == 2)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Combo3, test);
                        else if (i == 3)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Combo4, test);
                        else if (i == 4)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Combo5, test);
                        else if (i == 5)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Combo6, test);
                    }
                    break;
                case 2:
                    // Always reads three action ids; skillIndex 6, 7 and 8 go to SpecialSkill1..3,
                    // which are exactly the enum values 6 to 8.
                    for (int i = 0; i < 3; i++)
                    {
                        PlayerSkillActionData test = new PlayerSkillActionData();
                        test.skillProtoData = protoSkillData;
                        test.skillLevel = item.Value.skillLevel;
                        test.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(protoSkillData.action_group_1[i]);
                        test.playEffectList.Add(false);

                        int skillIndex = 6 + i;

                        if (skillIndex == 6)
                            dictPlayerSkillActionData.Add(PlayerSkillType.SpecialSkill1, test);
                        else if (skillIndex == 7)
                            dictPlayerSkillActionData.Add(PlayerSkillType.SpecialSkill2, test);
                        else if (skillIndex == 8)
                            dictPlayerSkillActionData.Add(PlayerSkillType.SpecialSkill3, test);
                    }
                    break;
                case 3:
                    // Always reads six action ids, one per sky combo step.
                    for (int i = 0; i < 6; i++)
                    {
                        PlayerSkillActionData test = new PlayerSkillActionData();
                        test.skillProtoData = protoSkillData;
                        test.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(protoSkillData.action_group_1[i]);
                        test.playEffectList.Add(false); 
                        if (i == 0)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Sky_Combo1, test);
                        else if (i == 1)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Sky_Combo2, test);
                        else if (i == 2)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Sky_Combo3, test);
                        else if (i == 3)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Sky_Combo4, test);
                        else if (i == 4)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Sky_Combo5, test);
                        else if (i == 5)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Sky_Combo6, test);
                    }
                    break;
                case 4:
                    // Each single-action type from here on reads only action_group_1[0] and fills
                    // one key.
                    PlayerSkillActionData test4 = new PlayerSkillActionData();
                    test4.skillProtoData = protoSkillData;
                    test4.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(test4.skillProtoData.action_group_1[0]);
                    test4.playEffectList.Add(false);

                    dictPlayerSkillActionData.Add(PlayerSkillType.Sky_Up, test4);
                    break;
                case 5:
                    PlayerSkillActionData test5 = new PlayerSkillActionData();
                    test5.skillProtoData = protoSkillData;
                    test5.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(test5.skillProtoData.action_group_1[0]);
                    test5.playEffectList.Add(false);

                    dictPlayerSkillActionData.Add(PlayerSkillType.Sky_Down, test5);
                    break;
                case 6:
                    PlayerSkillActionData test6 = new PlayerSkillActionData();
                    test6.skillProtoData = protoSkillData;
                    test6.skillLevel = item.Value.skillLevel;
                    test6.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(test6.skillProtoData.action_group_1[0]);
                    test6.playEffectList.Add(false);

                    dictPlayerSkillActionData.Add(PlayerSkillType.Skill1, test6);
                    break;
                case 7:
                    PlayerSkillActionData test7 = new PlayerSkillActionData();
                    test7.skillProtoData = protoSkillData;
                    test7.skillLevel = item.Value.skillLevel;
                    test7.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(test7.skillProtoData.action_group_1[0]);
                    test7.playEffectList.Add(false);

                    dictPlayerSkillActionData.Add(PlayerSkillType.Skill2, test7);
                    break;
                case 8:
                    PlayerSkillActionData test8 = new PlayerSkillActionData();
                    test8.skillProtoData = protoSkillData;
                    test8.skillLevel = item.Value.skillLevel;
                    test8.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(test8.skillProtoData.action_group_1[0]);
                    test8.playEffectList.Add(false);

                    dictPlayerSkillActionData.Add(PlayerSkillType.Skill3, test8);
                    break;
                case 9:
                    PlayerSkillActionData test9 = new PlayerSkillActionData();
                    test9.skillProtoData = protoSkillData;
                    test9.skillLevel = item.Value.skillLevel;
                    test9.playEffectList.Add(false);
                    test9.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(test9.skillProtoData.action_group_1[0]);
                    dictPlayerSkillActionData.Add(PlayerSkillType.Skill_Thump1, test9);
                    break;
                case 10:
                    // Catch step count comes from the length of comboCatch_openLevel; indexes 0 to
                    // 4 fill Catch_Attack..Catch_Attack5, and any further index is built but not
                    // stored.
                    for (int i = 0; i < controller.heroData.ProtoHeroCreateData.comboCatch_openLevel.Count; i++)
                    {
                        PlayerSkillActionData test = new PlayerSkillActionData();
                        test.skillProtoData = protoSkillData;
                        test.skillLevel = item.Value.skillLevel;
                        test.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(test.skillProtoData.action_group_1[i]);
                        test.playEffectList.Add(false);
                        if (i == 0)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Catch_Attack, test);
                        else if (i == 1)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Catch_Attack2, test);
                        else if (i == 2)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Catch_Attack3, test);
                        else if (i == 3)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Catch_Attack4, test);
                        else if (i == 4)
                            dictPlayerSkillActionData.Add(PlayerSkillType.Catch_Attack5, test);
                    }

                    break;
                case 11:
                    PlayerSkillActionData test11 = new PlayerSkillActionData();
                    test11.skillProtoData = protoSkillData;
                    test11.skillLevel = item.Value.skillLevel;
                    test11.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(test11.skillProtoData.action_group_1[0]);
                    test11.playEffectList.Add(false); 
                    dictPlayerSkillActionData.Add(PlayerSkillType.Catch_Skill1, test11);
                    break;
                case 12:
                    PlayerSkillActionData test12 = new PlayerSkillActionData();
                    test12.skillProtoData = protoSkillData;
                    test12.skillLevel = item.Value.skillLevel;
                    test12.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(test12.skillProtoData.action_group_1[0]);
                    test12.playEffectList.Add(false); 
                    dictPlayerSkillActionData.Add(PlayerSkillType.Catch_Skill2, test12);
                    break;
                case 13:
                    PlayerSkillActionData test13 = new PlayerSkillActionData();
                    test13.skillProtoData = protoSkillData;
                    test13.skillLevel = item.Value.skillLevel;
                    test13.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(test13.skillProtoData.action_group_1[0]);
                    test13.playEffectList.Add(false); 
                    dictPlayerSkillActionData.Add(PlayerSkillType.Catch_Skill3, test13);
                    break;
                case 14:
                    PlayerSkillActionData test14 = new PlayerSkillActionData();
                    test14.skillProtoData = protoSkillData;
                    test14.skillLevel = item.Value.skillLevel;
                    test14.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(test14.skillProtoData.action_group_1[0]);
                    test14.playEffectList.Add(false); 

                    dictPlayerSkillActionData.Add(PlayerSkillType.Skill_ChangeIn, test14);
                    break;
                case 15:
                    PlayerSkillActionData test15 = new PlayerSkillActionData();
                    test15.skillProtoData = protoSkillData;
                    test15.skillLevel = item.Value.skillLevel;
                    test15.skillActionProtoData = ioo.protoManager.ProtoSkill_actionMgrTable.get(test15.skillProtoData.action_group_1[0]);
                    test15.playEffectList.Add(false); 

                    dictPlayerSkillActionData.Add(PlayerSkillType.Skill_Hero, test15);
                    break;
            }
        }
        // New entries start with empty countdowns and cleared effect flags, and the controller's
        // skill ids go back to the default pair.
        cleanAllSkill();
    }

    /// <summary>
    /// Returns a new action whose list fields are fresh lists built from the source's elements,
    /// with scalar fields copied across. Writing into the returned lists, as setComboHurtData does,
    /// leaves the source's lists as they were.
    /// </summary>
    private Protoskill_action setSkillActionData(Protoskill_action source)
    {
        return new Protoskill_action
        {
            id = source.id,
            action_id = source.action_id,
            attackPointTime = new List<float>(source.attackPointTime.ToArray()),
            offset = source.offset,
            range = new List<float>(source.range.ToArray()),
            attackPointType = new List<int>(source.attackPointType.ToArray()),
            hitDisplacement = new List<float>(source.hitDisplacement.ToArray()),
            hitAction_NPC = new List<int>(source.hitAction_NPC.ToArray()),
            hitAction_Player = new List<int>(source.hitAction_Player.ToArray()),
            attackEffect = new List<int>(source.attackEffect.ToArray()),
            playerEffect = new List<int>(source.playerEffect.ToArray()),
            Effect = new List<int>(source.Effect.ToArray()),
            autoLockEnemy = source.autoLockEnemy,
            autoLockDistance = source.autoLockDistance,
            bulletEffectList = new List<string>(source.bulletEffectList.ToArray()),
            bulletEffectHurtForward = source.bulletEffectHurtForward,
            bulletCanBlocked = source.bulletCanBlocked,
            buffGroupProb_attackPointTime = new List<int>(source.buffGroupProb_attackPointTime.ToArray()),
            buffGroup_attackPointTime = new List<int>(source.buffGroup_attackPointTime.ToArray()),
        };
    }

    /// <summary>
    /// Picks the combo step ComboMaxAttackTimes + 1 and sets the last element of both its
    /// hitAction_NPC and hitAction_Player lists to 3. Example: ComboMaxAttackTimes 2 gives i 3, so
    /// Combo3's last hit actions become 3. Results outside 1 to 6 change nothing. It needs init to
    /// have added that Combo key, and both lists must be non-empty, because Count - 1 is used as
    /// the index.
    /// </summary>
    public void setComboHurtData()
    {
        int i = _controller.heroData.ComboMaxAttackTimes + 1;

        if (i == 1)
        {
            int var_1_count = dictPlayerSkillActionData[PlayerSkillType.Combo1].skillActionProtoData.hitAction_NPC.Count;
            dictPlayerSkillActionData[PlayerSkillType.Combo1].skillActionProtoData.hitAction_NPC[var_1_count - 1] = 3;
            int var_2_count = dictPlayerSkillActionData[PlayerSkillType.Combo1].skillActionProtoData.hitAction_Player.Count;
            dictPlayerSkillActionData[PlayerSkillType.Combo1].skillActionProtoData.hitAction_Player[var_2_count - 1] = 3;
        }
        else if (i == 2)
        {
            int var_1_count = dictPlayerSkillActionData[PlayerSkillType.Combo2].skillActionProtoData.hitAction_NPC.Count;
            dictPlayerSkillActionData[PlayerSkillType.Combo2].skillActionProtoData.hitAction_NPC[var_1_count - 1] = 3;
            int var_2_count = dictPlayerSkillActionData[PlayerSkillType.Combo2].skillActionProtoData.hitAction_Player.Count;
            dictPlayerSkillActionData[PlayerSkillType.Combo2].skillActionProtoData.hitAction_Player[var_2_count - 1] = 3;
        }
        else if (i == 3)
        {
            int var_1_count = dictPlayerSkillActionData[PlayerSkillType.Combo3].skillActionProtoData.hitAction_NPC.Count;
            dictPlayerSkillActionData[PlayerSkillType.Combo3].skillActionProtoData.hitAction_NPC[var_1_count - 1] = 3;
            int var_2_count = dictPlayerSkillActionData[PlayerSkillType.Combo3].skillActionProtoData.hitAction_Player.Count;
            dictPlayerSkillActionData[PlayerSkillType.Combo3].skillActionProtoData.hitAction_Player[var_2_count - 1] = 3;
        }
        else if (i == 4)
        {
            int var_1_count = dictPlayerSkillActionData[PlayerSkillType.Combo4].skillActionProtoData.hitAction_NPC.Count;
            dictPlayerSkillActionData[PlayerSkillType.Combo4].skillActionProtoData.hitAction_NPC[var_1_count - 1] = 3;
            int var_2_count = dictPlayerSkillActionData[PlayerSkillType.Combo4].skillActionProtoData.hitAction_Player.Count;
            dictPlayerSkillActionData[PlayerSkillType.Combo4].skillActionProtoData.hitAction_Player[var_2_count - 1] = 3;
        }
        else if (i == 5)
        {
            int var_1_count = dictPlayerSkillActionData[PlayerSkillType.Combo5].skillActionProtoData.hitAction_NPC.Count;
            dictPlayerSkillActionData[PlayerSkillType.Combo5].skillActionProtoData.hitAction_NPC[var_1_count - 1] = 3;
            int var_2_count = dictPlayerSkillActionData[PlayerSkillType.Combo5].skillActionProtoData.hitAction_Player.Count;
            dictPlayerSkillActionData[PlayerSkillType.Combo5].skillActionProtoData.hitAction_Player[var_2_count - 1] = 3;
        }
        else if (i == 6)
        {
            int var_1_count = dictPlayerSkillActionData[PlayerSkillType.Combo6].skillActionProtoData.hitAction_NPC.Count;
            dictPlayerSkillActionData[PlayerSkillType.Combo6].skillActionProtoData.hitAction_NPC[var_1_count - 1] = 3;
            int var_2_count = dictPlayerSkillActionData[PlayerSkillType.Combo6].skillActionProtoData.hitAction_Player.Count;
            dictPlayerSkillActionData[PlayerSkillType.Combo6].skillActionProtoData.hitAction_Player[var_2_count - 1] = 3;
        }
    }

    /// <summary>
    /// Forwards to SetSkillAttackTime for any of the three set values; with no set chosen (0) it
    /// arms nothing and returns null.
    /// </summary>
    private Protoskill_action setCurAttackSkillActionInfo(int curComboCount)
    {
        switch (_ComboSetNum)
        {
            case COMBOMSET_ONE:
                return SetSkillAttackTime(curComboCount);
            case COMBOMSET_SECOND:
                return SetSkillAttackTime(curComboCount);
            case COMBO_SET_CATCH:
                return SetSkillAttackTime(curComboCount);
            default:
                return null;
        }
    }

    /// <summary>
    /// The argument is the step that has just finished, 0 when a chain starts, and the entry armed
    /// is the next one. Step 0 copies the times unchanged because no earlier combo animation is
    /// left to wait out. Steps 1 to 5 arm Combo2..Combo6 for set 1 and Sky_Combo2..Sky_Combo6 for
    /// any other set. Step 6 or above returns null.
    /// </summary>
    private Protoskill_action SetSkillAttackTime(int comboSkillCurCount)
    {
        switch ((ComboNum)comboSkillCurCount)
        {
            case ComboNum.Skill_None:
                if (_ComboSetNum == COMBOMSET_ONE)
                {
                    dictPlayerSkillActionData[PlayerSkillType.Combo1].attackPointTimeList = new List<float>(dictPlayerSkillActionData[PlayerSkillType.Combo1].skillActionProtoData.attackPointTime.ToArray());

                    dictPlayerSkillActionData[PlayerSkillType.Combo1].playEffectList[0] = false;
                    controller.SetSkillID_SkillActionID(dictPlayerSkillActionData[PlayerSkillType.Combo1].skillProtoData.id,
                        dictPlayerSkillActionData[PlayerSkillType.Combo1].skillActionProtoData.id);
                    return dictPlayerSkillActionData[PlayerSkillType.Combo1].skillActionProtoData;
                }
                else if (_ComboSetNum == COMBO_SET_CATCH)
                {
                    // With no caught monster, or a counter outside 0 to 4, nothing is armed and
                    // null is returned.
                    if (ioo.unitManager.CatchedMonster != null)
                    {
                        int caughtTimeMonster = ioo.unitManager.CatchedMonster.Catch_attack_times_counter;
                        if (caughtTimeMonster == 0)
                        {
                            dictPlayerSkillActionData[PlayerSkillType.Catch_Attack].attackPointTimeList = new List<float>(dictPlayerSkillActionData[PlayerSkillType.Catch_Attack].skillActionProtoData.attackPointTime.ToArray());

                            dictPlayerSkillActionData[PlayerSkillType.Catch_Attack].playEffectList[0] = false;
                            controller.SetSkillID_SkillActionID(dictPlayerSkillActionData[PlayerSkillType.Catch_Attack].skillProtoData.id,
                                dictPlayerSkillActionData[PlayerSkillType.Catch_Attack].skillActionProtoData.id);
                            return dictPlayerSkillActionData[PlayerSkillType.Catch_Attack].skillActionProtoData;
                        }
                        else if (caughtTimeMonster == 1)
                        {
                            dictPlayerSkillActionData[PlayerSkillType.Catch_Attack2].attackPointTimeList = new List<float>(dictPlayerSkillActionData[PlayerSkillType.Catch_Attack2].skillActionProtoData.attackPointTime.ToArray());

                            dictPlayerSkillActionData[PlayerSkillType.Catch_Attack2].playEffectList[0] = false;
                            controller.SetSkillID_SkillActionID(dictPlayerSkillActionData[PlayerSkillType.Catch_Attack2].skillProtoData.id,
                                dictPlayerSkillActionData[PlayerSkillType.Catch_Attack2].skillActionProtoData.id);
                            return dictPlayerSkillActionData[PlayerSkillType.Catch_Attack2].skillActionProtoData;
                        }
                        else if (caughtTimeMonster == 2)
                        {
                            dictPlayerSkillActionData[PlayerSkillType.Catch_Attack3].attackPointTimeList = new List<float>(dictPlayerSkillActionData[PlayerSkillType.Catch_Attack3].skillActionProtoData.attackPointTime.ToArray());

                            dictPlayerSkillActionData[PlayerSkillType.Catch_Attack3].playEffectList[0] = false;
                            controller.SetSkillID_SkillActionID(dictPlayerSkillActionData[PlayerSkillType.Catch_Attack3].skillProtoData.id,
                                dictPlayerSkillActionData[PlayerSkillType.Catch_Attack3].skillActionProtoData.id);
                            return dictPlayerSkillActionData[PlayerSkillType.Catch_Attack3].skillActionProtoData;
                        }
                        else if (caughtTimeMonster == 3)
                        {
                            dictPlayerSkillActionData[PlayerSkillType.Catch_Attack4].attackPointTimeList = new List<float>(dictPlayerSkillActionData[PlayerSkillType.Catch_Attack4].skillActionProtoData.attackPointTime.ToArray());

                            dictPlayerSkillActionData[PlayerSkillType.Catch_Attack4].playEffectList[0] = false;
                            controller.SetSkillID_SkillActionID(dictPlayerSkillActionData[PlayerSkillType.Catch_Attack4].skillProtoData.id,
                                dictPlayerSkillActionData[PlayerSkillType.Catch_Attack4].skillActionProtoData.id);
                            return dictPlayerSkillActionData[PlayerSkillType.Catch_Attack4].skillActionProtoData;
                        }
                        else if (caughtTimeMonster == 4)
                        {
                            dictPlayerSkillActionData[PlayerSkillType.Catch_Attack5].attackPointTimeList = new List<float>(dictPlayerSkillActionData[PlayerSkillType.Catch_Attack5].skillActionProtoData.attackPointTime.ToArray());

                            dictPlayerSkillActionData[PlayerSkillType.Catch_Attack5].playEffectList[0] = false;
                            controller.SetSkillID_SkillActionID(dictPlayerSkillActionData[PlayerSkillType.Catch_Attack5].skillProtoData.id,
                                dictPlayerSkillActionData[PlayerSkillType.Catch_Attack5].skillActionProtoData.id);
                            return dictPlayerSkillActionData[PlayerSkillType.Catch_Attack5].skillActionProtoData;
                        }
                        return null;
                    }
                    return null;
                }
                else
                {
                    dictPlayerSkillActionData[PlayerSkillType.Sky_Combo1].attackPointTimeList = new List<float>(dictPlayerSkillActionData[PlayerSkillType.Sky_Combo1].skillActionProtoData.attackPointTime.ToArray());
                    dictPlayerSkillActionData[PlayerSkillType.Sky_Combo1].playEffectList[0] = false;
                    controller.SetSkillID_SkillActionID(dictPlayerSkillActionData[PlayerSkillType.Sky_Combo1].skillProtoData.id,
                        dictPlayerSkillActionData[PlayerSkillType.Sky_Combo1].skillActionProtoData.id);
                    return dictPlayerSkillActionData[PlayerSkillType.Sky_Combo1].skillActionProtoData;
                }
            case ComboNum.Skill_Combo1:
                if (_ComboSetNum == COMBOMSET_ONE)
                    return SetSkillAttackTimeData(PlayerSkillType.Combo2);
                else
                    return SetSkillAttackTimeData(PlayerSkillType.Sky_Combo2);
            case ComboNum.Skill_Combo2:
                if (_ComboSetNum == COMBOMSET_ONE)
                    return SetSkillAttackTimeData(PlayerSkillType.Combo3);
                else
                    return SetSkillAttackTimeData(PlayerSkillType.Sky_Combo3);
            case ComboNum.Skill_Combo3:
                if (_ComboSetNum == COMBOMSET_ONE)
                    return SetSkillAttackTimeData(PlayerSkillType.Combo4);
                else
                    return SetSkillAttackTimeData(PlayerSkillType.Sky_Combo4);
            case ComboNum.Skill_Combo4:
                if (_ComboSetNum == COMBOMSET_ONE)
                    return SetSkillAttackTimeData(PlayerSkillType.Combo5);
                else
                    return SetSkillAttackTimeData(PlayerSkillType.Sky_Combo5);
            case ComboNum.Skill_Combo5:
                if (_ComboSetNum == COMBOMSET_ONE)
                    return SetSkillAttackTimeData(PlayerSkillType.Combo6);
                else
                    return SetSkillAttackTimeData(PlayerSkillType.Sky_Combo6);
            default:
                return null;
        }
    }

    /// <summary>
    /// Arms an entry whose animation follows the one now playing: each attack time is pushed back
    /// by the time the current animator state has left, so hits count from when the next step
    /// begins. Example: attackPointTime [0.2, 0.5] with 0.3 left gives [0.5, 0.8]. It also clears
    /// the effect flag and reports the skill ids.
    /// </summary>
    private Protoskill_action SetSkillAttackTimeData(PlayerSkillType type)
    {
        dictPlayerSkillActionData[type].attackPointTimeList = new List<float>(dictPlayerSkillActionData[type].skillActionProtoData.attackPointTime.ToArray());
        for (int i = 0; i < dictPlayerSkillActionData[type].attackPointTimeList.Count; i++)
        {
            dictPlayerSkillActionData[type].attackPointTimeList[i] += controller.presenter.getCurAnimatorStatesSurplusTime();
        }

        dictPlayerSkillActionData[type].playEffectList[0] = false;
        controller.SetSkillID_SkillActionID(dictPlayerSkillActionData[type].skillProtoData.id,
            dictPlayerSkillActionData[type].skillActionProtoData.id);
        return dictPlayerSkillActionData[type].skillActionProtoData;
    }

    /// <summary>
    /// Advances the chain only while the animator still plays _ComboCurAnimationName and that
    /// state's time is above SAVE_CONBOM_NEXTTIME; otherwise the press does nothing. Example:
    /// comboNum 2 in set 1 sets the count to Skill_Combo3, plays Attack1_Combo3 and arms Combo3,
    /// pushed back by the time Combo2 has left.
    /// </summary>
    private void castCombo(int comboNum)
    {
        bool isPlayThisAc = controller.presenter.IsPlayThisAction(_ComboCurAnimationName);
        var t = controller.presenter.getCurAnimatorStateTime();
        bool canNextCombo =  t > SAVE_CONBOM_NEXTTIME;
            
        if (isPlayThisAc && canNextCombo)
        {
            // The count moves up before getComboName runs, because the name is looked up for the
            // new step.
            _ComboSkillCurCount = (ComboNum)(comboNum + 1);
            _ComboCurAnimationName = getComboName();
            // An empty name, when no set is chosen, leaves the count advanced but plays and arms
            // nothing.
            if (_ComboCurAnimationName != string.Empty)
            {
          
                // setCurAttackSkillActionInfo is given the old step number; SetSkillAttackTime
                // turns step n into entry n + 1.
                Protoskill_action curskillAction = setCurAttackSkillActionInfo(comboNum);
                controller.presenter.playActionByBool(_ComboCurAnimationName);

                controller.checkIDEstate();
            }
        }
    }


    /// <summary>
    ///  技能 1 2 3 斩 跳 
    /// </summary>
    public void CastSkill(PlayerSkillType type)
    {
        // Joystick x and y rotated by the camera rotation; the casts use only the x and z of its
        // normalized form as the fallback facing when auto-lock does not apply.
        Vector3 moveDir = controller.mover.MainCameraQuat * new Vector3(controller.mover.GetJoystickAxis().x, controller.mover.GetJoystickAxis().y, 0f);
        
        // Any type init did not add, None included, throws here before anything changes.
        var curskillAction = dictPlayerSkillActionData[type].skillActionProtoData;

        // Times are copied unchanged, so a single skill's attack points count from this call.
        // Clearing the effect flag lets UpdateAttackTime play the effect once the animation is
        // running.
        dictPlayerSkillActionData[type].attackPointTimeList = new List<float>(dictPlayerSkillActionData[type].skillActionProtoData.attackPointTime.ToArray());
        dictPlayerSkillActionData[type].playEffectList[0] = false;

        controller.SetSkillID_SkillActionID(dictPlayerSkillActionData[type].skillProtoData.id,
                                  dictPlayerSkillActionData[type].skillActionProtoData.id);
        // Types with no case here, such as the Combo, Sky_Combo, Catch_Attack and SpecialSkill
        // keys, get a live countdown and reported ids but start no animation and keep the old
        // _ComboCurAnimationName.
        switch (type)
        {
            case PlayerSkillType.Skill1:

                _ComboCurAnimationName = "Skill_1";
                controller.presenter.playAcitonFromBegin("Skill_1");
                break;
            case PlayerSkillType.Skill2:

                _ComboCurAnimationName = "Skill_2";
                controller.presenter.playAcitonFromBegin("Skill_2");
                break;
            case PlayerSkillType.Skill3:
                _ComboCurAnimationName = "Skill_3";
                controller.presenter.playAcitonFromBegin("Skill_3");
                break;
            case PlayerSkillType.Skill_Thump1:
                _ComboCurAnimationName = "Thump_Skill";
                controller.presenter.playAcitonFromBegin("Thump_Skill");
                break;
            case PlayerSkillType.Sky_Up:
                _ComboCurAnimationName = "Sky_Skill_Up";
                controller.presenter.playAcitonFromBegin("Sky_Skill_Up");
                break;
            case PlayerSkillType.Sky_Down:
                _ComboCurAnimationName = "Sky_Skill_Down";
                controller.presenter.playAcitonFromBegin("Sky_Skill_Down");
                break;

            case PlayerSkillType.Catch_Skill1:
                _ComboCurAnimationName = "skill_catch_1";
                controller.presenter.playAcitonFromBegin("skill_catch_1");
                break;
            case PlayerSkillType.Catch_Skill2:
                _ComboCurAnimationName = "skill_catch_2";
                controller.presenter.playAcitonFromBegin("skill_catch_2");
                break;
            case PlayerSkillType.Catch_Skill3:
                _ComboCurAnimationName = "skill_catch_3";
                controller.presenter.playAcitonFromBegin("skill_catch_3");
                break;
            case PlayerSkillType.Skill_ChangeIn:
                _ComboCurAnimationName = "Skill_ChangeIn";
                controller.presenter.playAcitonFromBegin("Skill_ChangeIn");
                break;
            case PlayerSkillType.Skill_Hero:
                _ComboCurAnimationName = "Special";
                controller.presenter.playAcitonFromBegin("Special");
                break;
            case PlayerSkillType.None:
                break;
            default:
                break;
        }
        // Catch skills never turn the player, and neither does any skill while the remembered unit
        // is a scene item.
        if (type == PlayerSkillType.Catch_Skill1 || type == PlayerSkillType.Catch_Skill2 || type == PlayerSkillType.Catch_Skill3
            || (lastTimeNearControler != null && lastTimeNearControler is SceneItemController))
        {
        }
        else if (lastTimeNearControler != null && curskillAction.autoLockEnemy == 1 && _bOpenLockEnemy)
        {
            // dif points from the target to the player, so facing along -dif with y set to 0 looks
            // at the target on the ground plane. Example: player at (0,0,0) and target at (3,1,4)
            // give forward (3,0,4) and a 3D distance of about 5.10, which must be below
            // autoLockDistance.
            Vector3 dif = controller.transform.position - lastTimeNearControler.transform.position;
            float difMag = Mathf.Abs(Vector3.Distance(controller.transform.position, lastTimeNearControler.transform.position));

            if (lastTimeNearControler is NpcController)
            {
                if (difMag < curskillAction.autoLockDistance)
                    controller.transform.forward = new Vector3(-dif.x, 0f, -dif.z);
                else
                {
                    // Out of range: the target is dropped and the player faces the joystick
                    // direction instead.
                    lastTimeNearControler = null;
                    controller.transform.forward = new Vector3(moveDir.normalized.x, 0f, moveDir.normalized.z);
                }
            }
            else
            {
                // Remembered units other than NPCs are dropped as well, and the player faces the
                // joystick direction.
                lastTimeNearControler = null;
                controller.transform.forward = new Vector3(moveDir.normalized.x, 0f, moveDir.normalized.z);
            }
        }
        controller.checkIDEstate();
    }


    /// <summary>
    /// 使用大招
    /// </summary>
    public void CastSpecialSkill()
    {
        // Chooses a tier from 0 to 2 and its anger cost. Open levels, thresholds and costs come
        // from the main player's hero data, while current anger comes from this controller's hero
        // data. Below specialSkill_2_3_openLevel[0] the tier is always 0. From that level up to
        // [1] tier 1 is possible, and from [1] up tier 2 is possible. Example: open levels [5,
        // 10], skill level 7 and anger at least angerMid give tier 1, which costs angerMid.
        int skillLvNum = 0;
        int angerUseNum = ioo.unitManager.mainPlayer.heroData.angerMin;
        int lvNormal = ioo.unitManager.mainPlayer.heroData.ProtoHeroCreateData.specialSkill_2_3_openLevel[0];
        int lvMax = ioo.unitManager.mainPlayer.heroData.ProtoHeroCreateData.specialSkill_2_3_openLevel[1];
        // When no anger threshold is met, tier 0 and the angerMin cost stay; nothing in this
        // method refuses the cast.
        if (SpecialSkillLevel >= lvNormal && SpecialSkillLevel < lvMax)
        {
            if (controller.heroData.curAnger >= ioo.unitManager.mainPlayer.heroData.angerMid)
            {
                skillLvNum = 1;
                angerUseNum = ioo.unitManager.mainPlayer.heroData.angerMid;
            }
            else if (controller.heroData.curAnger >= ioo.unitManager.mainPlayer.heroData.angerMin)
            {
                skillLvNum = 0;
                angerUseNum = ioo.unitManager.mainPlayer.heroData.angerMin;
            }
        }
        else if (SpecialSkillLevel >= lvMax)
        {
            if (controller.heroData.curAnger >= ioo.unitManager.mainPlayer.heroData.angerMax)
            {
                skillLvNum = 2;
                angerUseNum = ioo.unitManager.mainPlayer.heroData.angerMax;
            }
            else if (controller.heroData.curAnger >= ioo.unitManager.mainPlayer.heroData.angerMid)
            {
                skillLvNum = 1;
                angerUseNum = ioo.unitManager.mainPlayer.heroData.angerMid;
            }
            else if (controller.heroData.curAnger >= ioo.unitManager.mainPlayer.heroData.angerMin)
            {
                skillLvNum = 0;
                angerUseNum = ioo.unitManager.mainPlayer.heroData.angerMin;
            }
        }

        // Invincibility comes from SpecialSkill1's proto for every tier; values other than 0 or 1
        // leave the flag as it was. Update also rewrites bInvincible every frame from
        // controller.state.
        if (dictPlayerSkillActionData[PlayerSkillType.SpecialSkill1].skillProtoData.invincible == 1)
        {
            controller.bInvincible = true;
        }
        else if (dictPlayerSkillActionData[PlayerSkillType.SpecialSkill1].skillProtoData.invincible == 0)
        {
            controller.bInvincible = false;
        }
        // The cost is subtracted before the slider refresh so the slider shows the new anger
        // value.
        controller.heroData.curAnger -= angerUseNum;
        Singleton<panelFight>.instance.RefreshHeroAngrySlider();
        Vector3 moveDir = controller.mover.MainCameraQuat * new Vector3(controller.mover.GetJoystickAxis().x, controller.mover.GetJoystickAxis().y, 0f);

        Protoskill_action curskillAction = null;
        if (skillLvNum == 0)
        {
            curskillAction = dictPlayerSkillActionData[PlayerSkillType.SpecialSkill1].skillActionProtoData;
            dictPlayerSkillActionData[PlayerSkillType.SpecialSkill1].playEffectList[0] = false;
            dictPlayerSkillActionData[PlayerSkillType.SpecialSkill1].attackPointTimeList = new List<float>(dictPlayerSkillActionData[PlayerSkillType.SpecialSkill1].skillActionProtoData.attackPointTime.ToArray());

            controller.SetSkillID_SkillActionID(dictPlayerSkillActionData[PlayerSkillType.SpecialSkill1].skillProtoData.id,
                                  dictPlayerSkillActionData[PlayerSkillType.SpecialSkill1].skillActionProtoData.id);
        }

        else if (skillLvNum == 1)
        {
            curskillAction = dictPlayerSkillActionData[PlayerSkillType.SpecialSkill2].skillActionProtoData;
            dictPlayerSkillActionData[PlayerSkillType.SpecialSkill2].playEffectList[0] = false;
            dictPlayerSkillActionData[PlayerSkillType.SpecialSkill2].attackPointTimeList = new List<float>(dictPlayerSkillActionData[PlayerSkillType.SpecialSkill2].skillActionProtoData.attackPointTime.ToArray());

            controller.SetSkillID_SkillActionID(dictPlayerSkillActionData[PlayerSkillType.SpecialSkill2].skillProtoData.id,
                                  dictPlayerSkillActionData[PlayerSkillType.SpecialSkill2].skillActionProtoData.id);
        }

        else if (skillLvNum == 2)
        {
            curskillAction = dictPlayerSkillActionData[PlayerSkillType.SpecialSkill3].skillActionProtoData;
            dictPlayerSkillActionData[PlayerSkillType.SpecialSkill3].playEffectList[0] = false;
            dictPlayerSkillActionData[PlayerSkillType.SpecialSkill3].attackPointTimeList = new List<float>(dictPlayerSkillActionData[PlayerSkillType.SpecialSkill3].skillActionProtoData.attackPointTime.ToArray());

            controller.SetSkillID_SkillActionID(dictPlayerSkillActionData[PlayerSkillType.SpecialSkill3].skillProtoData.id,
                                  dictPlayerSkillActionData[PlayerSkillType.SpecialSkill3].skillActionProtoData.id);
        }

        // Same auto-lock as CastSkill, except that a remembered scene item goes to the non-NPC
        // branch and is dropped rather than skipped.
        if (lastTimeNearControler != null && curskillAction.autoLockEnemy == 1 && _bOpenLockEnemy)
        {
            Vector3 dif = controller.transform.position - lastTimeNearControler.transform.position;
            float difMag = Mathf.Abs(Vector3.Distance(controller.transform.position, lastTimeNearControler.transform.position));
            if (lastTimeNearControler is NpcController)
            {
                if (difMag < curskillAction.autoLockDistance)
                    controller.transform.forward = new Vector3(-dif.x, 0f, -dif.z);
                else
                {
                    lastTimeNearControler = null;
                    controller.transform.forward = new Vector3(moveDir.normalized.x, 0f, moveDir.normalized.z);
                }
            }
            else
            {
                lastTimeNearControler = null;
                controller.transform.forward = new Vector3(moveDir.normalized.x, 0f, moveDir.normalized.z);
            }
        }
        // The animation name follows the tier chosen above and matches the entry armed for it.
        switch (skillLvNum)
        {
            case 0:
                _ComboCurAnimationName = "SpecialSkill";
                controller.presenter.playAcitonFromBegin("SpecialSkill");
                break;
            case 1:
                _ComboCurAnimationName = "SpecialSkill_2";
                controller.presenter.playAcitonFromBegin("SpecialSkill_2");
                break;
            case 2:
                _ComboCurAnimationName = "SpecialSkill_3";
                controller.presenter.playAcitonFromBegin("SpecialSkill_3");
                break;

        }
        controller.checkIDEstate();
    }

    /// <summary>
    /// 使用技能1～5
    /// </summary>
    public void CastComboSkill(bool bInSky = false, bool bInCatch = false)
    {
        // With no chain running, a press starts one: it picks the set, sets step 1, plays that
        // animation, arms the first entry's timing and may auto-lock. During a chain a press goes
        // to castCombo for steps 1 to 5, and step 6 handles the wrap back to the start.
        if (_ComboSkillCurCount == ComboNum.Skill_None)
        {
            // Catch wins over sky, and sky over ground.
            _ComboSetNum = getRadomSetNum(bInSky, bInCatch);
            _ComboSkillCurCount = ComboNum.Skill_Combo1;
            _ComboCurAnimationName = getComboName();
            if (_ComboCurAnimationName != string.Empty)
            {
                controller.presenter.playAciton(_ComboCurAnimationName);
                controller.checkIDEstate();
                Protoskill_action curskillAction = setCurAttackSkillActionInfo(0); 

                // The first step auto-locks only while the player stands still and is not in a
                // catch chain. An NPC in state 11 is never locked. The range check uses Combo1's
                // autoLockDistance whichever set is active.
                if (!controller.mover.isMoving && lastTimeNearControler != null && !bInCatch && curskillAction.autoLockEnemy == 1 && _bOpenLockEnemy)
                {
                    Vector3 dif = controller.transform.position - lastTimeNearControler.transform.position;
                    float difMag = Mathf.Abs(Vector3.Distance(controller.transform.position, lastTimeNearControler.transform.position));
                    if (lastTimeNearControler is NpcController || lastTimeNearControler is SceneItemController)
                    {
                        bool canLockEnemy = true;
                        if (lastTimeNearControler is NpcController)
                        {
                            int nnn = ((NpcController)lastTimeNearControler).state;
                            if (nnn == 11)
                                canLockEnemy = false;
                        }
                        if (difMag < dictPlayerSkillActionData[PlayerSkillType.Combo1].skillActionProtoData.autoLockDistance && canLockEnemy)
                            controller.transform.forward = new Vector3(-dif.x, 0f, -dif.z);
                        else
                            lastTimeNearControler = null;
                    }
                    else
                        lastTimeNearControler = null;

                    // Stored whether or not the turn happened, once the lock conditions above were
                    // met.
                    curCastSkillForward = controller.transform.forward;
                    curCastSkillQuat = controller.transform.rotation;
                }
            }
        }
        else
        {
            switch (_ComboSkillCurCount)
            {
                case ComboNum.Skill_Combo1:
                    castCombo(1);
                    break;
                case ComboNum.Skill_Combo2:
                    castCombo(2);
                    break;
                case ComboNum.Skill_Combo3:
                    castCombo(3);
                    break;
                case ComboNum.Skill_Combo4:
                    castCombo(4);
                    break;
                case ComboNum.Skill_Combo5:
                    castCombo(5);
                    break;
                case ComboNum.Skill_Combo6:
                    // Acts only near the end of Attack1_Combo6, with 0.1 or less left. If the
                    // attack button is held, the animator bool Attack1_C6ToC1 is set and the
                    // Attack1_Combo1 trigger is cleared; otherwise the bool is cleared. In both
                    // cases the count goes back to Skill_None, so the next press starts a new
                    // chain. Only the set-1 animation name is checked here.
                    if (controller.presenter.IsPlayThisAction("Attack1_Combo6") && controller.presenter.getCurAnimatorStatesSurplusTime() <= 0.1f && Singleton<panelFight>.instance != null)
                    {
                        if (Singleton<panelFight>.instance.bPressAttackBtnState)
                        {
                            controller.presenter.anim.SetBool("Attack1_C6ToC1", true);
                            controller.presenter.anim.ResetTrigger("Attack1_Combo1");
                        }
                        else
                        {
                            controller.presenter.anim.SetBool("Attack1_C6ToC1", false);
                        }
                        _ComboSkillCurCount = ComboNum.Skill_None;

                        bHitSomething = false;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Maps set and step to an animator state name: Attack1_ComboN for set 1, Attack2_ComboN for
    /// set 2, and always attack_catch for the catch set. With no set, or step Skill_None, it
    /// returns an empty string, which callers treat as play nothing.
    /// </summary>
    private string getComboName()
    {
        string comboName = string.Empty;       
        if (_ComboSetNum == COMBOMSET_ONE)
        {
            switch (_ComboSkillCurCount)
            {
                case ComboNum.Skill_Combo1:
                    comboName = "Attack1_Combo1";
                    break;
                case ComboNum.Skill_Combo2:
                    comboName = "Attack1_Combo2";
                    break;
                case ComboNum.Skill_Combo3:
                    comboName = "Attack1_Combo3";
                    break;
                case ComboNum.Skill_Combo4:
                    comboName = "Attack1_Combo4";
                    break;
                case ComboNum.Skill_Combo5:
                    comboName = "Attack1_Combo5";
                    break;
                case ComboNum.Skill_Combo6:
                    comboName = "Attack1_Combo6";
                    break;
            }
        }
        else if (_ComboSetNum == COMBOMSET_SECOND)
        {
            switch (_ComboSkillCurCount)
            {
                case ComboNum.Skill_Combo1:
                    comboName = "Attack2_Combo1";
                    break;
                case ComboNum.Skill_Combo2:
                    comboName = "Attack2_Combo2";
                    break;
                case ComboNum.Skill_Combo3:
                    comboName = "Attack2_Combo3";
                    break;
                case ComboNum.Skill_Combo4:
                    comboName = "Attack2_Combo4";
                    break;
                case ComboNum.Skill_Combo5:
                    comboName = "Attack2_Combo5";
                    break;
                case ComboNum.Skill_Combo6:
                    comboName = "Attack2_Combo6";
                    break;
            }
        }
        else if (_ComboSetNum == COMBO_SET_CATCH)
        {
            comboName = "attack_catch";
        }
        return comboName;
    }

    /// <summary>
    /// Picks a set without any randomness: catch first, then sky, then the ground set.
    /// </summary>
    private int getRadomSetNum(bool bInSky, bool bCatch)
    {

        if (bCatch)
            return COMBO_SET_CATCH;
        if (bInSky)
            return COMBOMSET_SECOND;
        return COMBOMSET_ONE;
    }

    /// <summary>
    /// Drops the running chain and the hit flag, and reports the default skill ids. Update calls
    /// this every frame while controller.state is outside the attacking states, so a chain cannot
    /// outlive them.
    /// </summary>
    public void cleanSkillParam()
    {
        _ComboSkillCurCount = ComboNum.Skill_None;

        _ComboSetNum = 0;

        _ComboCurAnimationName = string.Empty;

        bHitSomething = false;

        controller.SetSkillID_SkillActionID(default(int), default(int));
    }

    /// <summary>
    /// i is the attack point index and selects that point's values in the per-point lists, such as
    /// Effect. NPCs are skipped when type is None. Skill_Hero used by profession 4 first clears an
    /// NPC's bDefence. For an NPC with canUp 1, Sky_Up then sets its state to 6 and Sky_Down calls
    /// SetSkillDown. Scene items lose Effect[i] HP.
    /// </summary>
    private void hurtTargetUnitControl(List<UnitController> controllerList, int i, Protoskill_action curSkillActionData, PlayerSkillType type)
    {
        foreach (var item in controllerList)
        {
            if (item is NpcController)
            {
                if (type != PlayerSkillType.None)
                {
                    NpcController tempController = (NpcController)item;
                    if (type == PlayerSkillType.Skill_Hero && controller.Profession == 4 && tempController.bDefence)
                        tempController.bDefence = false;
                    hurtTagetNpcControll((NpcController)item, i, curSkillActionData, controller.heroData, dictPlayerSkillActionData[type].skillProtoData,
                        dictPlayerSkillActionData[type].skillLevel, 1, null);

                    if (tempController.npcInfo.canUp == 1)
                    {
                        if (type == PlayerSkillType.Sky_Up)
                            tempController.state = 6;
                        else if (type == PlayerSkillType.Sky_Down)
                        {
                            tempController.SetSkillDown();
                        }
                    }
                }
            }
            else if (item is SceneItemController)
            {
                SceneItemController tempNPC2 = item as SceneItemController;
                tempNPC2.loseItemHp(curSkillActionData.Effect[i], controller.heroData, controller);
            }
            else if (item is PlayerController)
            {
                // An arena fighter of the other camp takes the hero formula and dies at 0 HP.
                PlayerController target = (PlayerController)item;
                // HP is clamped at 0: curHp 30 against a hurt of 50 becomes 0, which triggers the
                // die branch below.
                int hurtValue = (int)HurtPlayerValue_New(i, curSkillActionData, null, dictPlayerSkillActionData[type].skillProtoData, target.heroData, controller.heroData);
                target.heroData.curHp = Mathf.Max(target.heroData.curHp - hurtValue, 0);
                if (target.heroData.curHp == 0)
                {
                    // Its die state (entered while state is not yet 22) ends the fight when its camp has fallen.
                    ArenaFightController targetArena = target.GetComponent<ArenaFightController>();
                    if (targetArena != null) targetArena.ChangeState(ArenaFightState.ArenaDie);
                    target.state = (int)StateMachine.State.Die;
                }
            }
        }
    }

    /// <summary>
    /// Replaces the remembered unit only when none is held, when the held NPC is in state 22, or
    /// when the held scene item has AttackTimes 0; otherwise the current unit is kept.
    /// </summary>
    public void setSkillItemAttackNearController(UnitController unit)
    {
        if (lastTimeNearControler != null)
        {
            if (lastTimeNearControler is NpcController && ((NpcController)lastTimeNearControler).state == 22)
            {
                lastTimeNearControler = unit;
            }
            else if (lastTimeNearControler is SceneItemController && ((SceneItemController)lastTimeNearControler).LocalData.AttackTimes == 0)
            {
                lastTimeNearControler = unit;
            }
        }
        else
            lastTimeNearControler = unit;
    }

    /// <summary>
    /// Ticks each type in the group in order, so several entries can fire in the same frame.
    /// </summary>
    private void UpdateAttackTime(PlayerSkillType[] typeData)
    {
        for (int j = 0; j < typeData.Length; j++)
        {
            UpdateAttackTime(typeData[j]);
        }
    }

    /// <summary>
    /// Counts down one entry's attack points for this frame and fires those that run out. A missing
    /// key or an empty countdown list does nothing. Example with times [0.25] and deltaTime 0.1:
    /// 0.15, then 0.05, then -0.05 fires; the next frame finds only negative values, so the list is
    /// cleared.
    /// </summary>
    private void UpdateAttackTime(PlayerSkillType type)
    {
        if (!dictPlayerSkillActionData.ContainsKey(type))
            return;
        var timeList = dictPlayerSkillActionData[type].attackPointTimeList;
        var curSkillAction = dictPlayerSkillActionData[type].skillActionProtoData;
        var effectList = dictPlayerSkillActionData[type].playEffectList;

        if (timeList == null || timeList.Count == 0)
            return;

        // The skill effect plays once per cast, on the first frame the animator is playing the
        // skill's animation.
        if (effectList[0] == false && controller.presenter.IsPlayThisAction(_ComboCurAnimationName))
        {
            effectList[0] = true;
            playeSkillEffect(curSkillAction, (UnitController)controller);
        }

        bool hasPointTime = false;
        int sizeCount = timeList.Count;

        for (int i = 0; i < sizeCount; i++)
        {
            // Negative entries are points that have already fired and are skipped for good.
            if (timeList[i] < 0f)
            {
                continue;
            }
            hasPointTime = true;

            timeList[i] -= Time.deltaTime;
            if (timeList[i] <= 0f)
            {
                // Point type 1 hits a sector (and, on an arena fighter, also the other camp's
                // fighters), 2 hits a rectangle, and 3 spawns a bullet or skill item that does no
                // damage here. Any other type hits nothing.
                int curPointType = curSkillAction.attackPointType[i];
                // The lists start empty so that types 3 and above fall through the damage checks
                // below.
                var controllerList_NPC = new List<UnitController>();
                var controllerList_Scene = new List<UnitController>();
                List<UnitController> controllerList_Arena = null;
                if (curPointType == 1)
                {
                    controllerList_NPC = checkSectorUnitController(controller, curSkillAction.range, curSkillAction.offset, Singleton<UnitManager>.instance.NpcEntityList, type, false);
                    controllerList_Scene = checkSectorUnitController(controller, curSkillAction.range, curSkillAction.offset, Singleton<UnitManager>.instance.SceneItemList, type, true);
                    // An arena fighter's sector takes the other camp's fighters too.
                    ArenaFightController arena = GetComponent<ArenaFightController>();
                    if (arena != null)
                        controllerList_Arena = checkSectorUnitController(controller, curSkillAction.range, curSkillAction.offset, arena.manager.GetEnemies(arena), type, false);
                }
                else if (curPointType == 2)
                {
                    controllerList_NPC = checkRectangleUnitController(controller, curSkillAction.range, curSkillAction.offset, Singleton<UnitManager>.instance.NpcEntityList, type, false);
                    controllerList_Scene = checkRectangleUnitController(controller, curSkillAction.range, curSkillAction.offset, Singleton<UnitManager>.instance.SceneItemList, type, true);
                }
                else if (curPointType == 3)
                {
                    Singleton<UnitManager>.instance.CreateSkillItemOrBullet(curSkillAction, i, controller, dictPlayerSkillActionData[type].skillProtoData, dictPlayerSkillActionData[type].skillLevel, type);
                }

                bool bHitEnemy = false;
                // NPCs take damage before their buffs are added.
                if (controllerList_NPC != null && controllerList_NPC.Count != 0)
                {
                    //伤害怪物
                    hurtTargetUnitControl(controllerList_NPC, i, curSkillAction, type);

                    //给怪物加buff
                    hurtTargetUnitControl_AddBuff(controllerList_NPC, i, curSkillAction);
                    bHitEnemy = true;
                }
                if (controllerList_Scene != null && controllerList_Scene.Count != 0)
                {
                    hurtTargetUnitControl(controllerList_Scene, i, curSkillAction, type);
                    bHitEnemy = true;
                }
                if (controllerList_Arena != null && controllerList_Arena.Count != 0)
                {
                    hurtTargetUnitControl(controllerList_Arena, i, curSkillAction, type);
                    bHitEnemy = true;
                }

                // Only the Combo1..Combo6 entries set bHitSomething; other skills that hit leave
                // it unchanged.
                if (bHitEnemy && bJudgeCombo(type))
                {
                    bHitSomething = true;
                }

                // The nearest eligible NPC hit by this point becomes the lock target. If every NPC
                // hit is in state 11, the target becomes null.
                if (controllerList_NPC != null && controllerList_NPC.Count != 0)
                {
                    UnitController tempUN = checkNearestUnitController(controllerList_NPC);
                    lastTimeNearControler = tempUN;
                }
            }
        }
        // Once every point has fired, the list is emptied and the effect flag reset, so the entry
        // stays idle until a cast arms it again.
        if (!hasPointTime)
        {
            timeList.Clear();
            effectList[0] = false;
        }
    }



    /// <summary>
    /// Returns the closest unit, measured from this component's transform, preferring NPCs not in
    /// state 11 over scene items with AttackTimes other than 0. SortedDictionary keeps distances in
    /// ascending order, and a unit at exactly the same distance as one already added is ignored.
    /// Example: an NPC at 4 and a scene item at 2 return the NPC. With no eligible unit it returns
    /// null.
    /// </summary>
    private UnitController checkNearestUnitController(List<UnitController> controllerList)
    {
        if (controllerList == null)
            return null;
        var tempDict = new SortedDictionary<float, UnitController>();
        var tempDict2 = new SortedDictionary<float, UnitController>();
        tempDict.Clear();
        tempDict2.Clear();
        foreach (var item in controllerList)
        {
            float tempDis = Vector3.Distance(base.transform.position, item.transform.position);
            if (item is NpcController && ((NpcController)item).state != 11)
            {
                UnitController findUnit1;
                if (!tempDict.TryGetValue(tempDis, out findUnit1))
                {
                    tempDict.Add(tempDis, item);
                }
            }
            else if (item is SceneItemController && ((SceneItemController)item).LocalData.AttackTimes != 0)
            {
                UnitController findUnit2;
                if (!tempDict2.TryGetValue(tempDis, out findUnit2))
                {
                    tempDict2.Add(tempDis, item);
                }
            }
        }

        if (tempDict.Count != 0)
        {
            foreach (var item in tempDict)
            {
                if (item.Value != null)
                    return item.Value;
            }
        }
        if (tempDict2.Count != 0)
        {
            foreach (var item in tempDict2)
            {
                if (item.Value != null)
                    return item.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Stops every cast at once by emptying all countdowns and clearing effect flags. It reads
    /// playEffectList[0], so every entry needs the element init adds.
    /// </summary>
    private void cleanAllSkill()
    {

        foreach (var item in dictPlayerSkillActionData)
        {
            if (item.Value.attackPointTimeList != null)
                item.Value.attackPointTimeList.Clear();

            item.Value.playEffectList[0] = false;
        }
        controller.SetSkillID_SkillActionID(default(int), default(int));
    }

    /// <summary>
    /// Each frame ticks the entry group that matches controller.state: 4 combos, 6 sky combos, 17
    /// specials, 16 single skills, 9 Sky_Up, 8 Sky_Down, 13 catch attacks. Other states tick
    /// nothing.
    /// </summary>
    private void Update()
    {
        switch (controller.state)
        {
            case 4:
                UpdateAttackTime(data_Combo);
                break;
            case 6:
                UpdateAttackTime(data_SkyCombo);
                break;
            case 17:
                UpdateAttackTime(data_SpecialAttack);
                break;
            case 16:
                UpdateAttackTime(data_Skill);
                break;
            case 9:
                UpdateAttackTime(PlayerSkillType.Sky_Up);
                break;
            case 8:
                UpdateAttackTime(PlayerSkillType.Sky_Down);
                break;
            case 13:
                UpdateAttackTime(data_CatchCombo);
                break;
        }
        // Overwrites bInvincible every frame, so the value CastSpecialSkill set lasts only while
        // the state is 17.
        if (controller.state == 17)
        {
            controller.bInvincible = true;
        }
        else
        {
            controller.bInvincible = false;
        }

        // The condition covers exactly the states ticked above; any other state resets the chain
        // and skill ids every frame.
        if (controller.state != 17 && controller.state != 4
            && controller.state != 16 && controller.state != 9
            && controller.state != 6 && controller.state != 8 && controller.state != 13)
            cleanSkillParam();
    }

    /// <summary>
    /// True only when type is one of Combo1..Combo6; used to decide whether a hit sets
    /// bHitSomething.
    /// </summary>
    private bool bJudgeCombo(PlayerSkillType type)
    {
        bool bb = false;
        for (int i = 0; i < data_Combo.Length; i++)
        {
            if (type == data_Combo[i])
            {
                bb = true;
                break;
            }
        }
        return bb;
    }
}
