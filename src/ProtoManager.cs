/*
 * Keeps one object for each of the game's data tables and hands them out through properties, along
 * with a few lookup helpers. Awake records the component as the singleton instance and runs
 * Inialize. Inialize constructs nearly every table object in one pass, then calls
 * ioo.sceneManager.InitializeMessage. Most properties also build their table on first read if the
 * field is still null, so they work before Awake too. A few return the field as is and give null
 * until Inialize has run. ProtoTypeId supplies the integer ids that Get switches on, and the hero
 * helpers build the "{id,value}" string keys that two hero tables are looked up with.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Integer ids for data tables. Get casts members to int and compares them with its argument, so
/// only the numeric value matters and declaration order does not. The values leave gaps, such as
/// 8–10 and 52–55, and a few are declared out of numeric order.
/// </summary>
public enum ProtoTypeId
{
    /// <summary>
    /// Get(1) returns the entries of Protoinstance_levelMgrTable. This is one of only two members
    /// for which Get returns something other than null.
    /// </summary>
    Protoinstance_level = 1,
    /// <summary>
    /// Values 2 through 6 each have their own case in Get, but each of those cases breaks and falls
    /// through to Get's final return null.
    /// </summary>
    ProtopraydataMgr = 2,
    Protosweep_levelMgr = 3,
    Protobuy_times_costMgr = 4,
    Protodecompose_useMgr = 5,
    /// <summary>
    /// Shares its name with the ProtokbProductInfoMgr table type held in _protokbProductInfoMgr.
    /// Get(6) still returns null.
    /// </summary>
    ProtokbProductInfoMgr = 6,
    /// <summary>
    /// Get(7) returns Protocondition_Term.get(). This is the second and last id that Get resolves
    /// to table entries.
    /// </summary>
    Protocondition_dataMgr = 7,
    
    /// <summary>
    /// Numbering jumps from 7 to 11 here. Any int between the declared values is not a member and
    /// reaches Get's default case.
    /// </summary>
    ProtoExperienceMgr = 11,
    ProtohouseDecorateMgr = 13,
    
    ProtoRole_StateMgr = 15,

    Protoinstance_arenaMgr = 21,
    ProtoNpc_ObjcetMgrTable = 22,//npc静态对象库
    Protochange_equipmentMgr = 23  ,//进化所需装备对象库

    ProtoPetProtoMgr=24,
    
    /// <summary>
    /// Get has no case for this value, so Get(25) takes the default branch and returns null, as
    /// every member from here on does.
    /// </summary>
    ProtoLanguageMgr=25,

    Protogift_intimateMgr=26,

    Protosend_numberMgr=27,

    Protosection_faceMgr=28,

    ProtopackageMgr=29,

    Protostory_contentMgr=30,

    Protostory_groupMgr=31,

    Protostory_triggerMgr=32,

    ProtochaapterMgr=33,
    
    Protodecorate_rewardMgr=34,

    Protoactivity_eventMgr=35,

    ProtofontlistidMgr=36,

    Protodaily_rewardMgr=37,

    Protoweapon_upattrMgr=38,

    Protolimittime_buyMgr=39,

    Protoconvert_reward_codeMgr=40,

    Protofirst_nameMgr=41,

    Protosecond_nameMgr=42,

    Protothird_nameMgr=43,

    Protogift_dialogMgr=44,

    Protoos_languageMgr=45,

    Protogift_scoreMgr=46,

    Protopackage_add_costMgr=47,

    Protogiftsid_dataMgr=48,

    Protonpcgift_dataMgr=49,

    Protodefaultdata_dataMgr=50,

    Protostone_cameraMgr=51,

    /// <summary>
    /// Value 56 follows 51, so 52 to 55 name no table in this enum.
    /// </summary>
    ProtoItemInfoMgrTable = 56,

    ProtodefaultdataMgr = 57,
    
    Protoarean_rewardMgr=58,

    Protonpc_RefreshMgr=59,

    Protonpc_pathFindingMgr=60,

    Protohero_createMgr=62,

    Protoinstance_star_conMgr=64,

    Protoinstance_level_resultMgr=65,

    ProtoserverNameMgr=66,

    ProtoPlayerAttrMgr=69,

    ProtoStarAddTimesMgrTable=71,

 
    Protoshortcut_buyMgr=73,

    Protonotice_scriptMgr=80,

    Protonpc_dialogMgr=81,

    ProtoskillMgr=84,

    Protoskill_dataMgr=85,

    ProtoskilldialogMgr=86,

    Protohouse_unlockMgr=89,

    Protoskill_actionMgr=90,

    Protobonusbenediction_rewardMgr=91,

    ProtoattrMgr=119,

    ProtoeffectMgr=120,

    Protostory_factMgr=121,

    Protoweapon_gradeMgr=123,

    Protoweapon_levelMgr=132,

    Protostory_dialogMgr=135,

    Protostory_audioMgr=136,

    /// <summary>
    /// Get has no case for 137, so passing it returns null like every other member without a case.
    /// </summary>
    ProtoconverMgr=137,

    /// <summary>
    /// Value 222 sits well apart from its neighbours. Numbers are not packed, so code must not
    /// treat them as array indexes.
    /// </summary>
    Protohouse_eventMgr=222,

    Protoselectlevel_DataMgr=275,
    
    Protoholidaygift_WhiteGuard_triggerMgr=301,

    Protoholidaygift_switchMgr=302,

    Protoholidaygift_WhiteGuardMgr=303,

    Protoholidaygift_TreasureHunt_dbMgr=304,

    Protoholiday_dayMgr=317,

    Protoholiday_sumMgr=318,

    /// <summary>
    /// Declared before 312 and 307 although its value 319 is larger. An int cast and Get see only
    /// the value, never the position in this list.
    /// </summary>
    Protolottery_luckMgr=319,

    /// <summary>
    /// Holds 312 even though it comes after 319 in the list. Each name keeps its own number
    /// whatever order the lines are in.
    /// </summary>
    Protoholidaygift_Fighting_adressMgr=312,

    /// <summary>
    /// Value 307 appears after 312 and before 308. The ids 305, 306 and 311 are not used by any
    /// member.
    /// </summary>
    Protoholidaygift_FightingMgr=307,

    Protoholidaygift_MidAutumn_triggerMgr=308,

    Protoholidaygift_MidAutumn_NPCMgr=309,

    Protoholidaygift_FightingKingMgr=310,

    /// <summary>
    /// The 4xx block covers the hero tables, but Get has no case for any of them.
    /// </summary>
    ProtoheroMgr=401,
    
    Protohero_gradeMgr=402,
    
    Protohero_stoneMgr=403,
    
    Protostone_slotMgr=404,
    
    Protostone_orderMgr=405,
    
    Protohero_pictureMgr=406,

    Protohero_potentialMgr=408,

    PrototreapowerMgr=409,

    Protofunction_helpMgr=501,

    Protonouns_descriptionMgr=502,

    Protogift_gradeMgr=530,

    ProtonoticeMgr=601,

    Protonpc_aiCommand_ordinaryMgr=611,
    
    Protoquest_kindMgr=701,

    Protoquest_categoryMgr=702,

    Protoquest_areMgr=703,

    Protolevel_doorIdMgr=704,
    
    Protoinstance_team_confMgr=705,
    
    Protoequip_gradeMgr=901,
    
    Protoequip_grade_itemMgr=902,

    /// <summary>
    /// The largest values in the enum. Code that sizes anything from these ids must allow for
    /// values above 1000.
    /// </summary>
    PrototaskMgr=1001,

    ProtochapteandpassMgr=1002,
}

/// <summary>
/// Owns one object per data table. Most private fields below are paired with a public property
/// further down, and Inialize fills them in during Awake.
/// </summary>
public class ProtoManager : Singleton<ProtoManager>, IManagerBase
{
	#region 逻辑表
	/// <summary>
	/// Inialize assigns this field near its end, and the ProtoOpenDoorTable property also creates
	/// one if it is read before that.
	/// </summary>
	private ProtoOpenDoorMgr _ProtoOpenDoorTable;

    /// <summary>
    /// Its property has no lazy fallback. Until Inialize assigns the field during Awake,
    /// protoaudioKBoMgr returns null.
    /// </summary>
    private ProtoaudioKBMgr _protoaudioKBoMgr;
    /// <summary>
    /// Like the audio table, this one is only created by Inialize, so protoSkillInfoMgr gives null
    /// before Awake.
    /// </summary>
    private ProtoSkillInfoMgr _protoSkillInfoMgr;
    /// <summary>
    /// Assigned only in Inialize. protoAttackTimeValueMgr returns the field directly and therefore
    /// yields null if read earlier.
    /// </summary>
    private ProtoAttackTimeValueMgr _protoAttackTimeValueMgr;
    /// <summary>
    /// Inialize never assigns this field. The arena table exists only once
    /// ProtoInstanceArenaMgrTable has been read and its null check has created it.
    /// </summary>
    private Protoinstance_arenaMgr _protoInstanceArenaMgrTable;//竞技
    /// <summary>
    /// Only Inialize creates this table, and its getter has no null check, so it reads null before
    /// Awake.
    /// </summary>
    private ProtokbProductInfoMgr _protokbProductInfoMgr;

    /// <summary>
    /// Like the arena table, this one is never built by Inialize. The first read of
    /// ProtoArenaAIMgrMgrTable is what constructs it.
    /// </summary>
    private ProtoArenaAIMgr _protoArenaAIMgrTable;

    /// <summary>
    /// Built by Inialize next to the tutorial and item message tables, with the usual lazy fallback
    /// in its property.
    /// </summary>
    private Protoarean_rewardMgr _protoArenaRewardMgrTable;

    private ProtovipFunctionOpenMgr _ProtoVIPFunctionOpenMgrTable;

    /// <summary>
    /// Created only on the first read of ProtoholidaygiftMgrTable, because Inialize does not assign
    /// it.
    /// </summary>
    private ProtoholidaygiftMgr _protoholidaygiftMgrTable;

    private ProtoserverNameMgr _protoServerNameMgrTable;

    private PrototimeMgr _ProtoTimeMgrTable;

    private Protochange_equipmentMgr _Portochange_equipment;
    private Protolimittime_buyMgr _PortoLimitTimeAndLimitiBuy;

    private Protofenming_wallMgr _ProtoFenmingWallMgrTable;

    private Protoscene_hurtMgr _ProtoSceneHurtMgrTable;

    private Protobuy_times_costMgr _ProtoBuyTimesCostMgrTable;

    private Protodecompose_useMgr _ProtoDecomposeUseMgrTable;

    private Prototimeequip_exchangeMgr _ProtoTimeEquipExchangeMgrTable;
        
    private Protosweep_levelMgr _ProtoSweepLevelMgrTable;

    /// <summary>
    /// Returned by protoAttackTimeMgr without a null check, so the value depends on Inialize having
    /// run.
    /// </summary>
    private ProtoAttackTimeMgr _protoAttackTimeMgr;

    /// <summary>
    /// Also assigned only in Inialize and returned without a null check, like the attack time
    /// fields.
    /// </summary>
    private ProtoplayerAnimationMgr _protoplayerAnimationMgr;

    private PrototaskKBMgr _protoTaskKBMgrTabel;

    private ProtoInstanceInfoMgr _ProtoInstanceInfoMgrTabel;

	private ProtobuffMgr _ProtoBuffMgrTable;

    private ProtochooseLanguageMgr _ProtoChooseLanguageLanguageTable;

    private Protobuff_assetMgr _ProtoBuffAssetMgrTable;
    private Protobuff_groupMgr _ProtoBuffGroupMgrTable;

    private ProtogrowUpMgr _ProtoGrowUpMgrTable;

    private ProtonpcmoveMgr _ProtoNpcMoveMgrTable;

    private ProtopartnerMgr _ProtoPartnerMgrTable;

    private Protoskill_dataMgr _ProtoSkillDataMgrTable;

    private ProtoinstanceeffectMgr _ProtoInstanceEffectMgrTable;

    private ProtooutLineMgr _ProtoOutLineMgrTable;

    private ProtochaapterMgr _ProtochaapterMgtTable;

    private Protohouse_eventMgr _Protohouse_eventMgrTable;

    private Protopackage_add_costMgr _Protopackage_add_costMgrTable;

    private ProtoconvertMgr _ProtoconverMgrTable;

    private Protoactivity_eventMgr _Protoactivity_eventMgrTable;

    private ProtodecoratetypeMgr _ProtodecoratetypeMgrTable;

    private ProtodecorateMgr _ProtodecorateMgrTable;

    private Protoinformation_noticeMgr _Protoinformation_noticeMgrTable;

    

    private Protoshortcut_buyMgr _Protoshortcut_buyMgrTable;

    private ProtoshortcutMgr _ProtoshortcutMgrTable;

    private ProtoItemInfoMgr _ProtoItemInfoMgrTable;    


    private Protohero_createMgr _ProtoHeroCreateMgrTable;

    /// <summary>
    /// Despite holding a ProtoheroMgr, this is the table HeroLevelTableData looks up with
    /// "{heroProtoId,heroLevel}" string keys.
    /// </summary>
    private ProtoheroMgr _ProtoHeroLevelMgrTable;

    /// <summary>
    /// HeroGradeTableData reads this table with "{heroProtoId,heroGrade}" string keys built by
    /// HeroGradeTableKey.
    /// </summary>
    private Protohero_gradeMgr _ProtoHeroGradeMgrTable;

    private Protohero_stoneMgr _ProtoHeroStoneMgrTable;

    private Protostone_slotMgr _ProtoStoneSlotMgrTable;

    private Protostone_orderMgr _ProtoStoneOrderMgrTable;

    private ProtoattrMgr _ProtoAttrMgrTable;

    private ProtopraydataMgr _ProtoPrayDataMgrTabel;

    private Protorole_teamMgr _ProtoRoleTeamMgrTable;

    /// <summary>
    /// Backs Protoinstance_levelMgrTable, the table returned by Get(1).
    /// </summary>
    private Protoinstance_levelMgr _Protoinstance_levelMgrTable;//关卡

    private Protostar_add_timesMgr _ProtoStarAddTimesMgrTable;

    private ProtolanguageMgr _ProtoLanguageMgrTable;

    private ProtonoticeMgr _ProtoNoticeMgrTable;

    private ProtonpcMgr _ProtoNpcMgrTable;

    private Protonpc_objectMgr _ProtoNpc_ObjcetMgrTable;

    private ProtoskillMgr _ProtoSkillMgrTable;

    private Protoskill_actionMgr _ProtoSkill_actionMgrTable;

    private Protoskill_levelMgr _Protoskill_levelMgrTable;

    private Protoinstance_star_conMgr _ProtoInstance_StarConMgrTable;

    private Protoattack_typeMgr _Protoattack_typeMgrTable;

    private ProtomessageboxMgr _ProtoMesssageBoxMgrTable;

    private Protonpc_pathFindingMgr _Protonpc_pathFindingTable;

    private Protonpc_aiCommand_ordinaryMgr _Protonpc_aiCommand_ordinaryMgrTable;

    private ProtoeffectMgr _ProtoeffectMgrTable;

    private Protoweapon_levelMgr _Protoweapon_levelMgrTable;

    private Protocamera_ShakeMgr _Protocamera_ShakeMgr;

    private Protoweapon_gradeMgr _Protoweapon_gradeMgrTable;

    private Protochapter_star_rewardMgr _Protochapter_starRewardMgrTable;

    private Protostory_contentMgr _ProtoStory_ContentMgrTabel;

    private Protostory_groupMgr _ProtoStory_GroupMgrTabel;

    private Protostory_triggerMgr _ProtoStory_TriggerMgrTabel;

    private Protohero_pictureMgr _ProtoHeroPictureMgrTabel;

    private ProtoscoreMgr _ProtoScoreMgrTabel;

    private ProtoOrgan_InfoMgr _ProtoOrgan_InfoMgrTable;

    private Protonpc_RefreshMgr _Protonpc_RefreshMgrTable;

    private Protoinstance_level_resultMgr _ProtoInstanceLevelResultMgrTable;

    private ProtogmattrMgr _ProtoGMAttrMgrTable;

    private ProtosceneMgr _ProtoSceneMgrTable;

    private Protoscene_npcMgr _ProtoSceneNPCMgrTabel;

    private ProtoobtainwealthMgr _ProtoObtainWealthMgrTabel;

    private Protorecove_timeMgr _ProtoRecoveTimeMgrTabel;

    private Protoweapon_upattrMgr _ProtoWeaponUpAttrMgrTabel;

    private Protostone_cameraMgr _ProtoStoneCameraMgrTabel;

    private Protoequip_gradeMgr _protoEquipGradeMgrTabel;

    private Protoequip_grade_itemMgr _protoEquipGradeItemMgrTabel;

    /// <summary>
    /// Its property has no lazy creation, so ProtoPetProtoMgrTabel is null until Inialize assigns
    /// this field.
    /// </summary>
    private ProtoPetProtoMgr _ProtoPetProtoMgrTabel;

    private Protohero_teamMgr _Protohero_teamTable;

    private ProtodaysignMgr _Protoday_sign;

    private ProtoquestMgr _Protoques_task;

    /// <summary>
    /// Backs Protocondition_Term, the property Get(7) goes through.
    /// </summary>
    private Protocondition_dataMgr _Protocondition_dataMgr;

    private ProtofontlistidMgr _Porto_Fontlist;

    private Protofirst_nameMgr _proto_firstnameX;

    private Protosecond_nameMgr _portosecond_nameM;

    private Protothird_nameMgr _portothird_nameM;

    private ProtodefaultdataMgr _Protodefaultdate;

    private ProtoshidleMgr _Proto_shidle;

    /// <summary>
    /// GetGeniusCoefficient reads this field directly rather than through ProtogeniusMgrTable. That
    /// lookup therefore needs Inialize to have run first.
    /// </summary>
    private ProtogeniusMgr _ProtogeniusMgrTable;

    private ProtomallMgr _Proto_mall;

    private Protomall_refreshMgr _protomall_Refresh;

    private Protomall_refresh_costMgr _proto_cost;

    private ProtochargeMgr _Proto_charg;

    private ProtovipeffectMgr _poto_vip;

    private ProtovipMgr _VipLevel;

    private ProtobuypowerMgr _protoBuy;

    private ProtobroadcastMgr _protoBroad;

    private ProtosystemnoticeMgr _Protonotice;

    private ProtonoticescriptMgr _noticeScript;

    private ProtonoticeawardMgr _activitAward;

    private ProtopreloadEffectMgr _preloadEffect;

    private ProtopreloadSoundMgr _preloadSound;

    private Protohero_potentialMgr _protohero_potential;

    private ProtoTutorialMgr _protoTutorialMgr;

    private Protouse_gold_awardMgr _protouse_gold_awardMgrTabel;

    private Protoprefect_PassMgr _Protoprefect_Pass;

    private PrototreapowerMgr _protoTreaPowerInfoMgr;

    private ProtoitemMessageMgr _protoItemMessageMgr;

    private Protopicture_LibraryMgr _protoPicture_LibraryMgrTabel;

    private ProtoInsShopInfoMgr _protoInsShopInfoMgrTabel;

    private ProtomaterialSynthesisMgr _protoMaterialSynthesisMgrTabel;

    private ProtolanguageKBMgr _protoLanguageKBMgrTabel;

    private Protokbstory_groupMgr _protoKBstory_groupMgrTabel;

    private Protokbstory_contentMgr _protoKBstory_contentMgrTabel;

    private ProtomonstorInfoMgr _protoMonstorInfoMgrTabel;

    private ProtolaoLongInfoMgr _protolaoLongInfoMgrTabel;

    private ProtoexperienceMgr _protoExperienceMgrTabel;

    private ProtoRole_StateMgr _protoRole_StateMgrTabel;

    private Protorandom_equipMgr _protorandom_equipMgrTabel;

    /// <summary>
    /// One of the fields whose getter returns it as is. ProtoEffectKBMgrTabel is null before
    /// Inialize.
    /// </summary>
    private ProtoEffectKBMgr _protoEffectKBMgrTabel;

    private Protolevel_doorIdMgr _protolevel_doorIdMgrTabel;

    /// <summary>
    /// Assigned only by Inialize. protomonstorAttackInfoMgr does not create it on demand.
    /// </summary>
    private ProtomonstorAttackInfoMgr _protomonstorAttackInfoMgr;

    private Protosend_numberMgr _ProtoSend;

    private Protosection_faceMgr _RandomFace;

    private Protoface_browMgr _Protoface_brow;

    private ProtogiftMgr _ProtoGift;

    private Protogift_intimateMgr _Protogift_intimate;

    private Protomall_activityMgr mallAtiveity;

    private ProtoactivityMgr _ProtoActivty;

    private ProtochapteandpassMgr _chapt;

    private Protoselectlevel_DataMgr _protoselectlevel_Data;

    private ProtofunctionMgr function_Data;

    private ProtoluxurygiftMgr _Luxury_giftid;

    private ProtogrowupfundMgr _growupfund;

    private ProtoluxuryawardMgr _luxuryaward;

    private ProtoexchangenumberMgr _ProtoexchangeMgr;

    private ProtoopenserverMgr _ProtoOpenServer;

	#endregion

    /// <summary>
    /// Public map from an int key to a ProtoType. It is created together with the manager and holds
    /// nothing until some code adds entries.
    /// </summary>
    public Dictionary<int, ProtoType> dataTables = new Dictionary<int, ProtoType>();

    #region 表
    /// <summary>
    /// Each lazy getter follows the same rule. If the backing field is null, the getter constructs
    /// the table and stores it, then returns the field. Once Inialize has filled the field, the
    /// branch is skipped.
    /// </summary>
    public ProtochooseLanguageMgr ProtoChooseLanguageMgrTable
    {
        get
        {
             // This branch only fires for a read before Awake. Inialize later assigns a new object
             // to the field, so a reference taken this early is not the one the property returns
             // afterwards.
             if(_ProtoChooseLanguageLanguageTable == null)
            {
                _ProtoChooseLanguageLanguageTable = new ProtochooseLanguageMgr();
            }
            return _ProtoChooseLanguageLanguageTable;
        }
    }
	/// <summary>
	/// Inialize builds the buff table second. A copy created here before Awake is replaced when
	/// Inialize runs.
	/// </summary>
	public ProtobuffMgr ProtoBuffMgrTable
	{
		get
		{
			if(_ProtoBuffMgrTable == null)
			{
				_ProtoBuffMgrTable = new ProtobuffMgr();
			}
			return _ProtoBuffMgrTable;
		}
	}

	/// <summary>
	/// Inialize assigns this table near its end, just before the instance info and task tables.
	/// </summary>
	public ProtoOpenDoorMgr ProtoOpenDoorTable
	{
		get
		{
			if(_ProtoOpenDoorTable == null)
			{
				_ProtoOpenDoorTable = new ProtoOpenDoorMgr();
			}
			return _ProtoOpenDoorTable;
		}
	}

    /// <summary>
    /// Inialize constructs the buff asset and buff group tables together, right after the buff
    /// table.
    /// </summary>
    public Protobuff_assetMgr ProtoBuffAssetMgrTable
    {
        get
        {
            if (_ProtoBuffAssetMgrTable == null)
            {
                _ProtoBuffAssetMgrTable = new Protobuff_assetMgr();
            }
            return _ProtoBuffAssetMgrTable;
        }
    }

    public Protobuff_groupMgr ProtoBuffGroupMgrTable
    {
        get
        {
            if (_ProtoBuffGroupMgrTable == null)
            {
                _ProtoBuffGroupMgrTable = new Protobuff_groupMgr();
            }
            return _ProtoBuffGroupMgrTable;
        }
    }

    /// <summary>
    /// Constructed by Inialize too, so the null check only matters for callers that run before
    /// Awake.
    /// </summary>
    public ProtogrowUpMgr ProtoGrowUpMgrTable
    {
        get
        {
            if (_ProtoGrowUpMgrTable == null)
            {
                _ProtoGrowUpMgrTable = new ProtogrowUpMgr();
            }
            return _ProtoGrowUpMgrTable;
        }
    }

   

    /// <summary>
    /// Same lazy pattern. Inialize also constructs this table.
    /// </summary>
    public ProtonpcmoveMgr ProtoNpcMoveMgrTable
    {
        get
        {
            if (_ProtoNpcMoveMgrTable == null)
            {
                _ProtoNpcMoveMgrTable = new ProtonpcmoveMgr();
            }
            return _ProtoNpcMoveMgrTable;
        }
    }

   

    /// <summary>
    /// The partner table is created in Inialize and on demand here if read earlier.
    /// </summary>
    public ProtopartnerMgr ProtoPartnerMgrTable
    {
        get
        {
            if (_ProtoPartnerMgrTable == null)
            {
                _ProtoPartnerMgrTable = new ProtopartnerMgr();
            }
            return _ProtoPartnerMgrTable;
        }
    }

    /// <summary>
    /// Stored in _ProtoSkillDataMgrTable. The enum's Protoskill_dataMgr member (85) names the same
    /// type, but Get has no case for it.
    /// </summary>
    public Protoskill_dataMgr ProtoSkillDataMgrTable
    {
        get
        {
            if (_ProtoSkillDataMgrTable == null)
            {
                _ProtoSkillDataMgrTable = new Protoskill_dataMgr();
            }
            return _ProtoSkillDataMgrTable;
        }
    }

    public ProtoinstanceeffectMgr ProtoInstanceEffectMgrTable
    {
        get
        {
            if (_ProtoInstanceEffectMgrTable == null)
            {
                _ProtoInstanceEffectMgrTable = new ProtoinstanceeffectMgr();
            }
            return _ProtoInstanceEffectMgrTable;
        }
    }

    /// <summary>
    /// Lazily created here if needed; Inialize normally builds it first.
    /// </summary>
    public ProtooutLineMgr ProtoOutLineMgrTable
    {
        get
        {
            if (_ProtoOutLineMgrTable == null)
            {
                _ProtoOutLineMgrTable = new ProtooutLineMgr();
            }
            return _ProtoOutLineMgrTable;
        }
    }

    /// <summary>
    /// The backing field is _ProtochaapterMgtTable. The enum member ProtochaapterMgr (33) is not
    /// handled by Get.
    /// </summary>
    public ProtochaapterMgr ProtochaapterMgrTable
    {
        get
        {
            if (_ProtochaapterMgtTable == null)
            {
                _ProtochaapterMgtTable = new ProtochaapterMgr();
            }
            return _ProtochaapterMgtTable;
        }
    }

    /// <summary>
    /// Built by Inialize and otherwise created here on first read.
    /// </summary>
    public Protohouse_eventMgr Protohouse_eventMgrTable
    {
        get
        {
            if(_Protohouse_eventMgrTable == null)
            {
                _Protohouse_eventMgrTable = new Protohouse_eventMgr();
            }
            return _Protohouse_eventMgrTable;
        }
    }

    /// <summary>
    /// Same as the other lazy getters, backed by _Protopackage_add_costMgrTable.
    /// </summary>
    public Protopackage_add_costMgr Protopackage_add_costMgrTable
    {
        get
        {
            if(_Protopackage_add_costMgrTable == null)
            {
                _Protopackage_add_costMgrTable = new Protopackage_add_costMgr();
            }
            return _Protopackage_add_costMgrTable;
        }
    }

    /// <summary>
    /// Holds a ProtoconvertMgr, while the property and enum member (137) are spelled Protoconver.
    /// Get has no case for 137.
    /// </summary>
    public ProtoconvertMgr ProtoconverMgrTable
    {
        get
        {
            if (_ProtoconverMgrTable == null)
            {
                _ProtoconverMgrTable = new ProtoconvertMgr();
            }
            return _ProtoconverMgrTable;
        }
    }


    /// <summary>
    /// No lazy creation here. The value is null until Inialize assigns the field in Awake.
    /// </summary>
    public ProtoaudioKBMgr protoaudioKBoMgr
    {
        get { return _protoaudioKBoMgr; }
    }

    /// <summary>
    /// Returns the field without a null check, so callers get null before Awake.
    /// </summary>
    public ProtoSkillInfoMgr protoSkillInfoMgr
    {
        get { return _protoSkillInfoMgr; }
    }

    /// <summary>
    /// Same as protoSkillInfoMgr: direct return, filled only by Inialize.
    /// </summary>
    public ProtoAttackTimeValueMgr protoAttackTimeValueMgr
    {
        get { return _protoAttackTimeValueMgr; }
    }


    //竞技
    public Protoinstance_arenaMgr ProtoInstanceArenaMgrTable
    {
        // This null check is the only place where the arena table is ever created, since Inialize
        // does not assign it.
        get
        {
            if (_protoInstanceArenaMgrTable == null)
            {
                _protoInstanceArenaMgrTable = new Protoinstance_arenaMgr();
            }
            return _protoInstanceArenaMgrTable;
        }
    }
    /// <summary>
    /// Direct return with no lazy fallback. Inialize is the only place this table is built.
    /// </summary>
    public ProtokbProductInfoMgr protokbProductInfoMgr
    {
        get { return _protokbProductInfoMgr; }
    }

    public ProtoArenaAIMgr ProtoArenaAIMgrMgrTable
    {
        // Lazy creation is the only path to a non-null arena AI table. Every read after the first
        // returns that same object.
        get
        {
            if (_protoArenaAIMgrTable == null)
            {
                _protoArenaAIMgrTable = new ProtoArenaAIMgr();
            }
            return _protoArenaAIMgrTable;
        }
    }
    
    public Protoarean_rewardMgr ProtoArenaRewardMgrTable
    {
        // Inialize builds this table as well, so the branch runs only before Awake.
        get
        {
            if (_protoArenaRewardMgrTable == null)
            {
                _protoArenaRewardMgrTable = new Protoarean_rewardMgr();
            }
            return _protoArenaRewardMgrTable;
        }
    }

    /// <summary>
    /// The activity event table is created in Inialize and here on demand.
    /// </summary>
    public Protoactivity_eventMgr Protoactivity_eventMgrTable
    {
        get
        {
            if (_Protoactivity_eventMgrTable == null)
            {
                _Protoactivity_eventMgrTable = new Protoactivity_eventMgr();
            }
            return _Protoactivity_eventMgrTable;
        }
    }
    /// <summary>
    /// The decorate type table and the decorate table below follow the same lazy pattern and are
    /// both built by Inialize.
    /// </summary>
    public ProtodecoratetypeMgr ProtoDecorateTypeMgrTable
    {
        get
        {
            if (_ProtodecoratetypeMgrTable == null)
            {
                _ProtodecoratetypeMgrTable = new ProtodecoratetypeMgr();
            }
            return _ProtodecoratetypeMgrTable;
        }
    }

    public ProtodecorateMgr ProtoDecorateMgrTable
    {
        get
        {
            if (_ProtodecorateMgrTable == null)
            {
                _ProtodecorateMgrTable = new ProtodecorateMgr();
            }
            return _ProtodecorateMgrTable;
        }
    }

    /// <summary>
    /// The property name ends in Tabel while the field ends in Table. Both refer to the same
    /// information notice table.
    /// </summary>
    public Protoinformation_noticeMgr ProtoInformation_NoticeMgrTabel
    {
        get
        {
            if(_Protoinformation_noticeMgrTable == null)
            {
                _Protoinformation_noticeMgrTable = new Protoinformation_noticeMgr();
            }
            return _Protoinformation_noticeMgrTable;
        }
    }

    /// <summary>
    /// The shortcut buy table and the shortcut table below are constructed back to back in
    /// Inialize.
    /// </summary>
    public Protoshortcut_buyMgr ProtoShortCut_BuyMgrTable
    {
        get
        {
            if (_Protoshortcut_buyMgrTable == null)
            {
                _Protoshortcut_buyMgrTable = new Protoshortcut_buyMgr();
            }
            return _Protoshortcut_buyMgrTable;
        }
    }

    public ProtoshortcutMgr ProtoShortCutMgrTable
    {
        get
        {
            if (_ProtoshortcutMgrTable == null)
            {
                _ProtoshortcutMgrTable = new ProtoshortcutMgr();
            }
            return _ProtoshortcutMgrTable;
        }
    }

    /// <summary>
    /// Created lazily here or by Inialize. Code that keeps a reference should take it after Awake.
    /// </summary>
    public ProtoItemInfoMgr ProtoItemInfoMgrTable
    {
        get
        {
            if (_ProtoItemInfoMgrTable == null)
            {
                _ProtoItemInfoMgrTable = new ProtoItemInfoMgr();
            }
            return _ProtoItemInfoMgrTable;
        }
    }

    /// <summary>
    /// The hero create table, built in Inialize with the other hero tables.
    /// </summary>
    public Protohero_createMgr ProtoHeroCreateMgrTable
    {
        get 
        {
            if (_ProtoHeroCreateMgrTable == null)
            {
                _ProtoHeroCreateMgrTable = new Protohero_createMgr();
            }
            return _ProtoHeroCreateMgrTable;
        }
    }

    /// <summary>
    /// HeroLevelTableData goes through this property, so a level lookup before Awake still finds a
    /// table object.
    /// </summary>
    public ProtoheroMgr ProtoHeroLevelMgrTable
    {
        get
        {
            if (_ProtoHeroLevelMgrTable == null)
            {
                _ProtoHeroLevelMgrTable = new ProtoheroMgr();
            }
            return _ProtoHeroLevelMgrTable;
        }
    }

    /// <summary>
    /// HeroGradeTableData reads through this property, so it gets the lazy creation as well.
    /// </summary>
    public Protohero_gradeMgr ProtoHeroGradeMgrTable
    {
        get
        {
            if (_ProtoHeroGradeMgrTable == null)
            {
                _ProtoHeroGradeMgrTable = new Protohero_gradeMgr();
            }
            return _ProtoHeroGradeMgrTable;
        }
    }

    /// <summary>
    /// The hero stone, stone slot and stone order tables are built in that order by Inialize and
    /// lazily by their getters.
    /// </summary>
    public Protohero_stoneMgr ProtoHeroStoneMgrTable
    {
        get
        {
            if (_ProtoHeroStoneMgrTable == null)
            {
                _ProtoHeroStoneMgrTable = new Protohero_stoneMgr();
            }
            return _ProtoHeroStoneMgrTable;
        }
    }

    public Protostone_slotMgr ProtoStoneSlotMgrTable
    {
        get
        {
            if (_ProtoStoneSlotMgrTable == null)
            {
                _ProtoStoneSlotMgrTable = new Protostone_slotMgr();
            }
            return _ProtoStoneSlotMgrTable;
        }
    }

    public Protostone_orderMgr ProtoStoneOrderMgrTable
    {
        get
        {
            if (_ProtoStoneOrderMgrTable == null)
            {
                _ProtoStoneOrderMgrTable = new Protostone_orderMgr();
            }
            return _ProtoStoneOrderMgrTable;
        }
    }

    /// <summary>
    /// The attribute table follows the usual lazy-or-Inialize rule.
    /// </summary>
    public ProtoattrMgr ProtoAttrMgrTable
    {
        get
        {
            if (_ProtoAttrMgrTable == null)
            {
                _ProtoAttrMgrTable = new ProtoattrMgr();
            }
            return _ProtoAttrMgrTable;
        }
    }

    /// <summary>
    /// The pray data table. The enum gives it value 2, but Get returns null for that id.
    /// </summary>
    public ProtopraydataMgr ProtoPrayDataMgrTabel
    {
        get
        {
            if(_ProtoPrayDataMgrTabel == null)
            {
                _ProtoPrayDataMgrTabel = new ProtopraydataMgr();
            }
            return _ProtoPrayDataMgrTabel;
        }
    }

    /// <summary>
    /// The role team table, built by Inialize and otherwise on first read.
    /// </summary>
    public Protorole_teamMgr ProtoRoleTeamMgrTable
    {
        get
        {
            if (_ProtoRoleTeamMgrTable == null)
            {
                _ProtoRoleTeamMgrTable = new Protorole_teamMgr();
            }
            return _ProtoRoleTeamMgrTable;
        }
    }


    //关卡
    public Protoinstance_levelMgr Protoinstance_levelMgrTable
    {
        // Get(1) goes through this property, so that lookup creates the table on demand even
        // before Awake.
        get
        {
            if (_Protoinstance_levelMgrTable == null)
            {
                _Protoinstance_levelMgrTable = new Protoinstance_levelMgr();
            }
            return _Protoinstance_levelMgrTable;
        }
    }

    public Protostar_add_timesMgr ProtoStarAddTimesMgrTable
    {
        get
        {
            if (_ProtoStarAddTimesMgrTable == null)
            {
                _ProtoStarAddTimesMgrTable = new Protostar_add_timesMgr();
            }
            return _ProtoStarAddTimesMgrTable;
        }
    }

    /// <summary>
    /// The language table, built early in Inialize next to the star add times table.
    /// </summary>
    public ProtolanguageMgr ProtoLanguageMgrTable
    {
        get
        {
            if(_ProtoLanguageMgrTable == null)
            {
                _ProtoLanguageMgrTable = new ProtolanguageMgr();
            }
            return _ProtoLanguageMgrTable;
        }
    }

    /// <summary>
    /// The notice table. The enum's ProtonoticeMgr (601) has no case in Get.
    /// </summary>
    public ProtonoticeMgr ProtoNoticeMgrTable
    {
        get
        {
            if (_ProtoNoticeMgrTable == null)
            {
                _ProtoNoticeMgrTable = new ProtonoticeMgr();
            }
            return _ProtoNoticeMgrTable;
        }
    }

    /// <summary>
    /// The NPC table. The NPC object table below is created right after it in Inialize.
    /// </summary>
    public ProtonpcMgr ProtoNpcMgrTable
    {
        get
        {
            if(_ProtoNpcMgrTable == null)
            {
                _ProtoNpcMgrTable = new ProtonpcMgr();
            }
            return _ProtoNpcMgrTable;
        }
    }

    /// <summary>
    /// Backed by _ProtoNpc_ObjcetMgrTable. The enum's ProtoNpc_ObjcetMgrTable is 22, which Get does
    /// not handle.
    /// </summary>
    public Protonpc_objectMgr ProtoNpc_ObjcetMgrTable
    {
        get
        {
            if (_ProtoNpc_ObjcetMgrTable == null)
            {
                _ProtoNpc_ObjcetMgrTable = new Protonpc_objectMgr();
            }
            return _ProtoNpc_ObjcetMgrTable;
        }
    }

    /// <summary>
    /// The skill, skill action and skill level getters are consecutive, and Inialize builds them in
    /// the same order.
    /// </summary>
    public ProtoskillMgr ProtoSkillMgrTable
    {
        get
        {
            if(_ProtoSkillMgrTable == null)
            {
                _ProtoSkillMgrTable = new ProtoskillMgr();
            }
            return _ProtoSkillMgrTable;
        }
    }

    public Protoskill_actionMgr ProtoSkill_actionMgrTable
    {
        get
        {
            if(_ProtoSkill_actionMgrTable == null)
            {
                _ProtoSkill_actionMgrTable = new Protoskill_actionMgr();
            }
            return _ProtoSkill_actionMgrTable;
        }
    }


    public Protoskill_levelMgr Protoskill_levelMgrTable
    {
        get
        {
            if (_Protoskill_levelMgrTable == null)
            {
                _Protoskill_levelMgrTable = new Protoskill_levelMgr();
            }
            return _Protoskill_levelMgrTable;
        }
    }

    /// <summary>
    /// The instance star condition table, enum value 64, created lazily or by Inialize.
    /// </summary>
    public Protoinstance_star_conMgr ProtoInstance_StarConMgrTable
    {
        get 
        {
            if (_ProtoInstance_StarConMgrTable == null)
            {
                _ProtoInstance_StarConMgrTable = new Protoinstance_star_conMgr();
            }
            return _ProtoInstance_StarConMgrTable;
        }
    }

    public Protoattack_typeMgr Protoattack_typeMgrTable
    {
        get
        {
            if(_Protoattack_typeMgrTable == null)
            {
                _Protoattack_typeMgrTable = new Protoattack_typeMgr();
            }
            return _Protoattack_typeMgrTable;
        }
    }
    /// <summary>
    /// The field is spelled _ProtoMesssageBoxMgrTable, with three s characters. The property is the
    /// only outside access.
    /// </summary>
    public ProtomessageboxMgr ProtoMessageBoxMgrTable
    {
        get{
            if (_ProtoMesssageBoxMgrTable == null)
            {
                _ProtoMesssageBoxMgrTable = new ProtomessageboxMgr();
            }
            return _ProtoMesssageBoxMgrTable;
        }
    }

    /// <summary>
    /// The NPC path finding table. It is built right after the message box table in Inialize.
    /// </summary>
    public Protonpc_pathFindingMgr Protonpc_pathFindingTable
    {
        get
        {
            if (_Protonpc_pathFindingTable == null)
            {
                _Protonpc_pathFindingTable = new Protonpc_pathFindingMgr();
            }
            return _Protonpc_pathFindingTable;
        }
    }

    /// <summary>
    /// The NPC AI command table, enum value 611, following the usual lazy rule.
    /// </summary>
    public Protonpc_aiCommand_ordinaryMgr Protonpc_aiCommand_ordinaryMgrTable
    {
        get
        {
            if (_Protonpc_aiCommand_ordinaryMgrTable == null)
            {
                _Protonpc_aiCommand_ordinaryMgrTable = new Protonpc_aiCommand_ordinaryMgr();
            }
            return _Protonpc_aiCommand_ordinaryMgrTable;
        }
    }

    public ProtoeffectMgr ProtoeffectMgrTable
    {
        get
        {
            if(_ProtoeffectMgrTable == null)
            {
                _ProtoeffectMgrTable = new ProtoeffectMgr();
            }
            return _ProtoeffectMgrTable;
        }
    }

    public Protoweapon_levelMgr Protoweapon_levelMgrTable
    {
        get
        {
            if (_Protoweapon_levelMgrTable == null)
            {
                _Protoweapon_levelMgrTable = new Protoweapon_levelMgr();
            }
            return _Protoweapon_levelMgrTable;
        }
    }

    /// <summary>
    /// The property has the same name as its type. The field it returns is created by Inialize or
    /// by this null check.
    /// </summary>
    public Protocamera_ShakeMgr Protocamera_ShakeMgr
    {
        get
        {
            if (_Protocamera_ShakeMgr == null)
            {
                _Protocamera_ShakeMgr = new Protocamera_ShakeMgr();
            }
            return _Protocamera_ShakeMgr;
        }
    }

    public Protoweapon_gradeMgr Protoweapon_gradeMgrTable
    {
        get
        {
            if (_Protoweapon_gradeMgrTable == null)
            {
                _Protoweapon_gradeMgrTable = new Protoweapon_gradeMgr();
            }
            return _Protoweapon_gradeMgrTable;
        }
    }

    /// <summary>
    /// The chapter star reward table, lazily created like the others.
    /// </summary>
    public Protochapter_star_rewardMgr Protochapter_starRewardMgrTable
    {
        get
        {
            if (_Protochapter_starRewardMgrTable == null)
            {
                _Protochapter_starRewardMgrTable = new Protochapter_star_rewardMgr();
            }
            return _Protochapter_starRewardMgrTable;
        }
    }

    /// <summary>
    /// The story content, group and trigger getters form a group, and Inialize constructs them in
    /// the same sequence.
    /// </summary>
    public Protostory_contentMgr ProtoStory_ContentMgrTabel
    {
        get
        {
            if (_ProtoStory_ContentMgrTabel == null)
            {
                _ProtoStory_ContentMgrTabel = new Protostory_contentMgr();
            }
            return _ProtoStory_ContentMgrTabel;
        }
    }

    public Protostory_groupMgr ProtoStory_GroupMgrTabel
    {
        get
        {
            if (_ProtoStory_GroupMgrTabel == null)
            {
                _ProtoStory_GroupMgrTabel = new Protostory_groupMgr();
            }
            return _ProtoStory_GroupMgrTabel;
        }
    }

    public Protostory_triggerMgr ProtoStory_TriggerMgrTabel
    {
        get
        {
            if (_ProtoStory_TriggerMgrTabel == null)
            {
                _ProtoStory_TriggerMgrTabel = new Protostory_triggerMgr();
            }
            return _ProtoStory_TriggerMgrTabel;
        }
    }

    public Protohero_pictureMgr ProtoHeroPictureMgrTabel
    {
        get
        {
            if (_ProtoHeroPictureMgrTabel == null)
            {
                _ProtoHeroPictureMgrTabel = new Protohero_pictureMgr();
            }
            return _ProtoHeroPictureMgrTabel;
        }
    }

    /// <summary>
    /// The score table, built by Inialize and on demand here.
    /// </summary>
    public ProtoscoreMgr ProtoScoreMgrTabel
    {
        get 
        {
            if (_ProtoScoreMgrTabel == null)
            {
                _ProtoScoreMgrTabel = new ProtoscoreMgr();
            }
            return _ProtoScoreMgrTabel;
        }
    }

    public ProtoOrgan_InfoMgr ProtoOrgan_InfoMgrTable
    {
        get
        {
            if(_ProtoOrgan_InfoMgrTable == null)
            {
                _ProtoOrgan_InfoMgrTable = new ProtoOrgan_InfoMgr();
            }
            return _ProtoOrgan_InfoMgrTable;
        }
    }

    /// <summary>
    /// The NPC refresh table, enum value 59. Get has no case for it.
    /// </summary>
    public Protonpc_RefreshMgr Protonpc_RefreshMgrTable
    {
        get
        {
            if (_Protonpc_RefreshMgrTable == null)
            {
                _Protonpc_RefreshMgrTable = new Protonpc_RefreshMgr();
            }
            return _Protonpc_RefreshMgrTable;
        }
    }

    public Protoinstance_level_resultMgr ProtoInstanceLevelResultMgrTable
    {
        get
        {
            if (_ProtoInstanceLevelResultMgrTable == null)
            {
                _ProtoInstanceLevelResultMgrTable = new Protoinstance_level_resultMgr();
            }
            return _ProtoInstanceLevelResultMgrTable;
        }
    }

    /// <summary>
    /// The GM attribute table, created lazily or by Inialize.
    /// </summary>
    public ProtogmattrMgr ProtoGMAttrMgrTable
    {
        get
        {
            if (_ProtoGMAttrMgrTable == null)
            {
                _ProtoGMAttrMgrTable = new ProtogmattrMgr();
            }
            return _ProtoGMAttrMgrTable;
        }
    }

    /// <summary>
    /// The scene table and the scene NPC table below are adjacent in Inialize.
    /// </summary>
    public ProtosceneMgr ProtoSceneMgrTable
    {
        get
        {
            if(_ProtoSceneMgrTable == null)
            {
                _ProtoSceneMgrTable = new ProtosceneMgr();
            }
            return _ProtoSceneMgrTable;
        }
    }

    public Protoscene_npcMgr ProtoSceneNPCMgrTabel
    {
        get
        {
            if(_ProtoSceneNPCMgrTabel == null)
            {
                _ProtoSceneNPCMgrTabel = new Protoscene_npcMgr();
            }
            return _ProtoSceneNPCMgrTabel;
        }
    }

    public ProtoobtainwealthMgr ProtoObtainWealthMgrTabel
    {
        get
        {
            if(_ProtoObtainWealthMgrTabel == null)
            {
                _ProtoObtainWealthMgrTabel = new ProtoobtainwealthMgr();
            }
            return _ProtoObtainWealthMgrTabel;
        }
    }

    /// <summary>
    /// The property name spells Recover, while the field and type spell Recove. Both refer to the
    /// same table.
    /// </summary>
    public Protorecove_timeMgr ProtoRecoverTimeMgrTabel
    {
        get
        {
            if(_ProtoRecoveTimeMgrTabel == null)
            {
                _ProtoRecoveTimeMgrTabel = new Protorecove_timeMgr();
            }
            return _ProtoRecoveTimeMgrTabel;
        }
    }

    /// <summary>
    /// Inialize assigns _ProtoWeaponUpAttrMgrTabel, and this getter builds one if it is still null.
    /// </summary>
    public Protoweapon_upattrMgr ProtoWeaponUpAttrMgrTabel
    {
        get
        {
            if(_ProtoWeaponUpAttrMgrTabel == null)
            {
                _ProtoWeaponUpAttrMgrTabel = new Protoweapon_upattrMgr();
            }
            return _ProtoWeaponUpAttrMgrTabel;
        }
    }

    public Protostone_cameraMgr ProtoStoneCameraMgrTabel
    {
        get
        {
            if(_ProtoStoneCameraMgrTabel == null)
            {
                _ProtoStoneCameraMgrTabel = new Protostone_cameraMgr();
            }
            return _ProtoStoneCameraMgrTabel;
        }
    }

    /// <summary>
    /// The equip grade and equip grade item tables are built one after the other in Inialize.
    /// </summary>
    public Protoequip_gradeMgr ProtoEquipGradeMgrTabel
    {
        get
        {
            if (_protoEquipGradeMgrTabel == null)
            {
                _protoEquipGradeMgrTabel = new Protoequip_gradeMgr();
            }
            return _protoEquipGradeMgrTabel;
        }
    }

    public Protoequip_grade_itemMgr ProtoEquipGradeItemMgrTabel
    {
        get
        {
            if (_protoEquipGradeItemMgrTabel == null)
            {
                _protoEquipGradeItemMgrTabel = new Protoequip_grade_itemMgr();
            }
            return _protoEquipGradeItemMgrTabel;
        }
    }

    /// <summary>
    /// Returns the field as is. The pet table exists only after Inialize, so reads before Awake
    /// give null.
    /// </summary>
    public ProtoPetProtoMgr ProtoPetProtoMgrTabel
    {
        get 
        { 
            return _ProtoPetProtoMgrTabel; 
        }
    }

    /// <summary>
    /// The hero team table, created lazily here or during Inialize.
    /// </summary>
    public Protohero_teamMgr Protohero_teamTable
    {
        get
        {
            if (_Protohero_teamTable == null)
            {
                _Protohero_teamTable = new Protohero_teamMgr();
            }
            return _Protohero_teamTable;
        }
    }

    public ProtodaysignMgr Protoday_Sign
    {
        get
        {
            if (_Protoday_sign == null)
            {
                _Protoday_sign = new ProtodaysignMgr();
            }
            return _Protoday_sign;
        }
    }

    public ProtoquestMgr Protoquest_Task
    {
        get
        {
            if (_Protoques_task == null)
            {
                _Protoques_task = new ProtoquestMgr();
            }
            return _Protoques_task;
        }
    }

    /// <summary>
    /// Get(7) reaches the condition table through this property, so that id never returns null
    /// because of a missing table object.
    /// </summary>
    public Protocondition_dataMgr Protocondition_Term
    {
        get
        {
            if (_Protocondition_dataMgr == null)
            {
                _Protocondition_dataMgr = new Protocondition_dataMgr();
            }
            return _Protocondition_dataMgr;
        }
    }

    public ProtofontlistidMgr Porto_Fontlist
    {
        get
        {
            if (_Porto_Fontlist == null)
            {
                _Porto_Fontlist = new ProtofontlistidMgr();
            }
            return _Porto_Fontlist;
        }
    }

    /// <summary>
    /// The first, second and third name getters come in sequence and are built together in
    /// Inialize.
    /// </summary>
    public Protofirst_nameMgr Proto_firstnameX
    {
        get
        {
            if (_proto_firstnameX == null)
            {
                _proto_firstnameX = new Protofirst_nameMgr();
            }
            return _proto_firstnameX;
        }
    }

    public Protosecond_nameMgr Proto_SecondnameM
    {
        get
        {
            if (_portosecond_nameM == null)
            {
                _portosecond_nameM = new Protosecond_nameMgr();
            }
            return _portosecond_nameM;
        }
    }

    public Protothird_nameMgr Proto_thirdnameM
    {
        get
        {
            if (_portothird_nameM == null)
            {
                _portothird_nameM = new Protothird_nameMgr();
            }
            return _portothird_nameM;
        }
    }

    public ProtodefaultdataMgr Protodefaultdate
    {
        get
        {
            if (_Protodefaultdate == null)
            {
                _Protodefaultdate = new ProtodefaultdataMgr();
            }
            return _Protodefaultdate;
        }
    }

    public ProtoshidleMgr Protoshidele
    {
        get
        {
            if (_Proto_shidle == null)
            {
                _Proto_shidle = new ProtoshidleMgr();
            }
            return _Proto_shidle;
        }
    }

    /// <summary>
    /// GetGeniusCoefficient bypasses this getter and reads the field, so the lazy creation here
    /// does not help that method.
    /// </summary>
    public ProtogeniusMgr ProtogeniusMgrTable
    {
        get
        {
            if (_ProtogeniusMgrTable == null)
            {
                _ProtogeniusMgrTable = new ProtogeniusMgr();
            }
            return _ProtogeniusMgrTable;
        }
    }

    /// <summary>
    /// The mall table, built in Inialize before its refresh and refresh cost tables.
    /// </summary>
    public ProtomallMgr Proyomall
    {
        get
        {
            if (_Proto_mall == null)
            {
                _Proto_mall = new ProtomallMgr();
            }
            return _Proto_mall;
        }
    }

    public Protomall_refreshMgr Protomall_Refresh
    {
        get
        {
            if (_protomall_Refresh == null)
            {
                _protomall_Refresh = new Protomall_refreshMgr();
            }
            return _protomall_Refresh;
        }
    }

    /// <summary>
    /// Exposes the mall refresh cost table under the name paroto_coset. The field it guards is
    /// _proto_cost.
    /// </summary>
    public Protomall_refresh_costMgr paroto_coset
    {
        get
        {
            if (_proto_cost == null)
            {
                _proto_cost = new Protomall_refresh_costMgr();
            }
            return _proto_cost;
        }
    }

    public ProtochargeMgr Protocharg
    {
        get
        {
            if (_Proto_charg == null)
            {
                _Proto_charg = new ProtochargeMgr();
            }
            return _Proto_charg;
        }
    }

    /// <summary>
    /// The VIP effect table. The VIP level table comes right after it in both the getters and
    /// Inialize.
    /// </summary>
    public ProtovipeffectMgr Portovipeffect
    {
        get
        {
            if (_poto_vip == null)
            {
                _poto_vip = new ProtovipeffectMgr();
            }
            return _poto_vip;
        }
    }

    public ProtovipMgr protoVip
    {
        get
        {
            if (_VipLevel == null)
            {
                _VipLevel = new ProtovipMgr();
            }
            return _VipLevel;
        }
    }
    

    public ProtobuypowerMgr protobuy
    {
        get
        {
            if (_protoBuy == null)
            {
                _protoBuy = new ProtobuypowerMgr();
            }
            return _protoBuy;
        }
    }
    public ProtobroadcastMgr ProtoBroad
    {
        get
        {
            if (_protoBroad == null)
            {
                _protoBroad = new ProtobroadcastMgr();
            }
            return _protoBroad;
        }
    }

    /// <summary>
    /// The system notice table, returned under the name Protonotice. It is a different object from
    /// the notice table behind ProtoNoticeMgrTable.
    /// </summary>
    public ProtosystemnoticeMgr Protonotice
    {
        get
        {
            if (_Protonotice == null)
            {
                _Protonotice = new ProtosystemnoticeMgr();
            }
            return _Protonotice;
        }
    }

    public ProtonoticescriptMgr noticeScript
    {
        get
        {
            if (_noticeScript == null)
            {
                _noticeScript = new ProtonoticescriptMgr();
            }
            return _noticeScript;
        }
    }

    public ProtonoticeawardMgr Proto_activitAward
    {
        get
        {
            if(_activitAward == null)
            {
                _activitAward = new ProtonoticeawardMgr();
            }
            return _activitAward;
        }
    }

    /// <summary>
    /// The preload effect and preload sound tables are built together near the middle of Inialize.
    /// </summary>
    public ProtopreloadEffectMgr preloadEffect
    {
        get
        {
            if (_preloadEffect == null)
            {
                _preloadEffect = new ProtopreloadEffectMgr();
            }
            return _preloadEffect;
        }
    }

    public ProtopreloadSoundMgr preloadSound
    {
        get
        {
            if (_preloadSound == null)
            {
                _preloadSound = new ProtopreloadSoundMgr();
            }
            return _preloadSound;
        }
    }

    /// <summary>
    /// The property name is ProtoSendFace, while the type is the send number table (enum value 27).
    /// </summary>
    public Protosend_numberMgr ProtoSendFace
    {
        get
        {
            if (_ProtoSend == null)
            {
                _ProtoSend = new Protosend_numberMgr();
            }
            return _ProtoSend;
        }
    }

    /// <summary>
    /// The section face table, enum value 28, created lazily or by Inialize.
    /// </summary>
    public Protosection_faceMgr ProtoFaceRandom
    {
        get
        {
            if (_RandomFace == null)
            {
                _RandomFace = new Protosection_faceMgr();
            }
            return _RandomFace;
        }
    }

    public Protoface_browMgr ProtoFace_brow
    {
        get
        {
            if(_Protoface_brow == null)
            {
                _Protoface_brow = new Protoface_browMgr();
            }
            return _Protoface_brow;
        }
    }

    public Protogift_intimateMgr Protogift_intimateMgrTable
    {
        get
        {
            if(_Protogift_intimate == null)
            {
                _Protogift_intimate = new Protogift_intimateMgr();
            }
            return _Protogift_intimate;
        }
    }

    public ProtogiftMgr ProtoGift
    {
        get
        {
            if(_ProtoGift == null)
            {
                _ProtoGift = new ProtogiftMgr();
            }
            return _ProtoGift;
        }
    }

    /// <summary>
    /// Returned as ChapteType. The backing field is _chapt, and the enum value is 1002.
    /// </summary>
    public ProtochapteandpassMgr ChapteType
    {
        get
        {
            if (_chapt == null)
            {
                _chapt = new ProtochapteandpassMgr();
            }
            return _chapt;
        }
    }

    public Protomall_activityMgr Protmall_activity
    {
        get
        {
            if (mallAtiveity == null)
            {
                mallAtiveity = new Protomall_activityMgr();
            }
            return mallAtiveity;
        }
    }

    public ProtoactivityMgr Proto_Activty
    {
        get
        {
            if(_ProtoActivty == null)
            {
                _ProtoActivty = new ProtoactivityMgr();
            }
            return _ProtoActivty;
        }
    }

    /// <summary>
    /// The select level table, enum value 275, following the usual lazy rule.
    /// </summary>
    public Protoselectlevel_DataMgr Protoselectlevel_Data
    {
        get
        {
            if (_protoselectlevel_Data == null)
            {
                _protoselectlevel_Data = new Protoselectlevel_DataMgr();
            }
            return _protoselectlevel_Data;
        }
    }

    /// <summary>
    /// The function table is returned as Opanel_Function. The field is function_Data.
    /// </summary>
    public ProtofunctionMgr Opanel_Function
    {
        get
        {
            if (function_Data == null)
            {
                function_Data = new ProtofunctionMgr();
            }
            return function_Data;
        }
    }

    /// <summary>
    /// The VIP function open table, built by Inialize and on demand here.
    /// </summary>
    public ProtovipFunctionOpenMgr ProtoVIPFunctionOpenMgrTable
    {
        get
        {
            if(_ProtoVIPFunctionOpenMgrTable ==null)
            {
                _ProtoVIPFunctionOpenMgrTable = new ProtovipFunctionOpenMgr();
            }
            return _ProtoVIPFunctionOpenMgrTable;
        }
    }

    public Protoprefect_PassMgr Protoprefect_Pass
    {
        get
        {
            if(_Protoprefect_Pass == null)
            {
                _Protoprefect_Pass = new Protoprefect_PassMgr();
            }
            return _Protoprefect_Pass;
        }
    }

    public ProtoluxurygiftMgr ProtoLuxury_giftid
    {
        get
        {
            if (_Luxury_giftid == null)
            {
                _Luxury_giftid = new ProtoluxurygiftMgr();
            }
            return _Luxury_giftid;
        }
    }

    public ProtogrowupfundMgr Protogrowupfund
    {
        get
        {
            if (_growupfund == null)
            {
                _growupfund = new ProtogrowupfundMgr();
            }
            return _growupfund;
        }
    }

    public ProtoluxuryawardMgr Protoluxuryaward
    {
        get
        {
            if (_luxuryaward == null)
            {
                _luxuryaward = new ProtoluxuryawardMgr();
            }
            return _luxuryaward;
        }
    }

    public ProtoexchangenumberMgr Protoexchangenumber
    {
        get
        {
            if (_ProtoexchangeMgr == null)
            {
                _ProtoexchangeMgr = new ProtoexchangenumberMgr();
            }
            return _ProtoexchangeMgr;
        }
    }

    public ProtoopenserverMgr ProtoOpenServer
    {
        get
        {
            if (_ProtoOpenServer == null)
            {
                _ProtoOpenServer = new ProtoopenserverMgr();
            }
            return _ProtoOpenServer;
        }
    }

    /// <summary>
    /// Inialize never assigns this table, so the object returned here is the one created on the
    /// first read.
    /// </summary>
    public ProtoholidaygiftMgr ProtoholidaygiftMgrTable
    {
        get
        {
            if(_protoholidaygiftMgrTable == null)
            {
                _protoholidaygiftMgrTable = new ProtoholidaygiftMgr();
            }
            return _protoholidaygiftMgrTable;
        }
    }

    public ProtoserverNameMgr ProtoServerNameMgrTable
    {
        get
        {
            if (_protoServerNameMgrTable == null)
            {
                _protoServerNameMgrTable = new ProtoserverNameMgr();
            }
            return _protoServerNameMgrTable;
        }
    }

    /// <summary>
    /// The time table, created in Inialize between the server name and open server tables.
    /// </summary>
    public PrototimeMgr ProtoTimeMgrTable
    {
        get
        {
            if (_ProtoTimeMgrTable == null)
            {
                _ProtoTimeMgrTable = new PrototimeMgr();
            }
            return _ProtoTimeMgrTable;
        }
    }

    /// <summary>
    /// The equipment change table, enum value 23. It is built lazily here or by Inialize.
    /// </summary>
    public Protochange_equipmentMgr Portochange_equipment
    {
        get
        {
            if (_Portochange_equipment == null)
            {
                _Portochange_equipment = new Protochange_equipmentMgr();
            }
            return _Portochange_equipment;
        }
    }

    public Protolimittime_buyMgr PortoLimitTimeAndLimitiBuy
    {
        get
        {
            if (_PortoLimitTimeAndLimitiBuy == null)
            {
                _PortoLimitTimeAndLimitiBuy = new Protolimittime_buyMgr();
            }
            return _PortoLimitTimeAndLimitiBuy;
        }
    }

    public Protofenming_wallMgr ProtoFenmingWallMgrTable
    {
        get
        {
            if (_ProtoFenmingWallMgrTable == null)
            {
                _ProtoFenmingWallMgrTable = new Protofenming_wallMgr();
            }
            return _ProtoFenmingWallMgrTable;
        }
    }

    public Protoscene_hurtMgr ProtoSceneHurtMgrTable
    {
        get
        {
            if (_ProtoSceneHurtMgrTable == null)
            {
                _ProtoSceneHurtMgrTable = new Protoscene_hurtMgr();
            }
            return _ProtoSceneHurtMgrTable;
        }
    }

    public Protouse_gold_awardMgr Protouse_gold_awardMgrTabel
    {
        get
        {
            if(_protouse_gold_awardMgrTabel == null)
            {
                _protouse_gold_awardMgrTabel = new Protouse_gold_awardMgr();
            }
            return _protouse_gold_awardMgrTabel;
        }
    }

    /// <summary>
    /// The buy times cost table, enum value 4. Get has a case for 4 but returns null for it.
    /// </summary>
    public Protobuy_times_costMgr ProtoBuyTimesCostMgrTable
    {
        get
        {
            if (_ProtoBuyTimesCostMgrTable == null)
            {
                _ProtoBuyTimesCostMgrTable = new Protobuy_times_costMgr();
            }
            return _ProtoBuyTimesCostMgrTable;
        }
    }

	#region 套装天赋
	/// <summary>
	/// The suit info and suit genius tables keep their fields next to their properties. Inialize
	/// builds both.
	/// </summary>
	private ProtosuitinfoMgr _protoSuitInfoMgrTable;
	/// <summary>
	/// Created lazily here if read before Inialize has assigned _protoSuitInfoMgrTable.
	/// </summary>
	public ProtosuitinfoMgr ProtoSuitInfoMgrTable
	{
		get
		{
			if(_protoSuitInfoMgrTable == null)
			{
				_protoSuitInfoMgrTable = new ProtosuitinfoMgr();
			}
			return _protoSuitInfoMgrTable;
		}
	}
	
	private ProtosuitGeniusMgr _ProtoSuitGeniusTable;
	/// <summary>
	/// Inialize constructs this table in its own region near the end of the pass.
	/// </summary>
	public ProtosuitGeniusMgr ProtoSuitGeniusMgrTable
	{
		get
		{
			if(_ProtoSuitGeniusTable == null)
			{
				_ProtoSuitGeniusTable = new ProtosuitGeniusMgr();
			}
			return _ProtoSuitGeniusTable;
		}
	}
	#endregion

    /// <summary>
    /// The decompose use table, enum value 5. Get has a case for 5 that still returns null.
    /// </summary>
    public Protodecompose_useMgr ProtoDecomposeUseMgrTable
    {
        get
        {
            if(_ProtoDecomposeUseMgrTable == null)
            {
                _ProtoDecomposeUseMgrTable = new Protodecompose_useMgr();
            }
            return _ProtoDecomposeUseMgrTable;
        }
    }

    public Prototimeequip_exchangeMgr ProtoTimeEquipExchangeMgrTable
    {
        get
        {
            if (_ProtoTimeEquipExchangeMgrTable == null)
            {
                _ProtoTimeEquipExchangeMgrTable = new Prototimeequip_exchangeMgr();
            }
            return _ProtoTimeEquipExchangeMgrTable;
        }
    }

    /// <summary>
    /// The sweep level table, enum value 3, which Get also maps to null.
    /// </summary>
    public Protosweep_levelMgr ProtoSweepLevelMgrTable
    {
        get
        {
            if (_ProtoSweepLevelMgrTable == null)
            {
                _ProtoSweepLevelMgrTable = new Protosweep_levelMgr();
            }
            return _ProtoSweepLevelMgrTable;
        }
    }
	
	#region 历险和战历
	/// <summary>
	/// The five record region fields are declared beside their properties, and Inialize builds them
	/// one after another.
	/// </summary>
	private ProtoRecordInfoMgr _protoRecordInfoMgrTable;
	/// <summary>
	/// Lazy getter for the record info table. The collect info, designation, message and collect
	/// index getters below follow the same pattern.
	/// </summary>
	public ProtoRecordInfoMgr ProtoRecordInfoMgrTable
	{
		get
		{
			if(_protoRecordInfoMgrTable == null)
			{
				_protoRecordInfoMgrTable = new ProtoRecordInfoMgr();
			}
			return _protoRecordInfoMgrTable;
		}
	}
	
	private ProtoCollectInfoMgr _protoCollectInfoMgrTable;
	public ProtoCollectInfoMgr ProtoCollectInfoMgrTable
	{
		get
		{
			if(_protoCollectInfoMgrTable == null)
			{
				_protoCollectInfoMgrTable = new ProtoCollectInfoMgr();
			}
			return _protoCollectInfoMgrTable;
		}
	}
	
	private ProtoDesignationMgr _protoDesignationMgrTable;
	public ProtoDesignationMgr ProtoDesignationMgrTable
	{
		get
		{
			if(_protoDesignationMgrTable == null)
			{
				_protoDesignationMgrTable = new ProtoDesignationMgr();
			}
			return _protoDesignationMgrTable;
		}
	}
	
	private ProtomessageMgr _protoMessageMgrTable;
	public ProtomessageMgr ProtoMessageMgrTable
	{
		get
		{
			if(_protoMessageMgrTable == null)
			{
				_protoMessageMgrTable = new ProtomessageMgr();
			}
			return _protoMessageMgrTable;
		}
	}
	
	private ProtoCollectInfo_indexMgr _protoCollectInfo_indexMgrTable;
	public ProtoCollectInfo_indexMgr ProtoCollectInfo_indexMgrTable
	{
		get
		{
			if(_protoCollectInfo_indexMgrTable == null)
			{
				_protoCollectInfo_indexMgrTable = new ProtoCollectInfo_indexMgr();
			}
			return _protoCollectInfo_indexMgrTable;
		}
	}
	#endregion

    /// <summary>
    /// The treasure power table, enum value 409. It is created by Inialize and on demand here.
    /// </summary>
    public PrototreapowerMgr ProtoTreaPowerInfoMgr
    {
        get
        {
            if (_protoTreaPowerInfoMgr == null)
            {
                _protoTreaPowerInfoMgr = new PrototreapowerMgr();
            }
            return _protoTreaPowerInfoMgr;
        }
    }

	/// <summary>
	/// The main UI table is declared here and built in Inialize right before the tutorial table.
	/// </summary>
	private ProtomainUIMgr _protoMainUIMgrTable;
	public ProtomainUIMgr ProtoMainUIMgrTable
	{
		get
		{
			if(_protoMainUIMgrTable == null)
			{
				_protoMainUIMgrTable = new ProtomainUIMgr();
			}
			return _protoMainUIMgrTable;
		}
	}

    public ProtoTutorialMgr ProtoTutorialMgrTable
    {
        get
        {
            if(_protoTutorialMgr == null)
            {
                _protoTutorialMgr = new ProtoTutorialMgr();
            }
            return _protoTutorialMgr;
        }
    }

    public ProtoitemMessageMgr ProtoItemMessageMgr
    {
        get
        {
            if (_protoItemMessageMgr == null)
            {
                _protoItemMessageMgr = new ProtoitemMessageMgr();
            }
            return _protoItemMessageMgr;
        }
    }

    public Protopicture_LibraryMgr ProtoPicture_LibraryMgrTabel
    {
        get
        {
            if(_protoPicture_LibraryMgrTabel == null)
            {
                _protoPicture_LibraryMgrTabel = new Protopicture_LibraryMgr();
            }
            return _protoPicture_LibraryMgrTabel;
        }
    }

    public ProtoInsShopInfoMgr ProtoInsShopInfoMgrTabel
    {
        get
        {
            if(_protoInsShopInfoMgrTabel == null)
            {
                _protoInsShopInfoMgrTabel = new ProtoInsShopInfoMgr();
            }
            return _protoInsShopInfoMgrTabel;
        }
    }

    public ProtomaterialSynthesisMgr ProtoMaterialSynthesisMgrTabel
    {
        get
        {
            if(_protoMaterialSynthesisMgrTabel == null)
            {
                _protoMaterialSynthesisMgrTabel = new ProtomaterialSynthesisMgr();
            }
            return _protoMaterialSynthesisMgrTabel;
        }
    }

    /// <summary>
    /// Direct return with no null check. The attack time table exists only once Inialize has run.
    /// </summary>
    public ProtoAttackTimeMgr protoAttackTimeMgr
    {
        get { return _protoAttackTimeMgr; }
    }

    /// <summary>
    /// Returns the player animation field as is, so it is null before Awake.
    /// </summary>
    public ProtoplayerAnimationMgr protoplayerAnimationMgr
    {
        get { return _protoplayerAnimationMgr; }
    }

    public ProtolanguageKBMgr ProtoLanguageKBMgrTabel
    {
        get
        {
            if(_protoLanguageKBMgrTabel == null)
            {
                _protoLanguageKBMgrTabel = new ProtolanguageKBMgr();
            }
            return _protoLanguageKBMgrTabel;
        }
    }

    public Protokbstory_groupMgr ProtoKBstoty_groupMgrTabel
    {
        get
        {
            if (_protoKBstory_groupMgrTabel == null)
            {
                _protoKBstory_groupMgrTabel = new Protokbstory_groupMgr();
            }
            return _protoKBstory_groupMgrTabel;
        }
    }

    public Protokbstory_contentMgr ProtoKBstoty_contentMgrTabel
    {
        get
        {
            if (_protoKBstory_contentMgrTabel == null)
            {
                _protoKBstory_contentMgrTabel = new Protokbstory_contentMgr();
            }
            return _protoKBstory_contentMgrTabel;
        }
    }

    public ProtomonstorInfoMgr ProtoMonstorInfoMgrTabel
    {
        get
        {
            if (_protoMonstorInfoMgrTabel == null)
            {
                _protoMonstorInfoMgrTabel = new ProtomonstorInfoMgr();
            }
            return _protoMonstorInfoMgrTabel;
        }
    }

    public ProtolaoLongInfoMgr ProtolaoLongInfoMgrTabel
    {
        get
        {
            if (_protolaoLongInfoMgrTabel == null)
            {
                _protolaoLongInfoMgrTabel = new ProtolaoLongInfoMgr();
            }
            return _protolaoLongInfoMgrTabel;
        }
    }

    /// <summary>
    /// No lazy creation. Reads before Inialize get null.
    /// </summary>
    public ProtomonstorAttackInfoMgr protomonstorAttackInfoMgr
    {
        get { return _protomonstorAttackInfoMgr; }
    }

    public ProtoexperienceMgr ProtoExperienceMgrTabel
    {
        get
        {
            if(_protoExperienceMgrTabel == null)
            {
                _protoExperienceMgrTabel = new ProtoexperienceMgr();
            }
            return _protoExperienceMgrTabel;
        }
    }
    public ProtoRole_StateMgr ProtoRole_StateMgrTabel
    {
        get
        {
            if (_protoRole_StateMgrTabel == null)
            {
                _protoRole_StateMgrTabel = new ProtoRole_StateMgr();
            }
            return _protoRole_StateMgrTabel;
        }
    }

    public Protorandom_equipMgr ProtoRandom_EquipMgrTabel
    {
        get
        {
            if(_protorandom_equipMgrTabel == null)
            {
                _protorandom_equipMgrTabel = new Protorandom_equipMgr();
            }
            return _protorandom_equipMgrTabel;
        }
    }

    /// <summary>
    /// The only effect knowledge table getter, and it has no null check, so it depends on Inialize.
    /// </summary>
    public ProtoEffectKBMgr ProtoEffectKBMgrTabel
    {
        get
        {
            return _protoEffectKBMgrTabel;
        }
    }

    public Protolevel_doorIdMgr Protolevel_doorIdMgrTabel
    {
        get
        {
            if (_protolevel_doorIdMgrTabel == null)
            {
                _protolevel_doorIdMgrTabel = new Protolevel_doorIdMgr();
            }
            return _protolevel_doorIdMgrTabel;
        }
    }

    public ProtoInstanceInfoMgr ProtoInstanceInfoMgrTabel 
    {
        get
        {
            if(_ProtoInstanceInfoMgrTabel == null)
            {
                _ProtoInstanceInfoMgrTabel = new ProtoInstanceInfoMgr();
            }
            return _ProtoInstanceInfoMgrTabel;
        }
    }

    /// <summary>
    /// The task table, built as the last table in Inialize and otherwise created on first read.
    /// </summary>
    public PrototaskKBMgr protoTaskKBMgrTabel
    {
        get
        {
            if(_protoTaskKBMgrTabel == null)
            {
                _protoTaskKBMgrTabel = new PrototaskKBMgr();
            }
            return _protoTaskKBMgrTabel;
        }
    }

    #endregion

    /// <summary>
    /// The setter lets other code swap in a different player info table. Inialize assigns a fresh
    /// one during Awake, which replaces any value set before then.
    /// </summary>
    public ProtoPlayerInfoMgr ProtoPlayerInfoMgr
    {
        get { return _protoPlayerInfoMgr; }
        set { _protoPlayerInfoMgr = value; }
    }

    private ProtoPlayerInfoMgr _protoPlayerInfoMgr;

	// Use this for initialization
	private void Awake () 
	{
		// Sets the instance to this component before the tables are built, so it is already in
		// place while Inialize and its closing InitializeMessage call run.
		_instance = this;
		Inialize ();
	}

	/// <summary>
	/// Empty. All setup happens in Awake.
	/// </summary>
	void Start () 
	{
        
	}

    /// <summary>
    /// 所有表实例化
    /// </summary>
    private void Inialize()
    {
		// Each line here constructs a new table unconditionally, even when a lazy getter already
		// created one earlier. Objects handed out before Awake are therefore not the ones kept
		// afterwards.
		_ProtoChooseLanguageLanguageTable = new ProtochooseLanguageMgr();
		_ProtoBuffMgrTable  = new ProtobuffMgr();

		_ProtoBuffAssetMgrTable = new Protobuff_assetMgr();
		_ProtoBuffGroupMgrTable = new Protobuff_groupMgr();

        _ProtoGrowUpMgrTable = new ProtogrowUpMgr();

		_ProtoNpcMoveMgrTable = new ProtonpcmoveMgr();

		_ProtoPartnerMgrTable = new ProtopartnerMgr();

        _ProtoSkillDataMgrTable = new Protoskill_dataMgr();

        _ProtoInstanceEffectMgrTable = new ProtoinstanceeffectMgr();

        _ProtoOutLineMgrTable = new ProtooutLineMgr();

        _ProtochaapterMgtTable = new ProtochaapterMgr();

        _Protohouse_eventMgrTable = new Protohouse_eventMgr();

        _Protopackage_add_costMgrTable = new Protopackage_add_costMgr();
        _ProtoconverMgrTable = new ProtoconvertMgr();

        _Protoactivity_eventMgrTable = new Protoactivity_eventMgr();

        _ProtodecoratetypeMgrTable = new ProtodecoratetypeMgr();

        _ProtodecorateMgrTable = new ProtodecorateMgr();

        _Protoinformation_noticeMgrTable = new Protoinformation_noticeMgr();

        
        _Protoshortcut_buyMgrTable = new Protoshortcut_buyMgr();

        _ProtoshortcutMgrTable = new ProtoshortcutMgr();

        _ProtoItemInfoMgrTable = new ProtoItemInfoMgr();

        _ProtoHeroCreateMgrTable = new Protohero_createMgr();

        _ProtoHeroLevelMgrTable = new ProtoheroMgr();

        _ProtoHeroGradeMgrTable = new Protohero_gradeMgr();

        _ProtoHeroStoneMgrTable = new Protohero_stoneMgr();

        _ProtoStoneSlotMgrTable = new Protostone_slotMgr();

        _ProtoStoneOrderMgrTable = new Protostone_orderMgr();

        _ProtoAttrMgrTable = new ProtoattrMgr();

        _ProtoPrayDataMgrTabel = new ProtopraydataMgr();

        _ProtoRoleTeamMgrTable = new Protorole_teamMgr();

        // The table Get(1) reads through its property.
        _Protoinstance_levelMgrTable = new Protoinstance_levelMgr();

        _ProtoStarAddTimesMgrTable = new Protostar_add_timesMgr();

        _ProtoLanguageMgrTable = new ProtolanguageMgr();

        _ProtoNoticeMgrTable = new ProtonoticeMgr();

        _ProtoNpcMgrTable = new ProtonpcMgr();

        _ProtoNpc_ObjcetMgrTable = new Protonpc_objectMgr();

        _ProtoSkillMgrTable = new ProtoskillMgr();

        _ProtoSkill_actionMgrTable = new Protoskill_actionMgr();

        _Protoskill_levelMgrTable = new Protoskill_levelMgr();

        _ProtoInstance_StarConMgrTable = new Protoinstance_star_conMgr();

        _Protoattack_typeMgrTable = new Protoattack_typeMgr();

        _ProtoMesssageBoxMgrTable = new ProtomessageboxMgr();

        _Protonpc_pathFindingTable = new Protonpc_pathFindingMgr();

        _Protonpc_aiCommand_ordinaryMgrTable = new Protonpc_aiCommand_ordinaryMgr();

        _ProtoeffectMgrTable = new ProtoeffectMgr();

        _Protoweapon_levelMgrTable = new Protoweapon_levelMgr();

        _Protocamera_ShakeMgr = new Protocamera_ShakeMgr();

        _Protoweapon_gradeMgrTable = new Protoweapon_gradeMgr();

        _Protochapter_starRewardMgrTable = new Protochapter_star_rewardMgr();

        _ProtoStory_ContentMgrTabel = new Protostory_contentMgr();

        _ProtoStory_GroupMgrTabel = new Protostory_groupMgr();

        _ProtoStory_TriggerMgrTabel = new Protostory_triggerMgr();

        _ProtoHeroPictureMgrTabel = new Protohero_pictureMgr();

        _ProtoScoreMgrTabel = new ProtoscoreMgr();
        
        _ProtoOrgan_InfoMgrTable = new ProtoOrgan_InfoMgr();

        _Protonpc_RefreshMgrTable = new Protonpc_RefreshMgr();

        _ProtoInstanceLevelResultMgrTable = new Protoinstance_level_resultMgr();

        _ProtoGMAttrMgrTable = new ProtogmattrMgr();

        _ProtoSceneMgrTable = new ProtosceneMgr();

        _ProtoSceneNPCMgrTabel = new Protoscene_npcMgr();

        _ProtoObtainWealthMgrTabel = new ProtoobtainwealthMgr();

        _ProtoRecoveTimeMgrTabel = new Protorecove_timeMgr();

        _ProtoWeaponUpAttrMgrTabel = new Protoweapon_upattrMgr();

        _ProtoStoneCameraMgrTabel = new Protostone_cameraMgr();
        _protoEquipGradeMgrTabel = new Protoequip_gradeMgr();

        _protoEquipGradeItemMgrTabel = new Protoequip_grade_itemMgr();

        // Several fields whose getters have no lazy fallback, this one among them, are assigned
        // only in this method.
        _ProtoPetProtoMgrTabel = new ProtoPetProtoMgr();

        _Protohero_teamTable = new Protohero_teamMgr();

        _Protoday_sign = new ProtodaysignMgr();

        _Protoques_task = new ProtoquestMgr();

        // The table behind Get(7).
        _Protocondition_dataMgr = new Protocondition_dataMgr();

        _Porto_Fontlist = new ProtofontlistidMgr();

        _proto_firstnameX = new Protofirst_nameMgr();

        _portosecond_nameM = new Protosecond_nameMgr();

        _portothird_nameM = new Protothird_nameMgr();

        _Protodefaultdate = new ProtodefaultdataMgr();

        _Proto_shidle = new ProtoshidleMgr();

		// GetGeniusCoefficient relies on this assignment because it reads the field directly.
		_ProtogeniusMgrTable = new ProtogeniusMgr();

        _Proto_mall = new ProtomallMgr();

        _protomall_Refresh = new Protomall_refreshMgr();

        _proto_cost = new Protomall_refresh_costMgr();
        
        _Proto_charg = new ProtochargeMgr();

        _poto_vip = new ProtovipeffectMgr();

        _VipLevel = new ProtovipMgr();

        _protoBuy = new ProtobuypowerMgr();
        _protoBroad = new ProtobroadcastMgr();

        _Protonotice = new ProtosystemnoticeMgr();

        _noticeScript = new ProtonoticescriptMgr();

        _activitAward = new ProtonoticeawardMgr();

        _preloadEffect = new ProtopreloadEffectMgr();

        _preloadSound = new ProtopreloadSoundMgr();

        _protohero_potential = new Protohero_potentialMgr();

        _protoTreaPowerInfoMgr = new PrototreapowerMgr();

        
        _ProtoItemInfoMgrTable = new ProtoItemInfoMgr();

        _ProtoWeaponUpAttrMgrTabel = new Protoweapon_upattrMgr();

        _ProtoSend = new Protosend_numberMgr();

        _RandomFace = new Protosection_faceMgr();

        _Protoface_brow = new Protoface_browMgr();

        _ProtoGift = new ProtogiftMgr();

        _Protogift_intimate = new Protogift_intimateMgr();

        _chapt = new ProtochapteandpassMgr();

        mallAtiveity = new Protomall_activityMgr();

        _ProtoActivty = new ProtoactivityMgr();

        _protoselectlevel_Data = new Protoselectlevel_DataMgr();

        function_Data = new ProtofunctionMgr();

        _ProtoVIPFunctionOpenMgrTable = new ProtovipFunctionOpenMgr();

        _Luxury_giftid = new ProtoluxurygiftMgr();

        _growupfund = new ProtogrowupfundMgr();

        _luxuryaward = new ProtoluxuryawardMgr();

        _ProtoexchangeMgr = new ProtoexchangenumberMgr();

        _Protoprefect_Pass = new Protoprefect_PassMgr();

        _protoServerNameMgrTable = new ProtoserverNameMgr();

        _ProtoTimeMgrTable = new PrototimeMgr();

        _ProtoOpenServer = new ProtoopenserverMgr();

		_Portochange_equipment = new Protochange_equipmentMgr();

        _PortoLimitTimeAndLimitiBuy = new Protolimittime_buyMgr();

		_protoSuitInfoMgrTable = new ProtosuitinfoMgr();

        _ProtoFenmingWallMgrTable = new Protofenming_wallMgr();

        _ProtoSceneHurtMgrTable = new Protoscene_hurtMgr();

        _protouse_gold_awardMgrTabel = new Protouse_gold_awardMgr();

        _ProtoBuyTimesCostMgrTable = new Protobuy_times_costMgr();
		
		#region 套装天赋表
		_ProtoSuitGeniusTable = new ProtosuitGeniusMgr();
		#endregion

        _ProtoDecomposeUseMgrTable = new Protodecompose_useMgr();

        _ProtoTimeEquipExchangeMgrTable = new Prototimeequip_exchangeMgr();

        _ProtoSweepLevelMgrTable = new Protosweep_levelMgr();
		
		_protoRecordInfoMgrTable = new ProtoRecordInfoMgr();
		_protoCollectInfoMgrTable = new ProtoCollectInfoMgr();
		_protoDesignationMgrTable = new ProtoDesignationMgr();
		_protoMessageMgrTable = new ProtomessageMgr();
		_protoCollectInfo_indexMgrTable = new ProtoCollectInfo_indexMgr();

		_protoMainUIMgrTable = new ProtomainUIMgr();

        _protoTutorialMgr = new ProtoTutorialMgr();
        _protoArenaRewardMgrTable= new Protoarean_rewardMgr();
        _protoItemMessageMgr = new ProtoitemMessageMgr();

        _protoPicture_LibraryMgrTabel = new Protopicture_LibraryMgr();

        _protoInsShopInfoMgrTabel = new ProtoInsShopInfoMgr();

        _protoMaterialSynthesisMgrTabel = new ProtomaterialSynthesisMgr();

        _protoLanguageKBMgrTabel = new ProtolanguageKBMgr();

        _protoKBstory_groupMgrTabel = new Protokbstory_groupMgr();

        _protoKBstory_contentMgrTabel = new Protokbstory_contentMgr();

        _protoMonstorInfoMgrTabel = new ProtomonstorInfoMgr();

        _protolaoLongInfoMgrTabel = new ProtolaoLongInfoMgr();

        _protoExperienceMgrTabel = new ProtoexperienceMgr();

        _protoRole_StateMgrTabel = new ProtoRole_StateMgr();

        // Replaces any ProtoPlayerInfoMgr set through the public setter before Awake.
        _protoPlayerInfoMgr = new ProtoPlayerInfoMgr();

        // The animation, attack time, attack value, monster attack, effect knowledge, audio, skill
        // info and product info fields assigned from here on back getters without null checks.
        // Those getters return null until these lines run.
        _protoplayerAnimationMgr = new ProtoplayerAnimationMgr();

        _protoAttackTimeMgr = new ProtoAttackTimeMgr();

        _protoAttackTimeValueMgr = new ProtoAttackTimeValueMgr();

        _protorandom_equipMgrTabel = new Protorandom_equipMgr();

        _protomonstorAttackInfoMgr = new ProtomonstorAttackInfoMgr();

        _protoEffectKBMgrTabel = new ProtoEffectKBMgr();

        _protolevel_doorIdMgrTabel = new Protolevel_doorIdMgr();

        _protoaudioKBoMgr = new ProtoaudioKBMgr();
        _protoSkillInfoMgr = new ProtoSkillInfoMgr();

        _protokbProductInfoMgr = new ProtokbProductInfoMgr();

        _ProtoOpenDoorTable = new ProtoOpenDoorMgr();

        // The instance info and task tables are the last tables constructed.
        _ProtoInstanceInfoMgrTabel =  new ProtoInstanceInfoMgr();
        _protoTaskKBMgrTabel = new PrototaskKBMgr();
        // Runs last, after every field assigned in this method holds its table.
        ioo.sceneManager.InitializeMessage();
    }

    /// <summary>
    /// Has no body, so no per-frame work happens in this class.
    /// </summary>
    void Update()
    {
        
    }

    /// <summary>
    /// Has no body. Calling it leaves every table exactly as Inialize and the lazy getters built
    /// it.
    /// </summary>
    public void reset()
    {
      
    }

    /// <summary>
    /// 通过类型获得表信息（多用于ui构建）
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public System.Collections.IEnumerable Get(int type)
    {
        // Matches the id against ProtoTypeId values. Get(1) returns
        // Protoinstance_levelMgrTable.get() and Get(7) returns Protocondition_Term.get(). Ids 2 to
        // 6 hit cases that break, and any other id reaches default, so all those paths end at
        // return null and callers must check for it.
        switch (type)
        {
            case (int)ProtoTypeId.Protoinstance_level:
                // Goes through the lazy property, so this works even if Awake has not run yet.
                return Protoinstance_levelMgrTable.get();
            case (int)ProtoTypeId.ProtopraydataMgr:
                // Breaking here leaves the switch and lands on the final return null.
                break;
            case (int)ProtoTypeId.Protosweep_levelMgr:
                break;
            case (int)ProtoTypeId.Protobuy_times_costMgr:
                break;
            case (int)ProtoTypeId.Protodecompose_useMgr:
                break;
            case (int)ProtoTypeId.ProtokbProductInfoMgr:
                break;
            case (int)ProtoTypeId.Protocondition_dataMgr:
                // Also uses the lazy property, so the condition table is created on demand if
                // needed.
                return Protocondition_Term.get();

            default:
                break;
        }
        // Shared exit for every id that has no returning case, including the explicitly listed ids
        // 2 to 6.
        return null;
    }

	#region 基础接口
	
    /// <summary>
    /// Builds the string key the hero level table is indexed by. For example, heroProtoId 101 and
    /// heroLevel 5 give "{101,5}".
    /// </summary>
    public string HeroLevelTableKey(int heroProtoId, int heroLevel)
    {
        // Concatenation turns both ints into their decimal text with a comma between them and
        // braces around the pair.
        return "{" + heroProtoId + "," + heroLevel + "}";
    }
	
    /// <summary>
    /// Chains the key builder and the lazily created ProtoHeroLevelMgrTable. Whatever get returns
    /// for a missing key is passed back unchanged.
    /// </summary>
    public Protohero HeroLevelTableData(int heroProtoId, int heroLevel)
    {
        string key = HeroLevelTableKey(heroProtoId, heroLevel);
		return ProtoHeroLevelMgrTable.get(key);
    }

    /// <summary>
    /// Produces the same "{id,value}" text as HeroLevelTableKey. For example, 101 and grade 3 give
    /// "{101,3}". The two keys differ only in the table they are used with.
    /// </summary>
    public string HeroGradeTableKey(int heroProtoId, int heroGrade)
    {
        return "{" + heroProtoId + "," + heroGrade + "}";
    }

    /// <summary>
    /// Looks up the grade row through ProtoHeroGradeMgrTable, which creates the table if it has not
    /// been built yet.
    /// </summary>
    public Protohero_grade HeroGradeTableData(int heroProtoId, int heroGrade)
    {
        string key = HeroGradeTableKey(heroProtoId, heroGrade);
        return ProtoHeroGradeMgrTable.get(key);
    }


    /// <summary>
    /// Looks up the genius row for id and returns the coefficient for level lv. The coefficients
    /// are stored one per level, starting at level 1.
    /// </summary>
    public float GetGeniusCoefficient(int id,int lv)
    {
        // Reads the field rather than the property, so this method needs Inialize to have run
        // during Awake.
        var temp = _ProtogeniusMgrTable.get(id);
        // lv is 1-based: lv 1 reads index 0 and lv 3 reads index 2. An lv of 0 or less, or greater
        // than the number of stored coefficients, indexes out of range and throws.
        return temp.coefficient_lvup[lv - 1];
    }
    #endregion
}
