/*
 * Keeps one protocol object per message id and lets other code attach or detach callbacks on those
 * objects by id. When Unity wakes the component, Awake records this object as the singleton
 * instance, and init_msg calls add_msg once per message name. add_msg creates a component of the
 * named type inside msg_class on this GameObject and files it in _allMsg under that type's MSGID.
 * IsInitOver becomes true only after every registration has returned. GetMsg, RegisterListener and
 * UnRegisterListener all read that one dictionary: an id that was never registered yields null
 * from GetMsg and makes the other two do nothing. OnDestory empties the table.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Singleton&lt;MessageManager&gt; has to be a Unity component type itself, because this class uses
/// gameObject and Unity's Awake. Awake sets its _instance field to this object.
/// </summary>
public class MessageManager : Singleton<MessageManager>,IManagerBase
{
	/// <summary>
	/// Stays false until init_msg has registered every protocol without throwing. If any add_msg
	/// call throws, for example on a duplicate id, Awake stops before the assignment and this flag
	/// is never set. Code that polls it should treat false as meaning the table may be empty or
	/// only partly filled.
	/// </summary>
	public bool IsInitOver = false;//管理器初始化结束

    /// <summary>
    /// Maps each message id to the protocol component created for it. Only add_msg fills it, and
    /// only during Awake; after that, only OnDestory changes it, by clearing it. Each value is
    /// whatever add_msg's cast produced, so a name whose component is not an IProtocol is stored as
    /// null under its id.
    /// </summary>
    private Dictionary<ushort, IProtocol> _allMsg = new Dictionary<ushort, IProtocol>();
    /// <summary>
    /// Does nothing; the table is filled in Awake, so an instance is usable for lookups only after
    /// Unity has called Awake on it.
    /// </summary>
    public MessageManager()
    {

    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //初始化
    void Awake()
    {
        // This is set before init_msg, so the inherited _instance field already points at this
        // object while the protocols are being created. That includes the Awake that Unity runs on
        // each new component as AddComponent attaches it. If two MessageManager objects wake, the
        // later one overwrites the field.
        _instance = this;

        // Runs once per MessageManager, from Awake. The table is empty at this point, so every
        // Dictionary.Add in add_msg succeeds as long as the MSGID values in init_msg are all
        // distinct.
        init_msg();
        // Reached only if init_msg returned normally, so a true value means all 352 registrations
        // have been stored in _allMsg.
        this.IsInitOver = true;
    }
    //重置
    public void reset()
    {

    }
    /// <summary>
    /// Drops every id-to-protocol mapping; after this, GetMsg returns null and the two listener
    /// methods do nothing for any id. Clear removes only the dictionary's references: the protocol
    /// components that add_msg attached stay on the GameObject.
    /// </summary>
    public void OnDestory()
    {
        _allMsg.Clear();
    }

    /// <summary>
    /// Looks up the protocol object for msgid. On a miss, TryGetValue assigns default to the out
    /// parameter, so p is null for an unknown id, after OnDestory, or before Awake has run.
    /// </summary>
    public void GetMsg(ushort msgid, out IProtocol p)
    {
        // The bool that TryGetValue returns is discarded here, so a null p is the caller's only
        // sign that the id has no entry.
        _allMsg.TryGetValue(msgid, out p);
    }

    //注冊監听函数，對外的接口
    //消息， 监听函数
    public void RegisterListener(ushort msgid, ProtocolDelegate listener)
    {
        IProtocol p = null;
        // An unregistered id is ignored silently: no exception, no log, and the listener is simply
        // not attached. Calling this before IsInitOver is true can therefore lose the
        // subscription.
        if (_allMsg.TryGetValue(msgid, out p))
        {
            // This manager only routes by id; storing and invoking the callback are left to the
            // protocol object.
            p.AddReciveListener(listener);
        }
    }
    /// <summary>
    /// Mirrors RegisterListener: same lookup and same silent no-op for unknown ids, with the
    /// removal handed to the protocol object.
    /// </summary>
    public void UnRegisterListener(ushort msgid, ProtocolDelegate listener)
    {
        IProtocol p = null;
        if (_allMsg.TryGetValue(msgid, out p))
        {
            // Whatever happens when the listener was never added is up to RemoveReciveListener;
            // this method adds no check of its own.
            p.RemoveReciveListener(listener);
        }
    }

    //自注冊所有消息接口
    private void add_msg(ushort msgid, string msgname)
    {
        // Unity's string overload of AddComponent resolves the type by its full name, so msgname
        // must match a class inside msg_class exactly. For example, "heart_beat_c2s" becomes
        // "msg_class.heart_beat_c2s". Each call attaches a new component to this GameObject, so a
        // full run of init_msg leaves 352 protocol components on it.
        Component p = this.gameObject.AddComponent("msg_class." + msgname);
        // The as cast yields null instead of throwing when the component does not implement
        // IProtocol, or when p itself is null, and that null is what gets stored.
        IProtocol mp = p as IProtocol;
        // Dictionary.Add throws ArgumentException if msgid is already a key, which aborts init_msg
        // at that call. Entries before it stay registered, later ones never are, and IsInitOver
        // stays false. The component for the duplicate has already been attached by then.
        _allMsg.Add(msgid, mp);
    }

    /// <summary>
    /// Each line passes a class's MSGID together with that same class's name, so the id and the
    /// component type come from one class. To add a message, add one line here with the class's
    /// MSGID and its exact type name. A mismatched string would file a component of one type under
    /// another type's id.
    /// </summary>
    private void init_msg()
    {
			// The kb_ entries come first. Lookups go by id, so order here only sets the order in
			// which components are attached. It also decides which entries survive if a duplicate
			// id throws part-way through.
			add_msg( msg_class.kb_updatehp_c2s.MSGID,"kb_updatehp_c2s");
			add_msg( msg_class.kb_updatehp_s2c.MSGID,"kb_updatehp_s2c");
			add_msg( msg_class.kb_updatemp_c2s.MSGID,"kb_updatemp_c2s");
			add_msg( msg_class.kb_updatemp_s2c.MSGID,"kb_updatemp_s2c");
			add_msg( msg_class.kb_updateins_c2s.MSGID,"kb_updateins_c2s");
			add_msg( msg_class.kb_updateins_s2c.MSGID,"kb_updateins_s2c");
			add_msg( msg_class.kb_updateplot_c2s.MSGID,"kb_updateplot_c2s");
			add_msg( msg_class.kb_updateplot_s2c.MSGID,"kb_updateplot_s2c");
			add_msg( msg_class.kb_study_skill_c2s.MSGID,"kb_study_skill_c2s");
			add_msg( msg_class.kb_study_skill_s2c.MSGID,"kb_study_skill_s2c");
			add_msg( msg_class.kb_obtain_item_c2s.MSGID,"kb_obtain_item_c2s");
			add_msg( msg_class.kb_obtain_item_s2c.MSGID,"kb_obtain_item_s2c");
			add_msg( msg_class.kb_move_item_c2s.MSGID,"kb_move_item_c2s");
			add_msg( msg_class.kb_move_item_s2c.MSGID,"kb_move_item_s2c");
			add_msg( msg_class.kb_delete_item_c2s.MSGID,"kb_delete_item_c2s");
			add_msg( msg_class.kb_delete_item_s2c.MSGID,"kb_delete_item_s2c");
			add_msg( msg_class.kb_synchronization_item_c2s.MSGID,"kb_synchronization_item_c2s");
			add_msg( msg_class.kb_synchronization_item_s2c.MSGID,"kb_synchronization_item_s2c");
			// kb_send_init_s2c, like several other names in this list, has no partner with the
			// opposite suffix. Each name is registered on its own, so a _c2s name and its _s2c
			// partner get separate components and separate table entries. A listener registered on
			// one id is therefore not attached to the other.
			add_msg( msg_class.kb_send_init_s2c.MSGID,"kb_send_init_s2c");
			add_msg( msg_class.kb_use_item_c2s.MSGID,"kb_use_item_c2s");
			add_msg( msg_class.kb_use_item_s2c.MSGID,"kb_use_item_s2c");
			add_msg( msg_class.kb_cage_damage_c2s.MSGID,"kb_cage_damage_c2s");
			add_msg( msg_class.kb_cage_damage_s2c.MSGID,"kb_cage_damage_s2c");
			add_msg( msg_class.kb_cage_open_c2s.MSGID,"kb_cage_open_c2s");
			add_msg( msg_class.kb_cage_open_s2c.MSGID,"kb_cage_open_s2c");
			add_msg( msg_class.kb_scene_c2s.MSGID,"kb_scene_c2s");
			add_msg( msg_class.kb_scene_s2c.MSGID,"kb_scene_s2c");
			add_msg( msg_class.kb_buy_c2s.MSGID,"kb_buy_c2s");
			add_msg( msg_class.kb_buy_s2c.MSGID,"kb_buy_s2c");
			add_msg( msg_class.kb_recover_c2s.MSGID,"kb_recover_c2s");
			add_msg( msg_class.kb_recover_s2c.MSGID,"kb_recover_s2c");
			add_msg( msg_class.kb_gold_get_c2s.MSGID,"kb_gold_get_c2s");
			add_msg( msg_class.kb_gold_get_s2c.MSGID,"kb_gold_get_s2c");
			add_msg( msg_class.kb_kill_npc_c2s.MSGID,"kb_kill_npc_c2s");
			add_msg( msg_class.kb_kill_npc_s2c.MSGID,"kb_kill_npc_s2c");
			add_msg( msg_class.kb_over_package_c2s.MSGID,"kb_over_package_c2s");
			add_msg( msg_class.kb_over_package_s2c.MSGID,"kb_over_package_s2c");
			add_msg( msg_class.kb_record_log_c2s.MSGID,"kb_record_log_c2s");
			add_msg( msg_class.kb_record_log_s2c.MSGID,"kb_record_log_s2c");
			add_msg( msg_class.kb_resurgence_buy_c2s.MSGID,"kb_resurgence_buy_c2s");
			add_msg( msg_class.kb_save_game_c2s.MSGID,"kb_save_game_c2s");
			add_msg( msg_class.kb_save_game_s2c.MSGID,"kb_save_game_s2c");
			add_msg( msg_class.kb_send_save_game_s2c.MSGID,"kb_send_save_game_s2c");
			// The groups from here on follow the same one-line pattern. Nothing in this method
			// depends on the grouping, so a new line works anywhere in the list as long as its
			// MSGID is not already used.
			add_msg( msg_class.actchapt_init_s2c.MSGID,"actchapt_init_s2c");
			add_msg( msg_class.actchapt_update_state_s2c.MSGID,"actchapt_update_state_s2c");
			add_msg( msg_class.actchapt_buy_times_c2s.MSGID,"actchapt_buy_times_c2s");
			add_msg( msg_class.actchapt_buy_times_s2c.MSGID,"actchapt_buy_times_s2c");
			add_msg( msg_class.actchapt_clear_rank_s2c.MSGID,"actchapt_clear_rank_s2c");
			add_msg( msg_class.jjc_apply_c2s.MSGID,"jjc_apply_c2s");
			add_msg( msg_class.jjc_apply_s2c.MSGID,"jjc_apply_s2c");
			add_msg( msg_class.jjc_team_c2s.MSGID,"jjc_team_c2s");
			add_msg( msg_class.jjc_team_s2c.MSGID,"jjc_team_s2c");
			add_msg( msg_class.jjc_confirm_c2s.MSGID,"jjc_confirm_c2s");
			add_msg( msg_class.jjc_confirm_s2c.MSGID,"jjc_confirm_s2c");
			add_msg( msg_class.jjc_position_c2s.MSGID,"jjc_position_c2s");
			add_msg( msg_class.jjc_position_s2c.MSGID,"jjc_position_s2c");
			add_msg( msg_class.jjc_join_room_c2s.MSGID,"jjc_join_room_c2s");
			add_msg( msg_class.jjc_join_room_s2c.MSGID,"jjc_join_room_s2c");
			add_msg( msg_class.jjc_other_player_s2c.MSGID,"jjc_other_player_s2c");
			add_msg( msg_class.jjc_out_room_c2s.MSGID,"jjc_out_room_c2s");
			add_msg( msg_class.jjc_out_room_s2c.MSGID,"jjc_out_room_s2c");
			add_msg( msg_class.xnitem_revert_c2s.MSGID,"xnitem_revert_c2s");
			add_msg( msg_class.xnitem_revert_s2c.MSGID,"xnitem_revert_s2c");
			add_msg( msg_class.illustrations_init_s2c.MSGID,"illustrations_init_s2c");
			add_msg( msg_class.illustrations_schedule_init_s2c.MSGID,"illustrations_schedule_init_s2c");
			add_msg( msg_class.illustrations_update_s2c.MSGID,"illustrations_update_s2c");
			add_msg( msg_class.illustrations_award_c2s.MSGID,"illustrations_award_c2s");
			add_msg( msg_class.illustrations_award_s2c.MSGID,"illustrations_award_s2c");
			add_msg( msg_class.illustrations_init_c2s.MSGID,"illustrations_init_c2s");
			add_msg( msg_class.illustrations_update_title_s2c.MSGID,"illustrations_update_title_s2c");
			add_msg( msg_class.house_praise_init_s2c.MSGID,"house_praise_init_s2c");
			add_msg( msg_class.house_luange_look_c2s.MSGID,"house_luange_look_c2s");
			add_msg( msg_class.house_luange_look_s2c.MSGID,"house_luange_look_s2c");
			add_msg( msg_class.house_recommend_c2s.MSGID,"house_recommend_c2s");
			add_msg( msg_class.house_recommend_s2c.MSGID,"house_recommend_s2c");
			add_msg( msg_class.house_daydialog_s2c.MSGID,"house_daydialog_s2c");
			add_msg( msg_class.house_daydialog_award_c2s.MSGID,"house_daydialog_award_c2s");
			add_msg( msg_class.house_daydialog_award_s2c.MSGID,"house_daydialog_award_s2c");
			add_msg( msg_class.house_laud_c2s.MSGID,"house_laud_c2s");
			add_msg( msg_class.house_visit_c2s.MSGID,"house_visit_c2s");
			add_msg( msg_class.house_visit_s2c.MSGID,"house_visit_s2c");
			add_msg( msg_class.package_add_init_s2c.MSGID,"package_add_init_s2c");
			add_msg( msg_class.package_add_c2s.MSGID,"package_add_c2s");
			add_msg( msg_class.package_add_s2c.MSGID,"package_add_s2c");
			add_msg( msg_class.actinstance_init_s2c.MSGID,"actinstance_init_s2c");
			add_msg( msg_class.actinstance_update_state_s2c.MSGID,"actinstance_update_state_s2c");
			add_msg( msg_class.actinstance_clearcd_c2s.MSGID,"actinstance_clearcd_c2s");
			add_msg( msg_class.actinstance_clearcd_s2c.MSGID,"actinstance_clearcd_s2c");
			add_msg( msg_class.actinstance_buy_times_c2s.MSGID,"actinstance_buy_times_c2s");
			add_msg( msg_class.actinstance_buy_times_s2c.MSGID,"actinstance_buy_times_s2c");
			add_msg( msg_class.actinstance_clear_rank_s2c.MSGID,"actinstance_clear_rank_s2c");
			add_msg( msg_class.openserver_init_s2c.MSGID,"openserver_init_s2c");
			add_msg( msg_class.openserver_get_gift_c2s.MSGID,"openserver_get_gift_c2s");
			add_msg( msg_class.openserver_get_gift_s2c.MSGID,"openserver_get_gift_s2c");
			add_msg( msg_class.holiday_init_s2c.MSGID,"holiday_init_s2c");
			add_msg( msg_class.holiday_get_gift_c2s.MSGID,"holiday_get_gift_c2s");
			add_msg( msg_class.holiday_get_gift_s2c.MSGID,"holiday_get_gift_s2c");
			add_msg( msg_class.use_gold_award_c2s.MSGID,"use_gold_award_c2s");
			add_msg( msg_class.use_gold_award_s2c.MSGID,"use_gold_award_s2c");
			add_msg( msg_class.init_gold_award_s2c.MSGID,"init_gold_award_s2c");
			add_msg( msg_class.use_number_center_c2s.MSGID,"use_number_center_c2s");
			add_msg( msg_class.use_number_client_c2s.MSGID,"use_number_client_c2s");
			add_msg( msg_class.use_number_client_s2c.MSGID,"use_number_client_s2c");
			add_msg( msg_class.fund_init_s2c.MSGID,"fund_init_s2c");
			add_msg( msg_class.fund_state_update_s2c.MSGID,"fund_state_update_s2c");
			add_msg( msg_class.fund_get_bonus_c2s.MSGID,"fund_get_bonus_c2s");
			add_msg( msg_class.fund_get_bonus_s2c.MSGID,"fund_get_bonus_s2c");
			add_msg( msg_class.fund_buy_fund_c2s.MSGID,"fund_buy_fund_c2s");
			add_msg( msg_class.fund_buy_fund_s2c.MSGID,"fund_buy_fund_s2c");
			add_msg( msg_class.activity_state_init_s2c.MSGID,"activity_state_init_s2c");
			add_msg( msg_class.activity_state_update_s2c.MSGID,"activity_state_update_s2c");
			add_msg( msg_class.activity_instance_state_update_s2c.MSGID,"activity_instance_state_update_s2c");
			add_msg( msg_class.function_open_init_s2c.MSGID,"function_open_init_s2c");
			add_msg( msg_class.function_open_update_s2c.MSGID,"function_open_update_s2c");
			add_msg( msg_class.function_use_c2s.MSGID,"function_use_c2s");
			add_msg( msg_class.function_use_s2c.MSGID,"function_use_s2c");
			add_msg( msg_class.hero_timeequip_on_c2s.MSGID,"hero_timeequip_on_c2s");
			add_msg( msg_class.hero_timeequip_on_s2c.MSGID,"hero_timeequip_on_s2c");
			add_msg( msg_class.hero_timeequip_off_c2s.MSGID,"hero_timeequip_off_c2s");
			add_msg( msg_class.hero_timeequip_off_s2c.MSGID,"hero_timeequip_off_s2c");
			add_msg( msg_class.hero_timeequip_combin_c2s.MSGID,"hero_timeequip_combin_c2s");
			add_msg( msg_class.hero_timeequip_combin_s2c.MSGID,"hero_timeequip_combin_s2c");
			add_msg( msg_class.hero_gift_c2s.MSGID,"hero_gift_c2s");
			add_msg( msg_class.hero_gift_s2c.MSGID,"hero_gift_s2c");
			add_msg( msg_class.herogift_upday_s2c.MSGID,"herogift_upday_s2c");
			add_msg( msg_class.hero_gift_num_c2s.MSGID,"hero_gift_num_c2s");
			add_msg( msg_class.buy_physical_c2s.MSGID,"buy_physical_c2s");
			add_msg( msg_class.buy_physical_s2c.MSGID,"buy_physical_s2c");
			add_msg( msg_class.stone_init_s2c.MSGID,"stone_init_s2c");
			add_msg( msg_class.stoneslot_light_c2s.MSGID,"stoneslot_light_c2s");
			add_msg( msg_class.stoneslot_light_s2c.MSGID,"stoneslot_light_s2c");
			add_msg( msg_class.stoneslot_reward_c2s.MSGID,"stoneslot_reward_c2s");
			add_msg( msg_class.stoneslot_reward_s2c.MSGID,"stoneslot_reward_s2c");
			add_msg( msg_class.init_role_rankno_s2c.MSGID,"init_role_rankno_s2c");
			add_msg( msg_class.get_rank_c2s.MSGID,"get_rank_c2s");
			add_msg( msg_class.get_rank_s2c.MSGID,"get_rank_s2c");
			add_msg( msg_class.view_role_c2s.MSGID,"view_role_c2s");
			add_msg( msg_class.view_role_s2c.MSGID,"view_role_s2c");
			add_msg( msg_class.get_whole_chapter_c2s.MSGID,"get_whole_chapter_c2s");
			add_msg( msg_class.get_whole_chapter_s2c.MSGID,"get_whole_chapter_s2c");
			add_msg( msg_class.get_whole_instance_c2s.MSGID,"get_whole_instance_c2s");
			add_msg( msg_class.get_whole_instance_s2c.MSGID,"get_whole_instance_s2c");
			add_msg( msg_class.update_role_ranknum_s2c.MSGID,"update_role_ranknum_s2c");
			add_msg( msg_class.update_chapter_ranknum_s2c.MSGID,"update_chapter_ranknum_s2c");
			add_msg( msg_class.update_instance_ranknum_s2c.MSGID,"update_instance_ranknum_s2c");
			add_msg( msg_class.update_one_instance_ranknum_s2c.MSGID,"update_one_instance_ranknum_s2c");
			add_msg( msg_class.update_actchapt_ranknum_s2c.MSGID,"update_actchapt_ranknum_s2c");
			add_msg( msg_class.obtainwealth_c2s.MSGID,"obtainwealth_c2s");
			add_msg( msg_class.obtainwealth_s2c.MSGID,"obtainwealth_s2c");
			add_msg( msg_class.ow_init_s2c.MSGID,"ow_init_s2c");
			add_msg( msg_class.ow_get_box_c2s.MSGID,"ow_get_box_c2s");
			add_msg( msg_class.ow_get_box_s2c.MSGID,"ow_get_box_s2c");
			add_msg( msg_class.ow_ten_c2s.MSGID,"ow_ten_c2s");
			add_msg( msg_class.init_daysign_s2c.MSGID,"init_daysign_s2c");
			add_msg( msg_class.sign_daysign_c2s.MSGID,"sign_daysign_c2s");
			add_msg( msg_class.sign_daysign_s2c.MSGID,"sign_daysign_s2c");
			add_msg( msg_class.init_mail_s2c.MSGID,"init_mail_s2c");
			add_msg( msg_class.op_mail_c2s.MSGID,"op_mail_c2s");
			add_msg( msg_class.op_mail_s2c.MSGID,"op_mail_s2c");
			add_msg( msg_class.sync_mail_s2c.MSGID,"sync_mail_s2c");
			add_msg( msg_class.gm_mail_c2s.MSGID,"gm_mail_c2s");
			add_msg( msg_class.gm_mail_s2c.MSGID,"gm_mail_s2c");
			add_msg( msg_class.init_vip_s2c.MSGID,"init_vip_s2c");
			add_msg( msg_class.update_effectvalue_vip_s2c.MSGID,"update_effectvalue_vip_s2c");
			add_msg( msg_class.levelup_vip_s2c.MSGID,"levelup_vip_s2c");
			add_msg( msg_class.dayupdate_vip_s2c.MSGID,"dayupdate_vip_s2c");
			add_msg( msg_class.vip_rewards_c2s.MSGID,"vip_rewards_c2s");
			add_msg( msg_class.vip_rewards_s2c.MSGID,"vip_rewards_s2c");
			add_msg( msg_class.init_shopitem_s2c.MSGID,"init_shopitem_s2c");
			add_msg( msg_class.buy_shopitem_c2s.MSGID,"buy_shopitem_c2s");
			add_msg( msg_class.buy_shopitem_s2c.MSGID,"buy_shopitem_s2c");
			add_msg( msg_class.buy_mallitem_c2s.MSGID,"buy_mallitem_c2s");
			add_msg( msg_class.buy_mallitem_s2c.MSGID,"buy_mallitem_s2c");
			add_msg( msg_class.init_charge_s2c.MSGID,"init_charge_s2c");
			add_msg( msg_class.charge_ok_s2c.MSGID,"charge_ok_s2c");
			add_msg( msg_class.first_charge_reward_c2s.MSGID,"first_charge_reward_c2s");
			add_msg( msg_class.first_charge_reward_s2c.MSGID,"first_charge_reward_s2c");
			add_msg( msg_class.test_charge_c2s.MSGID,"test_charge_c2s");
			add_msg( msg_class.test_charge_s2c.MSGID,"test_charge_s2c");
			add_msg( msg_class.get_monthcard_reward_c2s.MSGID,"get_monthcard_reward_c2s");
			add_msg( msg_class.get_monthcard_reward_s2c.MSGID,"get_monthcard_reward_s2c");
			add_msg( msg_class.mall_update_day_s2c.MSGID,"mall_update_day_s2c");
			add_msg( msg_class.init_limitlist_s2c.MSGID,"init_limitlist_s2c");
			add_msg( msg_class.fresh_shopitem_c2s.MSGID,"fresh_shopitem_c2s");
			add_msg( msg_class.fresh_shopitem_s2c.MSGID,"fresh_shopitem_s2c");
			add_msg( msg_class.init_pray_s2c.MSGID,"init_pray_s2c");
			add_msg( msg_class.single_pray_c2s.MSGID,"single_pray_c2s");
			add_msg( msg_class.single_pray_s2c.MSGID,"single_pray_s2c");
			add_msg( msg_class.series_pray_c2s.MSGID,"series_pray_c2s");
			add_msg( msg_class.series_pray_s2c.MSGID,"series_pray_s2c");
			add_msg( msg_class.init_quest_s2c.MSGID,"init_quest_s2c");
			add_msg( msg_class.update_quest_s2c.MSGID,"update_quest_s2c");
			add_msg( msg_class.get_quest_reward_c2s.MSGID,"get_quest_reward_c2s");
			add_msg( msg_class.get_quest_reward_s2c.MSGID,"get_quest_reward_s2c");
			add_msg( msg_class.add_quest_s2c.MSGID,"add_quest_s2c");
			add_msg( msg_class.init_chat_s2c.MSGID,"init_chat_s2c");
			add_msg( msg_class.get_chat_c2s.MSGID,"get_chat_c2s");
			add_msg( msg_class.set_black_name_c2s.MSGID,"set_black_name_c2s");
			add_msg( msg_class.set_black_name_s2c.MSGID,"set_black_name_s2c");
			add_msg( msg_class.chat_c2s.MSGID,"chat_c2s");
			add_msg( msg_class.chat_s2c.MSGID,"chat_s2c");
			add_msg( msg_class.broadcast_chat_s2c.MSGID,"broadcast_chat_s2c");
			add_msg( msg_class.get_name_c2s.MSGID,"get_name_c2s");
			add_msg( msg_class.get_name_s2c.MSGID,"get_name_s2c");
			add_msg( msg_class.bullet_screen_c2s.MSGID,"bullet_screen_c2s");
			add_msg( msg_class.bullet_screen_s2c.MSGID,"bullet_screen_s2c");
			add_msg( msg_class.get_bullet_c2s.MSGID,"get_bullet_c2s");
			add_msg( msg_class.up_grade_slot_c2s.MSGID,"up_grade_slot_c2s");
			add_msg( msg_class.up_grade_c2s.MSGID,"up_grade_c2s");
			add_msg( msg_class.up_skill_level_c2s.MSGID,"up_skill_level_c2s");
			add_msg( msg_class.up_skill_level_s2c.MSGID,"up_skill_level_s2c");
			add_msg( msg_class.study_skill_s2c.MSGID,"study_skill_s2c");
			add_msg( msg_class.up_genius_c2s.MSGID,"up_genius_c2s");
			add_msg( msg_class.up_genius_s2c.MSGID,"up_genius_s2c");
			add_msg( msg_class.init_package_s2c.MSGID,"init_package_s2c");
			add_msg( msg_class.update_item_s2c.MSGID,"update_item_s2c");
			add_msg( msg_class.add_item_s2c.MSGID,"add_item_s2c");
			add_msg( msg_class.use_item_c2s.MSGID,"use_item_c2s");
			add_msg( msg_class.use_item_s2c.MSGID,"use_item_s2c");
			add_msg( msg_class.use_item_list_c2s.MSGID,"use_item_list_c2s");
			add_msg( msg_class.sell_item_list_c2s.MSGID,"sell_item_list_c2s");
			add_msg( msg_class.sell_item_c2s.MSGID,"sell_item_c2s");
			add_msg( msg_class.sell_item_s2c.MSGID,"sell_item_s2c");
			add_msg( msg_class.delete_item_s2c.MSGID,"delete_item_s2c");
			add_msg( msg_class.obtain_item_s2c.MSGID,"obtain_item_s2c");
			add_msg( msg_class.equip_on_weanpon_c2s.MSGID,"equip_on_weanpon_c2s");
			add_msg( msg_class.equip_on_weanpon_s2c.MSGID,"equip_on_weanpon_s2c");
			add_msg( msg_class.equip_off_weanpon_c2s.MSGID,"equip_off_weanpon_c2s");
			add_msg( msg_class.equip_off_weanpon_s2c.MSGID,"equip_off_weanpon_s2c");
			add_msg( msg_class.up_weapon_level_c2s.MSGID,"up_weapon_level_c2s");
			add_msg( msg_class.up_weapon_level_s2c.MSGID,"up_weapon_level_s2c");
			add_msg( msg_class.up_weapon_grade_c2s.MSGID,"up_weapon_grade_c2s");
			add_msg( msg_class.up_weapon_grade_s2c.MSGID,"up_weapon_grade_s2c");
			add_msg( msg_class.dismantle_add_items_s2c.MSGID,"dismantle_add_items_s2c");
			add_msg( msg_class.arrange_bag_c2s.MSGID,"arrange_bag_c2s");
			add_msg( msg_class.instance_join_black_s2c.MSGID,"instance_join_black_s2c");
			add_msg( msg_class.instance_hero_bekilled_c2s.MSGID,"instance_hero_bekilled_c2s");
			add_msg( msg_class.instance_hero_recover_one_c2s.MSGID,"instance_hero_recover_one_c2s");
			add_msg( msg_class.instance_hero_recover_one_s2c.MSGID,"instance_hero_recover_one_s2c");
			add_msg( msg_class.instance_realive_all_c2s.MSGID,"instance_realive_all_c2s");
			add_msg( msg_class.instance_realive_all_s2c.MSGID,"instance_realive_all_s2c");
			add_msg( msg_class.instance_reset_num_c2s.MSGID,"instance_reset_num_c2s");
			add_msg( msg_class.instance_reset_num_s2c.MSGID,"instance_reset_num_s2c");
			add_msg( msg_class.init_instance_level_s2c.MSGID,"init_instance_level_s2c");
			add_msg( msg_class.join_instance_level_c2s.MSGID,"join_instance_level_c2s");
			add_msg( msg_class.join_instance_level_s2c.MSGID,"join_instance_level_s2c");
			add_msg( msg_class.instance_result_times_s2c.MSGID,"instance_result_times_s2c");
			add_msg( msg_class.instance_level_result_c2s.MSGID,"instance_level_result_c2s");
			add_msg( msg_class.instance_level_result_s2c.MSGID,"instance_level_result_s2c");
			add_msg( msg_class.instance_add_level_s2c.MSGID,"instance_add_level_s2c");
			add_msg( msg_class.instance_update_level_s2c.MSGID,"instance_update_level_s2c");
			add_msg( msg_class.instance_day_update_s2c.MSGID,"instance_day_update_s2c");
			add_msg( msg_class.instance_charpter_reward_c2s.MSGID,"instance_charpter_reward_c2s");
			add_msg( msg_class.instance_charpter_reward_s2c.MSGID,"instance_charpter_reward_s2c");
			add_msg( msg_class.instance_select_reward_c2s.MSGID,"instance_select_reward_c2s");
			add_msg( msg_class.instance_leave_c2s.MSGID,"instance_leave_c2s");
			add_msg( msg_class.instance_leave_s2c.MSGID,"instance_leave_s2c");
			add_msg( msg_class.fenming_wall_c2s.MSGID,"fenming_wall_c2s");
			add_msg( msg_class.fenming_wall_s2c.MSGID,"fenming_wall_s2c");
			add_msg( msg_class.buy_fight_shortcut_c2s.MSGID,"buy_fight_shortcut_c2s");
			add_msg( msg_class.buy_fight_shortcut_s2c.MSGID,"buy_fight_shortcut_s2c");
			add_msg( msg_class.quick_challenge_c2s.MSGID,"quick_challenge_c2s");
			add_msg( msg_class.quick_challenge_s2c.MSGID,"quick_challenge_s2c");
			add_msg( msg_class.role_house_init_c2s.MSGID,"role_house_init_c2s");
			add_msg( msg_class.role_house_init_s2c.MSGID,"role_house_init_s2c");
			add_msg( msg_class.role_house_shop_c2s.MSGID,"role_house_shop_c2s");
			add_msg( msg_class.role_house_shop_s2c.MSGID,"role_house_shop_s2c");
			add_msg( msg_class.role_house_change_c2s.MSGID,"role_house_change_c2s");
			add_msg( msg_class.role_house_change_s2c.MSGID,"role_house_change_s2c");
			// The entries from heart_beat_c2s onward are handled exactly like those above. This
			// class gives no id special treatment, so these are reachable through GetMsg and
			// RegisterListener only after Awake has passed this point.
			add_msg( msg_class.heart_beat_c2s.MSGID,"heart_beat_c2s");
			add_msg( msg_class.heart_beat_s2c.MSGID,"heart_beat_s2c");
			add_msg( msg_class.require_again_c2s.MSGID,"require_again_c2s");
			add_msg( msg_class.require_again_s2c.MSGID,"require_again_s2c");
			add_msg( msg_class.server_version_s2c.MSGID,"server_version_s2c");
			add_msg( msg_class.server_version_c2s.MSGID,"server_version_c2s");
			add_msg( msg_class.notice_s2c.MSGID,"notice_s2c");
			add_msg( msg_class.notice_value_s2c.MSGID,"notice_value_s2c");
			add_msg( msg_class.to_lua_message_s2c.MSGID,"to_lua_message_s2c");
			add_msg( msg_class.reconnect_c2s.MSGID,"reconnect_c2s");
			add_msg( msg_class.reconnect_s2c.MSGID,"reconnect_s2c");
			add_msg( msg_class.send_client_data_s2c.MSGID,"send_client_data_s2c");
			add_msg( msg_class.role_login_c2s.MSGID,"role_login_c2s");
			add_msg( msg_class.role_logout_c2s.MSGID,"role_logout_c2s");
			add_msg( msg_class.role_logout_s2c.MSGID,"role_logout_s2c");
			add_msg( msg_class.role_login_s2c.MSGID,"role_login_s2c");
			add_msg( msg_class.role_join_game_c2s.MSGID,"role_join_game_c2s");
			add_msg( msg_class.role_join_game_s2c.MSGID,"role_join_game_s2c");
			add_msg( msg_class.other_login_s2c.MSGID,"other_login_s2c");
			add_msg( msg_class.login_queue_s2c.MSGID,"login_queue_s2c");
			add_msg( msg_class.login_outqueque_c2s.MSGID,"login_outqueque_c2s");
			add_msg( msg_class.init_role_s2c.MSGID,"init_role_s2c");
			add_msg( msg_class.init_heros_s2c.MSGID,"init_heros_s2c");
			add_msg( msg_class.hero_object_up_s2c.MSGID,"hero_object_up_s2c");
			add_msg( msg_class.role_object_up_s2c.MSGID,"role_object_up_s2c");
			add_msg( msg_class.role_battlepos_c2s.MSGID,"role_battlepos_c2s");
			add_msg( msg_class.role_battlepos_s2c.MSGID,"role_battlepos_s2c");
			add_msg( msg_class.role_physical_timer_s2c.MSGID,"role_physical_timer_s2c");
			add_msg( msg_class.role_physical_timer_end_c2s.MSGID,"role_physical_timer_end_c2s");
			add_msg( msg_class.role_change_name_c2s.MSGID,"role_change_name_c2s");
			add_msg( msg_class.role_change_name_s2c.MSGID,"role_change_name_s2c");
			add_msg( msg_class.role_guide_c2s.MSGID,"role_guide_c2s");
			add_msg( msg_class.role_change_icon_c2s.MSGID,"role_change_icon_c2s");
			add_msg( msg_class.role_change_icon_s2c.MSGID,"role_change_icon_s2c");
			add_msg( msg_class.game_serverlist_c2s.MSGID,"game_serverlist_c2s");
			add_msg( msg_class.game_serverlist_s2c.MSGID,"game_serverlist_s2c");
			add_msg( msg_class.server_notice_c2s.MSGID,"server_notice_c2s");
			add_msg( msg_class.server_notice_s2c.MSGID,"server_notice_s2c");
			add_msg( msg_class.server_gate_info_c2s.MSGID,"server_gate_info_c2s");
			add_msg( msg_class.gate_regist_center_c2s.MSGID,"gate_regist_center_c2s");
			add_msg( msg_class.update_gate_center_c2s.MSGID,"update_gate_center_c2s");
			add_msg( msg_class.game_regist_charge_c2s.MSGID,"game_regist_charge_c2s");
			add_msg( msg_class.update_server_playernum_c2s.MSGID,"update_server_playernum_c2s");
			add_msg( msg_class.insert_notice_c2s.MSGID,"insert_notice_c2s");
			add_msg( msg_class.jpush_all_push_c2s.MSGID,"jpush_all_push_c2s");
			add_msg( msg_class.check_number_center_c2s.MSGID,"check_number_center_c2s");
			add_msg( msg_class.check_number_center_s2c.MSGID,"check_number_center_s2c");
			add_msg( msg_class.activation_number_c2s.MSGID,"activation_number_c2s");
			add_msg( msg_class.activation_number_s2c.MSGID,"activation_number_s2c");
			add_msg( msg_class.check_role_acted_c2s.MSGID,"check_role_acted_c2s");
			add_msg( msg_class.check_role_acted_s2c.MSGID,"check_role_acted_s2c");
			add_msg( msg_class.exchange_number_c2s.MSGID,"exchange_number_c2s");
			add_msg( msg_class.exchange_number_s2c.MSGID,"exchange_number_s2c");
			add_msg( msg_class.exchange_number_update_c2s.MSGID,"exchange_number_update_c2s");
			add_msg( msg_class.client_log_c2s.MSGID,"client_log_c2s");
			add_msg( msg_class.test_c2s.MSGID,"test_c2s");
			add_msg( msg_class.test_s2c.MSGID,"test_s2c");
			add_msg( msg_class.actbigrday_init_s2c.MSGID,"actbigrday_init_s2c");
			add_msg( msg_class.actbigrday_update_state_s2c.MSGID,"actbigrday_update_state_s2c");
			add_msg( msg_class.actbigrday_buy_times_c2s.MSGID,"actbigrday_buy_times_c2s");
			add_msg( msg_class.actbigrday_buy_times_s2c.MSGID,"actbigrday_buy_times_s2c");
			add_msg( msg_class.actbigrday_clear_rank_s2c.MSGID,"actbigrday_clear_rank_s2c");
			add_msg( msg_class.arena_init_s2c.MSGID,"arena_init_s2c");
			add_msg( msg_class.arena_get_list_c2s.MSGID,"arena_get_list_c2s");
			add_msg( msg_class.arena_get_list_s2c.MSGID,"arena_get_list_s2c");
			add_msg( msg_class.arena_pkover_c2s.MSGID,"arena_pkover_c2s");
			add_msg( msg_class.arena_pkover_s2c.MSGID,"arena_pkover_s2c");
			add_msg( msg_class.arena_get_rank_c2s.MSGID,"arena_get_rank_c2s");
			add_msg( msg_class.arena_get_rank_s2c.MSGID,"arena_get_rank_s2c");
			add_msg( msg_class.arena_joinpk_c2s.MSGID,"arena_joinpk_c2s");
			add_msg( msg_class.arena_joinpk_s2c.MSGID,"arena_joinpk_s2c");
			add_msg( msg_class.arena_buy_times_c2s.MSGID,"arena_buy_times_c2s");
			add_msg( msg_class.arena_buy_times_s2c.MSGID,"arena_buy_times_s2c");
			add_msg( msg_class.arena_get_record_c2s.MSGID,"arena_get_record_c2s");
			add_msg( msg_class.arena_get_record_s2c.MSGID,"arena_get_record_s2c");
			add_msg( msg_class.quickbuy_c2s.MSGID,"quickbuy_c2s");
			add_msg( msg_class.quickbuy_s2c.MSGID,"quickbuy_s2c");
			add_msg( msg_class.instance_sweep_s2c.MSGID,"instance_sweep_s2c");
			add_msg( msg_class.update_role_rankno_s2c.MSGID,"update_role_rankno_s2c");
			add_msg( msg_class.use_number_center_s2c.MSGID,"use_number_center_s2c");
			add_msg( msg_class.exchange_number_update_s2c.MSGID,"exchange_number_update_s2c");
			add_msg( msg_class.clientlog_regist_center_c2s.MSGID,"clientlog_regist_center_c2s");
			// Last of the 352 registrations. When it returns normally, _allMsg holds one entry per
			// line above, since any repeated MSGID would already have thrown in add_msg. Control
			// then goes back to Awake, which sets IsInitOver.
			add_msg( msg_class.game_regist_clientlog_c2s.MSGID,"game_regist_clientlog_c2s");
    }
}
