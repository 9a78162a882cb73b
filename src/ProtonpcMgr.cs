/*
 * Reads npc.txt line by line at construction and turns each line into a Protonpc keyed by its
 * protoid, so the whole table stays in memory for the manager's lifetime. Every column is read by
 * fixed position, 0 through 92, with a converter inherited from ProtoType chosen per column:
 * integer, float, string, or a list of those. After construction, get(key) answers single lookups
 * and get() hands out the same dictionary the manager holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ProtonpcMgr : ProtoType
{
    /// <summary>
    /// Path of the source table; get(key) also uses it to name the table in error messages.
    /// </summary>
    private string FileName = Config.PROTO_DATA_PATH + "npc.txt";
    /// 导表数据集
    private Dictionary<int, Protonpc> _AllProtoData = new Dictionary<int, Protonpc>();

    /**********************************************
     ****** Constructor
    ***********************************************/
    public ProtonpcMgr()
    {
        // DataTabelReader is used through the TextReader interface, so the loop below ends when
        // ReadLine returns null at the end of the data.
        System.IO.TextReader reader = new DataTabelReader(FileName);
        string line = null;
        while ((line = reader.ReadLine()) != null)
        {
            // _row holds the split columns of one line; a line with fewer than 93 columns makes
            // one of the indexed reads below throw ArgumentOutOfRangeException.
            List<string> _row = StrSpliteLine(line);

            // A fresh object per line; the assignments that follow are purely positional, so
            // inserting a column in the table means shifting every later index here.
            Protonpc row = new Protonpc();
                            row.protoid = StrTo_Int(_row[0]);
                            row.type = StrTo_Int(_row[1]);
                            row.type_detail = StrTo_Int(_row[2]);
                            // Float columns such as this one use StrTo_Float, while neighbouring
                            // numeric columns use StrTo_Int; the converter must match what the
                            // column holds.
                            row.score_param = StrTo_Float(_row[3]);
                            row.canUp = StrTo_Int(_row[4]);
                            row.defence_state = StrTo_Int(_row[5]);
                            // List columns (StrTo_StrList, StrTo_IntList, StrTo_FloatList) turn
                            // one cell into several values; how the cell is split is decided
                            // inside ProtoType.
                            row.defence_effect = StrTo_StrList(_row[6]);
                            row.defence_recovery_time = StrTo_Float(_row[7]);
                            row.canKillBySpecialMoling = StrTo_Int(_row[8]);
                            row.name = StrTo_String(_row[9]);
                            row.lastname = StrTo_Int(_row[10]);
                            row.firstname = StrTo_Int(_row[11]);
                            row.npcMolingType = StrTo_Int(_row[12]);
                            row.hp_add = StrTo_Int(_row[13]);
                            row.money_add = StrTo_Int(_row[14]);
                            row.exp_add = StrTo_Int(_row[15]);
                            row.hp_num = StrTo_Int(_row[16]);
                            row.hp = StrTo_Int(_row[17]);
                            row.attack_low = StrTo_Int(_row[18]);
                            row.attack_high = StrTo_Int(_row[19]);
                            row.defence = StrTo_Int(_row[20]);
                            row.critical_damage = StrTo_Int(_row[21]);
                            row.critical_rate = StrTo_Int(_row[22]);
                            row.damage_add = StrTo_Int(_row[23]);
                            row.damage_reduce = StrTo_Int(_row[24]);
                            row.armor_type = StrTo_Int(_row[25]);
                            row.attack_times = StrTo_Int(_row[26]);
                            row.skill_defense = StrTo_Float(_row[27]);
                            row.fsm_state = StrTo_IntList(_row[28]);
                            row.ai = StrTo_IntList(_row[29]);
                            row.miss_attack = StrTo_Int(_row[30]);
                            row.miss_bemove = StrTo_Int(_row[31]);
                            row.becrush = StrTo_Int(_row[32]);
                            row.crush_other = StrTo_Int(_row[33]);
                            row.gravityf = StrTo_Float(_row[34]);
                            row.atlas = StrTo_String(_row[35]);
                            row.icon = StrTo_String(_row[36]);
                            row.npcfight_atlas = StrTo_String(_row[37]);
                            row.npcfight_icon = StrTo_String(_row[38]);
                            row.deadTime = StrTo_Float(_row[39]);
                            row.skill_list = StrTo_IntList(_row[40]);
                            row.npc_rotationSpeed = StrTo_Float(_row[41]);
                            row.npc_moveSpeed = StrTo_Float(_row[42]);
                            row.dead_fade_effect = StrTo_Int(_row[43]);
                            row.dead_effect = StrTo_Int(_row[44]);
                            row.close_bottom_effect = StrTo_Int(_row[45]);
                            row.attack_intervaltimes = StrTo_Float(_row[46]);
                            row.special_hurt_action = StrTo_IntList(_row[47]);
                            row.brokenItem_dead_forward = StrTo_Int(_row[48]);
                            row.npc_radius = StrTo_Int(_row[49]);
                            row.npc_waitTime = StrTo_IntList(_row[50]);
                            row.npc_guardRadius = StrTo_Float(_row[51]);
                            row.npc_guardHight = StrTo_Float(_row[52]);
                            row.dead_fading = StrTo_Int(_row[53]);
                            row.birthEffect = StrTo_Int(_row[54]);
                            row.mat_index = StrTo_Int(_row[55]);
                            row.shadow = StrTo_Int(_row[56]);
                            row.bottom_effect = StrTo_String(_row[57]);
                            row.hide_model = StrTo_StrList(_row[58]);
                            row.scale = StrTo_Float(_row[59]);
                            row.hitSound = StrTo_StrList(_row[60]);
                            row.hitSoundProbability = StrTo_Int(_row[61]);
                            row.deadSound = StrTo_StrList(_row[62]);
                            row.deadSoundProbability = StrTo_Int(_row[63]);
                            row.moveEffect = StrTo_Int(_row[64]);
                            row.hurtEffect = StrTo_Int(_row[65]);
                            row.chease_Stop = StrTo_FloatList(_row[66]);
                            row.effect_bag = StrTo_StrList(_row[67]);
                            row.effect_disappear = StrTo_String(_row[68]);
                            row.createMonsterTime = StrTo_Float(_row[69]);
                            row.residentEffect = StrTo_IntList(_row[70]);
                            row.residentEffect_CanCut = StrTo_IntList(_row[71]);
                            row.isHide = StrTo_Int(_row[72]);
                            row.b_hurt = StrTo_Int(_row[73]);
                            row.npc_modelName = StrTo_String(_row[74]);
                            row.npc_icon = StrTo_String(_row[75]);
                            row.actionName = StrTo_String(_row[76]);
                            row.billboard_height = StrTo_Float(_row[77]);
                            row.breakCatch_Time = StrTo_Float(_row[78]);
                            row.hitPoint_height = StrTo_FloatList(_row[79]);
                            row.weakTime = StrTo_Float(_row[80]);
                            row.hintAddHeight = StrTo_Float(_row[81]);
            // Columns 82 to 92 continue the same positional mapping; column 92 is the last one
            // read, so any extra columns on a line are ignored.
            row.bornAction_ID = StrTo_Int(_row[82]);
            row.setForwardTrigger = StrTo_Int(_row[83]);
            row.boss_icon = StrTo_String(_row[84]);
            row.leftwalk = StrTo_Float(_row[85]);
            row.rightwalk = StrTo_Float(_row[86]);
            row.forwardwalk = StrTo_Float(_row[87]);
            row.backwalk = StrTo_Float(_row[88]);
            row.randomwalk = StrTo_IntList(_row[89]);
            row.standlook = StrTo_Int(_row[90]);
            row.cdtime = StrTo_Float(_row[91]);
            row.borndefense = StrTo_Int(_row[92]);
            // Rows are keyed by protoid; a repeated protoid makes Add throw and the manager is
            // never constructed.
            _AllProtoData.Add(row.protoid, row);
        }
    }

    /// <summary>
    /// Returns the row for key, or logs and returns null when the key is absent, so callers must
    /// null-check.
    /// </summary>
    public Protonpc get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
            return _AllProtoData[key];
        else
        {
            // Builds the table name from the path: for "Data/npc.txt", the '/' at index 4 gives
            // Substring(5) of "Data/npc", so key 7 logs "Error Tab :npc ==> Error ID : 7".
            Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
            return null;
        }
    }

    /// <summary>
    /// Returns the manager's own dictionary rather than a copy, so changes made through it are seen
    /// by every later get call.
    /// </summary>
    public Dictionary<int, Protonpc> get()
    {
        return _AllProtoData;
    }
}
