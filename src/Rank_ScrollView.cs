/*
 * Builds leaderboard and chapter-score views from manager data and hands each row to Lua for
 * display. Rank_Instance clones the Game_View prefab and gathers the entries for a rank type. Most
 * types copy their entries in reverse into Show_Rank; recommends and arena rank lists are
 * referenced directly. It then creates up to ten row objects and hooks UIWrapContent, which calls
 * itemInitialize and Rank_setItem to fill each row through the Lua function Rank_Show. rankType,
 * the three lists and Game_parent are shared by Rank_Instance, Rank_setItem and loadMore.
 * ChaptPass builds a separate per-level score view, and FontText cycles hint strings using index
 * fields kept between calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Rank_ScrollView : MonoBehaviour
{


    public GameObject Game;

    public UIScrollView Game_View;

    private GameObject Game_parent;

    public Transform Scroll_Parent;

    private GameObject UIScrollView_Game;

    public GameObject Chapt_Game;

    public GameObject Chapt;

    /// <summary>
    /// Sum of the level scores in the chapter's pass_type list, set by ChaptPass.
    /// </summary>
    public int chapte_ALLScore;

    /// <summary>
    /// The player's rank number in the type 3 ranking, or 0 if the player is not listed; reset on
    /// each Rank_Instance call.
    /// </summary>
    public int Chapt_playerNum;

    /// <summary>
    /// The player's rank number in the type 2 ranking, or 0 if the player is not listed.
    /// </summary>
    public int pass_palyNum;

    /// <summary>
    /// The player's rank numbers in the type 5, 6 and 7 rankings, in that order for this field and
    /// the next two; each is 0 when the player is not listed.
    /// </summary>
    public int Special_Rank_id;

    public int Ip_Rank_id;

    public int BigR_Rank_id;

    /// <summary>
    /// Entries for every type except 8 and the arena type, stored in reverse of the manager's
    /// order. Rank_Instance clears it only when a previous view existed.
    /// </summary>
    private List<msg_class.rank> Show_Rank = new List<msg_class.rank>();

    /// <summary>
    /// For type 8 this refers to ioo.improveManager.Recommends itself rather than a copy.
    /// </summary>
    private List<msg_class.houserecommend> Show_Recommend = new List<msg_class.houserecommend>();
    
    private List<msg_class.arena_list> Show_ArenaRankList = new List<msg_class.arena_list>();

    private UIScrollView view;

    /// <summary>
    /// Selects the hint list for task type 5 in FontText: 1 uses list 9, 2 uses list 10, and any
    /// other value yields null.
    /// </summary>
    public int Gril_Ask;

    /// <summary>
    /// Saved by Rank_Instance so Rank_setItem knows which list a row reads from.
    /// </summary>
    private int rankType;
    /// <summary>
    /// Rank type for the arena list; FontText also accepts it as a task type.
    /// </summary>
    private const int ARENA_RANK_TYPE = 9;
    /// <summary>
    /// Porto_Fontlist key of the hint list used for the arena type.
    /// </summary>
    private const int ARENA_RANDOM_ID = 14;
    /// <summary>
    /// Next positions in hint lists 1 and 7. The third index is shared by every task type from 3
    /// up, and each FontText call advances it.
    /// </summary>
    private int Task_type_Fong_1;

    private int Task_type_Fong_2;

    private int Task_type_Fong_3;

    /// <summary>
    /// Destroys the previous view, clones a fresh one under Scroll_Parent, and fills the list for
    /// ranktype. It returns early when the manager has no data for the key or list, which leaves
    /// the new view without rows or a row handler.
    /// </summary>
    public void Rank_Instance(int ranktype, int chartype, int instance)
    {
        if (this.UIScrollView_Game != null)
        {
            NGUITools.Destroy(this.UIScrollView_Game);
            this.UIScrollView_Game = null;
            this.Show_Rank.Clear();
        }
        this.Chapt_playerNum = 0;
        this.pass_palyNum = 0;
        this.Special_Rank_id = 0;
        this.Ip_Rank_id = 0;
        this.BigR_Rank_id = 0;
        this.UIScrollView_Game = (UnityEngine.Object.Instantiate(this.Game_View.gameObject) as GameObject);
        this.UIScrollView_Game.gameObject.transform.parent = this.Scroll_Parent;
        this.UIScrollView_Game.transform.localPosition = Vector3.zero;
        this.UIScrollView_Game.transform.localScale = Vector3.one;
        // Rows are parented to the clone's UI_ScoreRank child, which holds the UIWrapContent.
        this.Game_parent = this.UIScrollView_Game.transform.Find("UI_ScoreRank").gameObject;
        this.rankType = ranktype;
        if (ranktype == 3)
        {
            if (!ioo.rankmanager.Chapt_Rank.ContainsKey(instance))
            {
                return;
            }
            // Walking backwards reverses the stored order: manager entries [a, b, c] become
            // Show_Rank [c, b, a].
            for (int i = ioo.rankmanager.Chapt_Rank[instance].rank.Count - 1; i >= 0; i--)
            {
                if (ioo.rankmanager.Chapt_Rank[instance].rank[i].roleid == ioo.roleAttrManager.roleid)
                {
                    this.Chapt_playerNum = ioo.rankmanager.Chapt_Rank[instance].rank[i].rankno;
                }
                this.Show_Rank.Add(ioo.rankmanager.Chapt_Rank[instance].rank[i]);
            }
        }
        else if (ranktype == 2)
        {
            if (!ioo.rankmanager.Passand_chapt.ContainsKey(instance))
            {
                return;
            }
            for (int i = ioo.rankmanager.Passand_chapt[instance].rank.Count - 1; i >= 0; i--)
            {
                this.Show_Rank.Add(ioo.rankmanager.Passand_chapt[instance].rank[i]);
                if (ioo.rankmanager.Passand_chapt[instance].rank[i].roleid == ioo.roleAttrManager.roleid)
                {
                    this.pass_palyNum = ioo.rankmanager.Passand_chapt[instance].rank[i].rankno;
                }
            }
        }
        else if (ranktype == 4)
        {
            if (!ioo.rankmanager.Rank_Info.ContainsKey(chartype))
            {
                return;
            }
            for (int i = ioo.rankmanager.Rank_Info[chartype].rank.Count - 1; i >= 0; i--)
            {
                this.Show_Rank.Add(ioo.rankmanager.Rank_Info[chartype].rank[i]);
            }
        }
        else if (ranktype == 1)
        {
            // Type 1 is keyed by the rank type itself, and entries are copied only when the stored
            // charptype matches chartype.
            if (!ioo.rankmanager.Battle_chapt.ContainsKey(ranktype))
            {
                return;
            }
            if (ioo.rankmanager.Battle_chapt[ranktype].charptype == chartype)
            {
                for (int i = ioo.rankmanager.Battle_chapt[ranktype].rank.Count - 1; i >= 0; i--)
                {
                    this.Show_Rank.Add(ioo.rankmanager.Battle_chapt[ranktype].rank[i]);
                }
            }
        }
        else if (ranktype == 5)
        {
            if (!ioo.rankmanager.Special_Rank.ContainsKey(instance))
            {
                return;
            }
            for (int i = ioo.rankmanager.Special_Rank[instance].rank.Count - 1; i >= 0; i--)
            {
                if (ioo.rankmanager.Special_Rank[instance].rank[i].roleid == ioo.roleAttrManager.roleid)
                {
                    this.Special_Rank_id = ioo.rankmanager.Special_Rank[instance].rank[i].rankno;
                }
                this.Show_Rank.Add(ioo.rankmanager.Special_Rank[instance].rank[i]);
            }
        }
        else if (ranktype == 6)
        {
            if (!ioo.rankmanager.Ip_Rank.ContainsKey(instance))
            {
                return;
            }
            for (int i = ioo.rankmanager.Ip_Rank[instance].rank.Count - 1; i >= 0; i--)
            {
                if (ioo.rankmanager.Ip_Rank[instance].rank[i].roleid == ioo.roleAttrManager.roleid)
                {
                    this.Ip_Rank_id = ioo.rankmanager.Ip_Rank[instance].rank[i].rankno;
                }
                this.Show_Rank.Add(ioo.rankmanager.Ip_Rank[instance].rank[i]);
            }
        }
        else if (ranktype == 7)
        {
            if (!ioo.rankmanager.BigR_Rank.ContainsKey(instance))
            {
                return;
            }
            for (int i = ioo.rankmanager.BigR_Rank[instance].rank.Count - 1; i >= 0; i--)
            {
                if (ioo.rankmanager.BigR_Rank[instance].rank[i].roleid == ioo.roleAttrManager.roleid)
                {
                    this.BigR_Rank_id = ioo.rankmanager.BigR_Rank[instance].rank[i].rankno;
                }
                this.Show_Rank.Add(ioo.rankmanager.BigR_Rank[instance].rank[i]);
            }
        }
        else if (ranktype == 8)
        {
            List<msg_class.houserecommend> recommends = ioo.improveManager.Recommends;
            if (recommends.Count == 0)
            {
                return;
            }
            this.Show_Recommend = recommends;
        }
        else if (ranktype == ARENA_RANK_TYPE)
        {
            List<msg_class.arena_list> list = ioo.ArenaManager.RankList;
            if (list.Count == 0)
            {
                return;
            }
            this.Show_ArenaRankList = list;
        }
        int rowCount;
        if (ranktype == 8)
        {
            rowCount = this.Show_Recommend.Count;
        }
        else
        {
            rowCount = this.Show_Rank.Count;
        }
        // At most ten row objects are made and UIWrapContent recycles them while scrolling. Below
        // ten, the count of the current type's list is used instead, so 7 rank entries give 7 rows
        // and 15 give 10.
        if (rowCount >= 10)
        {
            rowCount = 10;
        }
        else if (ranktype == 8)
        {
            rowCount = this.Show_Recommend.Count;
        }
        else if (ranktype == ARENA_RANK_TYPE)
        {
            rowCount = this.Show_ArenaRankList.Count;
        }
        else
        {
            rowCount = this.Show_Rank.Count;
        }
        // Lists of four or fewer entries fit without scrolling, so the scroll view is disabled.
        if (this.Show_Rank.Count <= 4 && ranktype != 8 && ranktype != ARENA_RANK_TYPE)
        {
            this.view = this.UIScrollView_Game.gameObject.GetComponent<UIScrollView>();
            this.view.enabled = false;
        }
        if (this.Show_Recommend.Count <= 4 && ranktype == 8)
        {
            this.view = this.UIScrollView_Game.gameObject.GetComponent<UIScrollView>();
            this.view.enabled = false;
        }
        if (this.Show_ArenaRankList.Count <= 4 && ranktype == ARENA_RANK_TYPE)
        {
            this.view = this.UIScrollView_Game.gameObject.GetComponent<UIScrollView>();
            this.view.enabled = false;
        }
        for (int i = 0; i < rowCount; i++)
        {
            GameObject row = UnityEngine.Object.Instantiate(this.Game) as GameObject;
            row.SetActive(true);
            row.transform.parent = this.Game_parent.transform;
            row.transform.localScale = Vector3.one;
            row.transform.localPosition = Vector3.zero;
        }
        // Orders the new rows by their object names before the wrap content places them.
        this.Game_parent.GetComponent<UIWrapContent>().SortAlphabetically();
        if (ranktype == 8)
        {
            // UIWrapContent counts real indices from 0 down to minIndex, and itemInitialize
            // negates them. With 25 entries minIndex is -24, and real index -24 maps to entry 24.
            this.Game_parent.GetComponent<UIWrapContent>().minIndex = -(this.Show_Recommend.Count - 1);
        }
        else if (ranktype == ARENA_RANK_TYPE)
        {
            this.Game_parent.GetComponent<UIWrapContent>().minIndex = -(this.Show_ArenaRankList.Count - 1);
        }
        else
        {
            this.Game_parent.GetComponent<UIWrapContent>().minIndex = -(this.Show_Rank.Count - 1);
        }
        this.Game_parent.GetComponent<UIWrapContent>().onInitializeItem += new UIWrapContent.OnInitializeItem(this.itemInitialize);
    }

    /// <summary>
    /// UIWrapContent callback; real indices run 0, -1, -2 and so on, so negating them gives list
    /// positions 0, 1, 2.
    /// </summary>
    private void itemInitialize(GameObject row, int wrapIndex, int realIndex)
    {
        int index = -realIndex;
        this.Rank_setItem(index, row);
    }

    /// <summary>
    /// Fills one row from the list chosen by rankType and passes the entry and the row to the Lua
    /// function Rank_Show. Indices at or past the list's end hide the row instead.
    /// </summary>
    private void Rank_setItem(int index, GameObject row)
    {
        row.SetActive(true);
        int count = 0;
        if (this.rankType == 8)
        {
            count = this.Show_Recommend.Count;
        }
        else if (rankType == ARENA_RANK_TYPE)
        {
            count = this.Show_ArenaRankList.Count;
        }
        else
        {
            count = this.Show_Rank.Count;
        }
        if (index >= count)
        {
            row.gameObject.SetActive(false);
            // Re-sorting after hiding lets the wrap content reposition the rows that remain.
            this.Game_parent.GetComponent<UIWrapContent>().SortAlphabetically();
        }
        else if (this.rankType == 8)
        {
            row.name = "Item+" + this.Show_Recommend[index].roleid;
            msg_class.houserecommend data = this.Show_Recommend[index];
            LuaManager._instance.CallMethodLua("Rank_Show", "PanelSeniority", new object[]
            {
                data,
                row
            });
        }
        else if (this.rankType == ARENA_RANK_TYPE)
        {
            msg_class.arena_list data = this.Show_ArenaRankList[index];
            if (data!=null)
              {
                // Arena rows are named by their 1-based place, so index 0 becomes "1".
                row.name = (index + 1).ToString();
                LuaManager._instance.CallMethodLua("Rank_Show", "PanelSeniority", new object[]
                {
                    data,
                    row
                });
              }
        }
        else
        {
            row.name = "Item_" + this.Show_Rank[index].roleid;
            msg_class.rank data = this.Show_Rank[index];
            LuaManager._instance.CallMethodLua("Rank_Show", "PanelSeniority", new object[]
            {
                data,
                row
            });
        }
    }

    /// <summary>
    /// Replaces the current view with a clone of Chapt_Game and builds one header row plus one row
    /// per level of the chapter. The chapter key is written as "{chapteid,type}", so chapter 3 with
    /// type 1 reads the entry "{3,1}".
    /// </summary>
    public void ChaptPass(int chapteid, int type)
    {
        if (this.UIScrollView_Game != null && this.UIScrollView_Game.gameObject != null)
        {
            NGUITools.Destroy(this.UIScrollView_Game.gameObject);
            this.UIScrollView_Game = null;
        }
        this.UIScrollView_Game = (UnityEngine.Object.Instantiate(this.Chapt_Game.gameObject) as GameObject);
        this.UIScrollView_Game.gameObject.transform.parent = this.Scroll_Parent;
        this.UIScrollView_Game.transform.localPosition = Vector3.zero;
        this.UIScrollView_Game.transform.localScale = Vector3.one;
        this.UIScrollView_Game.gameObject.SetActive(true);
        GameObject scoreRank = this.UIScrollView_Game.transform.Find("ScoreRank").gameObject;
        string key = "{" + chapteid + "," + type + "}";
        List<int> pass_type = ioo.protoManager.ChapteType.get(key).pass_type;
        this.chapte_ALLScore = this.ALLChapteScore(pass_type);
        List<Rank> list = ioo.rankmanager.MyLoacelInfo(key);
        // Starting at -1 adds the header row, which Lua fills through Zor_chapter with the chapter
        // id; each later row gets a level id from pass_type.
        for (int i = -1; i < pass_type.Count; i++)
        {
            GameObject row = UnityEngine.Object.Instantiate(this.Chapt) as GameObject;
            row.transform.parent = scoreRank.transform;
            row.transform.localPosition = Vector3.zero;
            row.transform.localScale = Vector3.one;
            row.gameObject.SetActive(true);
            if (i == -1)
            {
                LuaManager._instance.CallMethodLua("Zor_chapter", "PanelSeniority", new object[]
                {
                    row,
                    chapteid
                });
            }
            else
            {
                LuaManager._instance.CallMethodLua("NoPass_score", "PanelSeniority", new object[]
                {
                    row,
                    pass_type[i]
                });
                // Each local record whose instanceid matches the row's level fills that row
                // through Ben_chapter. Records with instanceid 0 call Chapt_Score for every level
                // row, so with 5 levels each such record is sent 5 times.
                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].a.instanceid != 0u)
                    {
                        if ((int)list[j].a.instanceid == pass_type[i])
                        {
                            LuaManager._instance.CallMethodLua("Ben_chapter", "PanelSeniority", new object[]
                            {
                                list[j],
                                row.gameObject,
                                pass_type[i]
                            });
                        }
                    }
                    else if (list[j].a.instanceid == 0u)
                    {
                        LuaManager._instance.CallMethodLua("Chapt_Score", "PanelSeniority", new object[]
                        {
                            list[j].a.score
                        });
                    }
                }
            }
        }
    }

    /// <summary>
    /// Takes the last two decimal digits of an id: 10305 gives "05", which parses to 5. Ids with
    /// two digits or fewer are parsed whole, so 12 stays 12.
    /// </summary>
    public int PassID(int id)
    {
        string idText = id.ToString();
        string lastTwoDigits = idText;
        if (idText.Length - 2 > 0)
        {
            lastTwoDigits = idText.Substring(idText.Length - 2, 2);
        }
        return int.Parse(lastTwoDigits);
    }

    /// <summary>
    /// Adds up the stored scores of the given levels; levels without info count as 0.
    /// </summary>
    private int ALLChapteScore(List<int> Myscore)
    {
        int total = 0;
        for (int i = 0; i < Myscore.Count; i++)
        {
            total += this.GetLever_Score(Myscore[i]);
        }
        return total;
    }

    /// <summary>
    /// Returns the level's stored score cast from uint to int, or 0 when GetLevelInfo returns null.
    /// </summary>
    public int GetLever_Score(int passid)
    {
        if (ioo.gameLevelMgr.GetLevelInfo(passid) != null)
        {
            uint score = ioo.gameLevelMgr.GetLevelInfo(passid).score;
            return (int)score;
        }
        return 0;
    }

    /// <summary>
    /// Same sum as ALLChapteScore, but first looks up the level list by a chapter key string.
    /// </summary>
    public int chapteScore(string id)
    {
        int total = 0;
        List<int> pass_type = ioo.protoManager.ChapteType.get(id).pass_type;
        for (int i = 0; i < pass_type.Count; i++)
        {
            total += this.GetLever_Score(pass_type[i]);
        }
        return total;
    }

    /// <summary>
    /// Returns the next hint from the list for Tasktype, wrapping back to 0 after the last one, or
    /// null for an unknown type. Types 3 and up all share the index Task_type_Fong_3, so switching
    /// type carries its position over; an index past the end of the new list starts again at 0.
    /// </summary>
    public string FontText(int Tasktype)
    {
        string result = null;
        // Type to list key: 1 uses 1, 2 uses 7, 3 and 4 use 8, 5 uses 9 or 10, 6 and 7 use 11, 8
        // uses 12, and the arena type uses ARENA_RANDOM_ID.
        if (Tasktype == 1)
        {
            List<int> listid = ioo.protoManager.Porto_Fontlist.get(1).listid;
            // Unlike the shared index, this index is never checked against the list's length
            // before use.
            if (this.Task_type_Fong_1 == listid.Count - 1)
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_1]).character;
                this.Task_type_Fong_1 = 0;
            }
            else
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_1]).character;
                this.Task_type_Fong_1++;
            }
        }
        else if (Tasktype == 2)
        {
            List<int> listid = ioo.protoManager.Porto_Fontlist.get(7).listid;
            if (this.Task_type_Fong_2 == listid.Count - 1)
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_2]).character;
                this.Task_type_Fong_2 = 0;
            }
            else
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_2]).character;
                this.Task_type_Fong_2++;
            }
        }
        else if (Tasktype == 4 || Tasktype == 3)
        {
            List<int> listid = ioo.protoManager.Porto_Fontlist.get(8).listid;
            if (this.Task_type_Fong_3 >= listid.Count)
            {
                this.Task_type_Fong_3 = 0;
            }
            if (this.Task_type_Fong_3 == listid.Count - 1)
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                this.Task_type_Fong_3 = 0;
            }
            else
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                this.Task_type_Fong_3++;
            }
        }
        else if (Tasktype == 5)
        {
            // With any other Gril_Ask value the shared index is left unchanged and the method
            // returns null.
            if (this.Gril_Ask == 1)
            {
                List<int> listid = ioo.protoManager.Porto_Fontlist.get(9).listid;
                if (this.Task_type_Fong_3 >= listid.Count)
                {
                    this.Task_type_Fong_3 = 0;
                }
                if (this.Task_type_Fong_3 == listid.Count - 1)
                {
                    result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                    this.Task_type_Fong_3 = 0;
                }
                else
                {
                    result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                    this.Task_type_Fong_3++;
                }
            }
            else if (this.Gril_Ask == 2)
            {
                List<int> listid = ioo.protoManager.Porto_Fontlist.get(10).listid;
                if (this.Task_type_Fong_3 >= listid.Count)
                {
                    this.Task_type_Fong_3 = 0;
                }
                if (this.Task_type_Fong_3 == listid.Count - 1)
                {
                    result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                    this.Task_type_Fong_3 = 0;
                }
                else
                {
                    result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                    this.Task_type_Fong_3++;
                }
            }
        }
        else if (Tasktype == 6)
        {
            List<int> listid = ioo.protoManager.Porto_Fontlist.get(11).listid;
            if (this.Task_type_Fong_3 >= listid.Count)
            {
                this.Task_type_Fong_3 = 0;
            }
            if (this.Task_type_Fong_3 == listid.Count - 1)
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                this.Task_type_Fong_3 = 0;
            }
            else
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                this.Task_type_Fong_3++;
            }
        }
        else if (Tasktype == 7)
        {
            List<int> listid = ioo.protoManager.Porto_Fontlist.get(11).listid;
            if (this.Task_type_Fong_3 >= listid.Count)
            {
                this.Task_type_Fong_3 = 0;
            }
            if (this.Task_type_Fong_3 == listid.Count - 1)
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                this.Task_type_Fong_3 = 0;
            }
            else
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                this.Task_type_Fong_3++;
            }
        }
        else if (Tasktype == 8)
        {
            List<int> listid = ioo.protoManager.Porto_Fontlist.get(12).listid;
            if (this.Task_type_Fong_3 >= listid.Count)
            {
                this.Task_type_Fong_3 = 0;
            }
            if (this.Task_type_Fong_3 == listid.Count - 1)
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                this.Task_type_Fong_3 = 0;
            }
            else
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                this.Task_type_Fong_3++;
            }
        }else if (Tasktype == ARENA_RANK_TYPE)
        {
            List<int> listid = ioo.protoManager.Porto_Fontlist.get(ARENA_RANDOM_ID).listid;
            if (this.Task_type_Fong_3 >= listid.Count)
            {
                this.Task_type_Fong_3 = 0;
            }
            if (this.Task_type_Fong_3 == listid.Count - 1)
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                this.Task_type_Fong_3 = 0;
            }
            else
            {
                result = ioo.protoManager.ProtoLanguageMgrTable.get(listid[this.Task_type_Fong_3]).character;
                this.Task_type_Fong_3++;
            }
        }
        return result;
    }

    /// <summary>
    /// Bubble-sorts the list in place and returns the same list object. The order is descending by
    /// houselevel, then by praisenum, then by rolelevel. Each pass moves the lowest remaining entry
    /// to the end, so the inner range shrinks by one per pass. Only strictly lower entries are
    /// swapped, so full ties keep their order; house levels [2, 5] become [5, 2].
    /// </summary>
    private List<msg_class.houserecommend> PaiXu(List<msg_class.houserecommend> list)
    {
        int unsortedLength = list.Count;
        for (int i = 1; i < list.Count; i++)
        {
            unsortedLength--;
            for (int j = 0; j < unsortedLength; j++)
            {
                if (list[j].houselevel < list[j + 1].houselevel)
                {
                    msg_class.houserecommend value = list[j];
                    list[j] = list[j + 1];
                    list[j + 1] = value;
                }
                else if (list[j].houselevel == list[j + 1].houselevel)
                {
                    if (list[j].praisenum < list[j + 1].praisenum)
                    {
                        msg_class.houserecommend value = list[j];
                        list[j] = list[j + 1];
                        list[j + 1] = value;
                    }
                    else if (list[j].praisenum == list[j + 1].praisenum)
                    {
                        if (list[j].rolelevel < list[j + 1].rolelevel)
                        {
                            msg_class.houserecommend value = list[j];
                            list[j] = list[j + 1];
                            list[j + 1] = value;
                        }
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Returns the name of the first recommend entry with this role id, or null when none matches.
    /// </summary>
    public string GetRoleName(long roleid)
    {
        foreach (msg_class.houserecommend current in this.Show_Recommend)
        {
            if (current.roleid == roleid)
            {
                return current.rolename;
            }
        }
        return null;
    }
    
    /// <summary>
    /// Refreshes the arena view in place: it sets minIndex from the arena list's current length and
    /// adds the row handler again. WrapContent then repositions the rows and refills them through
    /// itemInitialize.
    /// </summary>
    public void loadMore()
    {
       this.Game_parent.GetComponent<UIWrapContent>().minIndex = -(this.Show_ArenaRankList.Count - 1);
       this.Game_parent.GetComponent<UIWrapContent>().onInitializeItem += new UIWrapContent.OnInitializeItem(this.itemInitialize);
       this.Game_parent.GetComponent<UIWrapContent>().WrapContent();
    }
}
