/*
 * Drives fight-screen feedback for the local player: it stacks pooled special score popups,
 * accumulates a floating normal score label, mirrors hero and boss buffs as icons in two UI grids,
 * and applies suit genius bonuses. Score events arrive through the AddScore delegate and combo
 * counts through the static ComboKillNumChange; both are hooked in Awake and unhooked in
 * OnDestroy. Start builds a fixed pool of six special score rows and reads the suit genius entry,
 * which sets the flags the gold and combo handlers check before they touch GeniusProtoData.
 * Special rows are keyed by SpecialScoreType in a dictionary and placed by a shared 1-based row
 * counter that shrinks as rows end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class panelFightFunction : Singleton <panelFightFunction>
{
    /// <summary>
    /// Groups the raw score type codes into six display rows; setSpecialScoreEffect maps each
    /// accepted code to one of these, and codes in the same group share a single row.
    /// </summary>
    public enum SpecialScoreType
    {
        MultiKill_KillStreak = 1,
        Perfect_Nemesis = 2,
        SpecialSkillKill_CritKill = 3,
        Trap_Death = 4,
        CatchAttack_Kill = 5,
        TemaSkill_Kill = 6,
    }
    private const float _SCORE_EFFECT_DURING_TIME = 1.5f;
    /// <summary>
    /// Vertical offset per row, so row 1 sits at y 0, row 2 at -42 and row 3 at -84 under
    /// SpecialScorePos.
    /// </summary>
    private const float _SCORE_EFFECT_STEP_Y_VALUE = -42;
    /// <summary>
    /// Pool size matches the six SpecialScoreType members; since the dictionary holds at most one
    /// row per type, at most six rows are ever taken from the pool at once.
    /// </summary>
    private const int _SCORE_EFFECT_SPECIAL_NUM = 6;
    private const float _HIDE_ATTRACT_EFFECT_DEALY_TIME = 1f;
    private const string _BUFF_RESOURCE_NAME = "BuffIcons";

    public GameObject NormalScoreEffect;

    public GameObject SpecialScorePos;
    public GameObject SpecialScoreObj;
    /// <summary>
    /// Invoked with (scoreType, score, timesValue); addScoreEffect is its only subscriber in this
    /// class.
    /// </summary>
    public System.Action<int, int, int> AddScore;
    /// <summary>
    /// Next free 1-based row; while rows are shown it equals the number of dictionary entries plus
    /// one.
    /// </summary>
    private int _currentSpecialScorePos = 1;
    /// <summary>
    /// At most one live row per type; a repeat event of the same type updates that row instead of
    /// taking a new object.
    /// </summary>
    private Dictionary<SpecialScoreType, SpecialScoreStruct> _dictSpecialScore = new Dictionary<SpecialScoreType,SpecialScoreStruct>();
    /// <summary>
    /// Idle special score objects; rows go back here in SpecialScoreEffectEnd.
    /// </summary>
    private Queue<GameObject> _QueueSpecialScoreObj = new Queue<GameObject>();

    void OnDestroy()
    {
        // A new delegate over the same method compares equal to the one added in Awake, so this
        // removes it; ComboKillNumChange is static and would otherwise keep a reference to this
        // destroyed component.
        AddScore -= new System.Action<int, int, int>(addScoreEffect);
        ComboKillNumChange -= new System.Action<int>(comboKillAddFunction);
        panelFight.On_setCurrentHeroInfo -= new System.Action(setCurrentHeroInfo);
    }

    void Awake()
    {
        // Set in Awake so the instance is available before any Start runs.
        _instance = this;

        AddScore += new System.Action<int, int, int>(addScoreEffect);
        ComboKillNumChange += new System.Action<int>(comboKillAddFunction);
        panelFight.On_setCurrentHeroInfo += new System.Action(setCurrentHeroInfo);
    }
	// Use this for initialization
	void Start () 
    {
        // The label font is set before init, and the label is not shown until the first normal
        // score arrives.
        NormalScoreEffect.gameObject.GetComponent<UILabel>().bitmapFont = ioo.uiManager.GetFontResource("Font_Orange");

        init();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Builds the special score pool first, then reads the suit genius; both run once, from Start.
    /// </summary>
    private void init()
    {
        initSpecialScoreEffect();
        initSuitGenius();
    }

    private void setCurrentHeroInfo()
    {
        setCurrentHeroInfo_Buff();
    }

    #region singlton BUFF Hero
        /// <summary>
        /// Icon lists mirror the children of the two grids so that icons can be found and removed
        /// by buff identity.
        /// </summary>
        List<BuffIcon> list_buffIcon_Hero = new List<BuffIcon>();
        List<BuffIcon> list_buffIcon_Boss = new List<BuffIcon>();
        public UIGrid BuffPos_Hero;
        public UIGrid BuffPos_Boss;

        /// <summary>
        /// Rebuilds only the hero icon list: every current hero icon is destroyed, then each buff
        /// in every entry of DictHeroBuffData is run through SetBuffIcon, which itself chooses hero
        /// grid, boss grid or nothing.
        /// </summary>
        private void setCurrentHeroInfo_Buff()
        {
            for (int i = 0; i < list_buffIcon_Hero.Count; i++)
            {
                list_buffIcon_Hero[i].Destroy();
            }
            list_buffIcon_Hero.Clear();

            foreach (KeyValuePair<ulong, List<BuffData>> item in ioo.BuffManager.DictHeroBuffData)
            {
                foreach (BuffData mData in item.Value)
                {
                    SetBuffIcon(mData);
                    setBuffDurationEffect(mData);
                }
            }
        }
        /// <summary>
        /// Buffs flagged for deletion or with no icon are skipped, as are buffs on any target other
        /// than the main player or the current boss.
        /// </summary>
        public void SetBuffIcon(BuffData mData)
        {
            if (mData.bNeedDelete)
            {
                return;
            }
            if (mData.ProtoBuffAssetData.icon.Count == 0)
            {
                return;
            }

            // The boss branch applies only when BossController exists, so without a boss only
            // main-player buffs get icons.
            if (mData.TargetID == (long)ioo.unitManager.mainPlayer.playerEntityID || (Singleton<panelFight>.instance.BossController !=null && Singleton<panelFight>.instance.BossController.npcEntityId == mData.TargetID))
            {
                // If the icon prefab cannot be loaded, the buff simply gets no icon.
                GameObject obj_buffIcon = ioo.uiManager.autoLoadObj(_BUFF_RESOURCE_NAME, 9);
                if (obj_buffIcon == null)
                {
                    return;
                }

                GameObject go_buffIcon = Instantiate(obj_buffIcon) as GameObject;

                if (mData.TargetID == (long)ioo.unitManager.mainPlayer.playerEntityID)
                {
                    go_buffIcon.transform.parent = BuffPos_Hero.transform;
                    go_buffIcon.transform.localPosition = Vector3.zero;
                    go_buffIcon.transform.localScale = Vector3.one;
                    // Reposition runs after parenting so the grid lays out the new child with the
                    // others.
                    BuffPos_Hero.Reposition();

                    BuffIcon buff_buffIcon = go_buffIcon.GetComponent<BuffIcon>();

                    buff_buffIcon.SetData(mData);

                    list_buffIcon_Hero.Add(buff_buffIcon);
                }
                else
                {
                    go_buffIcon.transform.parent = BuffPos_Boss.transform;
                    go_buffIcon.transform.localPosition = Vector3.zero;
                    go_buffIcon.transform.localScale = Vector3.one;
                    BuffPos_Boss.Reposition();

                    BuffIcon buff_buffIcon = go_buffIcon.GetComponent<BuffIcon>();

                    buff_buffIcon.SetData(mData);

                    list_buffIcon_Boss.Add(buff_buffIcon);
                }
            }
        }
        /// <summary>
        /// Buff duration effects are turned on when the buff is on the main player and off for
        /// every other target; null entries in the effect list are skipped.
        /// </summary>
        private void setBuffDurationEffect(BuffData mData)
        {
            if (mData.bNeedDelete)
            {
                return;
            }
            if (mData.TargetID == (long)ioo.unitManager.mainPlayer.playerEntityID)
            {
                foreach (GameObject go in mData.list_durationEffect)
                {
                    if (go != null)
                    {
                        go.SetActive(true);
                    }
                }
            }
            else
            {
                foreach (GameObject go in mData.list_durationEffect)
                {
                    if (go != null)
                    {
                        go.SetActive(false);
                    }
                }
            }
        }
        /// <summary>
        /// Drops the first icon in each list whose BuffGroupID and proto id both match the given
        /// icon, destroys the given icon, then lays out both grids again; a match in neither list
        /// still destroys the icon.
        /// </summary>
        public void Reposition_BuffUIGrid(BuffIcon obj_needDestroy)
        {
            for (int i = 0; i < list_buffIcon_Hero.Count; i++)
            {
                if (list_buffIcon_Hero[i].BuffGroupID == obj_needDestroy.BuffGroupID && list_buffIcon_Hero[i].ProtoBuffData.id == obj_needDestroy.ProtoBuffData.id)
                {
                    list_buffIcon_Hero.RemoveAt(i);
                    break;
                }
            }

            for (int i = 0; i < list_buffIcon_Boss.Count; i++)
            {
                if (list_buffIcon_Boss[i].BuffGroupID == obj_needDestroy.BuffGroupID && list_buffIcon_Boss[i].ProtoBuffData.id == obj_needDestroy.ProtoBuffData.id)
                {
                    list_buffIcon_Boss.RemoveAt(i);
                    break;
                }
            }

            obj_needDestroy.Destroy();

            BuffPos_Boss.Reposition();
            BuffPos_Hero.Reposition();
        }
    #endregion

    #region genius
    /// <summary>
    /// Stays null when no suit genius is set; every user first checks one of the flags below, which
    /// are only set after this is loaded.
    /// </summary>
    public ProtosuitGenius  GeniusProtoData=null;
    public bool bGenius_AttractGoldCoin = false;
    [HideInInspector]
    public GameObject AttractGoldEffect = null;

    public bool bGenius_ExtraGold = false;
    public bool bGenius_ComboKill = false;
    public static System.Action<int> ComboKillNumChange;
    public static System.Action<int> MutiKillNumChange;

    /// <summary>
    /// A SuitGeniusID of 0 leaves all genius flags false, so the gold and combo handlers return
    /// early.
    /// </summary>
    void initSuitGenius()
    {
        if (ioo.roleAttrManager.SuitGeniusID == 0)
        {
            return;
        }
        GeniusProtoData = ioo.protoManager.ProtoSuitGeniusMgrTable.get(ioo.roleAttrManager.SuitGeniusID);

        // Type 1 creates the attract effect, type 2 enables the extra gold hint, types 11 and 12
        // enable combo rewards; other types set nothing.
        switch ((int)GeniusProtoData.type)
        {
            case 1:
                bGenius_AttractGoldCoin = true;
                GameObject go_attractgold = ioo.efectManager.Get(GeniusProtoData.effectName);
                // The effect is parented to the main player at zero offset and left hidden until
                // ShowAttractGoldEffect turns it on.
                AttractGoldEffect = Instantiate(go_attractgold) as GameObject;
                AttractGoldEffect.transform.parent = ioo.unitManager.mainPlayer.gameObject.transform;
                AttractGoldEffect.transform.localPosition = Vector3.zero;
                AttractGoldEffect.transform.localScale = Vector3.one;
                AttractGoldEffect.SetActive(false);
                break;
            case 2:
                bGenius_ExtraGold = true;
                break;
            case 11:
            case 12:
                bGenius_ComboKill = true;
                break;
            default:
                break;
        }
    }
    #endregion

    #region score

    /// <summary>
    /// Running total shown by the normal score label; it keeps growing while scores arrive and is
    /// cleared in NormalScoreTweenEnd.
    /// </summary>
    private int _normalScoreValue = 0;

    private void initSpecialScoreEffect()
    {
        // All pooled rows start at the origin of SpecialScorePos; their row position is set each
        // time one is taken from the queue.
        for (int i = 0; i < _SCORE_EFFECT_SPECIAL_NUM; i++)
        {
            GameObject go = Instantiate(SpecialScoreObj) as GameObject;
            go.transform.parent = SpecialScorePos.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            _QueueSpecialScoreObj.Enqueue(go);
        }
    }

    /// <summary>
    /// Listed codes go to the special row display; any other code only adds to the normal score
    /// label, and timesValue is ignored there.
    /// </summary>
    private void addScoreEffect(int scoreType, int score, int timesValue)
    {
        switch (scoreType)
        {
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
            case 27:
            case 12:
            case 13:
            case 14:
                setSpecialScoreEffect(scoreType, score, timesValue);
                break;
            case 33:
                setSpecialScoreEffect(scoreType, score, timesValue);
                break;
            case 34:
                setSpecialScoreEffect(scoreType, score, timesValue);
                break;
            default:
                setNormalScoreEffect(score);
                break;
        }
    }

    #region normal score

    /// <summary>
    /// Each new score stops the pending hide timer, snaps the label back to its tween start and
    /// restarts the timer, so the total keeps counting up while scores keep coming within the wait
    /// time.
    /// </summary>
    private void setNormalScoreEffect(int score)
    {
        // The string form is used so it matches the string StartCoroutine below; only one hide
        // timer is pending at a time.
        StopCoroutine("normalScoreEffectCountTime");

        setNormalScoreTween(true);

        _normalScoreValue += score;

        NormalScoreEffect.GetComponent<UILabel>().text = "+" + _normalScoreValue.ToString();

        StartCoroutine("normalScoreEffectCountTime");
    }

    private IEnumerator normalScoreEffectCountTime()
    {
        // Fires only if no further normal score restarted the timer for 1.5 seconds; then the fade
        // and move tweens start.
        yield return new WaitForSeconds(_SCORE_EFFECT_DURING_TIME);

        setNormalScoreTween(false);
    }

    /// <summary>
    /// With bReset true the label is shown, placed at the tween start values and both tweens are
    /// reset and paused; with false both tweens just resume from there.
    /// </summary>
    private void setNormalScoreTween(bool bReset = false)
    {
        if(bReset)
        {
           
            NormalScoreEffect.SetActive(true);

            TweenPosition posComponent = NormalScoreEffect.GetComponent<TweenPosition>();
            TweenAlpha alphaComponent = NormalScoreEffect.GetComponent<TweenAlpha>();
            NormalScoreEffect.transform.localPosition = posComponent.from;
            NormalScoreEffect.GetComponent<UILabel>().alpha = alphaComponent.from;

            posComponent.ResetToBeginning();
            alphaComponent.ResetToBeginning();

            posComponent.enabled = false;
            alphaComponent.enabled = false;
        }
        else
        {
            NormalScoreEffect.GetComponent<TweenPosition>().enabled = true;
            NormalScoreEffect.GetComponent<TweenAlpha>().enabled = true;
        }
    }

    /// <summary>
    /// Public: clears the total and hides the label; until it runs, a new score adds to the
    /// previous total.
    /// </summary>
    public void NormalScoreTweenEnd()
    {
        _normalScoreValue = 0;
        NormalScoreEffect.SetActive(false);
    }

    #endregion

    #region special score

    /// <summary>
    /// One live special row: its group, 1-based row, pooled object, the last raw score code, and
    /// the shown score and count.
    /// </summary>
    public struct SpecialScoreStruct
    {
        public SpecialScoreType type;
        public int position;
        public GameObject obj;

        public int scoreType;
        public int score;
        public int timesValue;
    }

    /// <summary>
    /// Maps the code to its group, then either updates the live row for that group or takes a
    /// pooled object for a new row at the next free position.
    /// </summary>
    private void setSpecialScoreEffect(int scoreType, int scoreValue, int timesValue)
    {
   
        SpecialScoreType type;
        switch (scoreType)
        {
            case 12:
            case 13:
            case 14:
                type = SpecialScoreType.Trap_Death;
                break;
            case 23:
            case 24:
                type = SpecialScoreType.MultiKill_KillStreak;
                break;
            case 22:
            case 27:
                type = SpecialScoreType.Perfect_Nemesis;
                break;
            case 20:
            case 21:
                type = SpecialScoreType.SpecialSkillKill_CritKill;
                break;
            case 33:
                type = SpecialScoreType.CatchAttack_Kill;
                break;
            case 34:
                type = SpecialScoreType.TemaSkill_Kill;
                break;
            default:
                // Codes not handled above are logged and nothing is shown.
                Debug.LogError("Score Type is Wrong !!! ");
                return;
        }

        if (_dictSpecialScore.ContainsKey(type))
        {
            SpecialScoreStruct temp = _dictSpecialScore[type];

            // Kill streak, catch attack and team skill rows show the latest values as sent; the
            // other groups add up. For example two Perfect events of 50 and 30 show "+80" with
            // "x2".
            if (type == SpecialScoreType.MultiKill_KillStreak || type == SpecialScoreType.CatchAttack_Kill || type == SpecialScoreType.TemaSkill_Kill)
            {
                temp.score = scoreValue;
                temp.timesValue = timesValue;
            }
            else
            {
                temp.score += scoreValue;
                temp.timesValue ++;
            }

            // The latest code decides which hint sprite is shown, so codes 22 and 27 can swap the
            // sprite on a shared Perfect_Nemesis row.
            temp.scoreType = scoreType;

            _dictSpecialScore[type] = temp;

            setSpecialScoreObj(temp);
        }
        else
        {
            // Cannot run dry here: a new row is only taken for a group without a live row, and the
            // pool holds one object per group.
            GameObject go = _QueueSpecialScoreObj.Dequeue();

            // Example: with two rows live the counter is 3, so the new row goes to y = 2 * -42 =
            // -84.
            go.transform.localPosition = new Vector3(0, (_currentSpecialScorePos - 1) * _SCORE_EFFECT_STEP_Y_VALUE, 0);

            SpecialScoreStruct structData;
            structData.obj = go;
            structData.position = _currentSpecialScorePos;
            structData.scoreType = scoreType;
            structData.type = type;
            structData.score = scoreValue;
            if (type == SpecialScoreType.MultiKill_KillStreak || type == SpecialScoreType.CatchAttack_Kill || type == SpecialScoreType.TemaSkill_Kill)
            {
                structData.timesValue = timesValue;
            }
            else
            {
                // Accumulating groups count events themselves, starting at one.
                structData.timesValue = 1;
            }

            _dictSpecialScore.Add(type, structData);

            _currentSpecialScorePos++;

            setSpecialScoreObj(structData);
        }
    }

    /// <summary>
    /// Fills the score text, the count text and the hint sprite, stores the row data on the object,
    /// then shows it and starts its timer.
    /// </summary>
    private void setSpecialScoreObj(SpecialScoreStruct data)
    {
        data.obj.GetComponent<SpecialScoreObj>().Score.GetComponent<UILabel>().text = "+" + data.score;
        //数量为1的时候不显示
        if(data.scoreType != 12
            && data.scoreType != 13
            && data.scoreType != 14)
        {
            // The count is hidden for a value of 1 or less, so "x3" appears only from the second
            // or later accumulated event, or when a sent count is above 1.
            if (data.timesValue != 1 && data.timesValue > 0)
            {
                data.obj.GetComponent<SpecialScoreObj>().HintNum.GetComponent<UILabel>().text = "x" + data.timesValue;
            }
            else
            {
                data.obj.GetComponent<SpecialScoreObj>().HintNum.GetComponent<UILabel>().text = string.Empty;
            }
        }
        else
        {
           data.obj.GetComponent<SpecialScoreObj>().HintNum.GetComponent<UILabel>().text = string.Empty;
        }

        if (data.type == SpecialScoreType.Trap_Death)
        {
            // Trap scores are shown with a minus sign: a score of -30 is negated to 30 and shown
            // as "-30".
            int temp = -data.score;
            data.obj.GetComponent<SpecialScoreObj>().Score.GetComponent<UILabel>().text = "-" + temp;
        }
        else
        {
            data.obj.GetComponent<SpecialScoreObj>().Score.GetComponent<UILabel>().text = "+" + data.score;
        }

        // The hint sprite names come from default data entry 1303; if that entry is missing the
        // method returns before the row is activated or its timer started.
        Protodefaultdata mProdefaultdate = ioo.protoManager.Protodefaultdate.get(1303);
        string hintSpriteName = string.Empty;

        if (mProdefaultdate == null)
        {
            return;
        }

        // Each code picks its own index into valueString, codes 13 and 14 share one, and code 33
        // gets no sprite name.
        switch (data.scoreType)
        {
            case 23:
                hintSpriteName = mProdefaultdate.valueString[0];
                break;
            case 24:
                hintSpriteName = mProdefaultdate.valueString[1];
                break;
            case 22:
                hintSpriteName = mProdefaultdate.valueString[2];
                break;
            case 27:
                hintSpriteName = mProdefaultdate.valueString[3];
                break;
            case 21:
                hintSpriteName = mProdefaultdate.valueString[4];
                break;
            case 20:
                hintSpriteName = mProdefaultdate.valueString[5];
                break;
            case 33:
                break;
            case 34:
                hintSpriteName = mProdefaultdate.valueString[6];
                break;
            case 12:
                hintSpriteName = mProdefaultdate.valueString[7];
                break;
            case 13:
            case 14:
                hintSpriteName = mProdefaultdate.valueString[8];
                break;
            default:
                break;
        }

        data.obj.GetComponent<SpecialScoreObj>().HintSprite.spriteName = hintSpriteName;
        data.obj.GetComponent<SpecialScoreObj>().HintSprite.MakePixelPerfect();

        // The struct is copied onto the component; refreshSpecialScorePos writes the updated copy
        // back when the row moves.
        data.obj.GetComponent<SpecialScoreObj>().data = data;

        //时间走完再隐藏
        data.obj.SetActive(true);
        data.obj.GetComponent<SpecialScoreObj>().HintNum.SetActive(true);
        data.obj.GetComponent<SpecialScoreObj>().Score.SetActive(true);

        data.obj.GetComponent<SpecialScoreObj>().StartCountTime();
    }

    /// <summary>
    /// Returns the row to the pool, frees its group, and shifts every row below it up by one.
    /// </summary>
    public void SpecialScoreEffectEnd(SpecialScoreStruct data)
    {
        data.obj.SetActive(false);

        _QueueSpecialScoreObj.Enqueue(data.obj);
        _currentSpecialScorePos--;
        _dictSpecialScore.Remove(data.type);

        // Each group is checked because only the dictionary knows which rows are live and where.
        refreshSpecialScorePos(SpecialScoreType.MultiKill_KillStreak, data.position);
        refreshSpecialScorePos(SpecialScoreType.Perfect_Nemesis, data.position);
        refreshSpecialScorePos(SpecialScoreType.SpecialSkillKill_CritKill, data.position);
        refreshSpecialScorePos(SpecialScoreType.Trap_Death, data.position);
        refreshSpecialScorePos(SpecialScoreType.CatchAttack_Kill, data.position);
        refreshSpecialScorePos(SpecialScoreType.TemaSkill_Kill, data.position);
    }

    /// <summary>
    /// Moves a row up one slot only if it sat below the freed one. Example: rows 1, 2, 3; when row
    /// 2 ends, row 3 becomes row 2 and moves from y -84 to -42.
    /// </summary>
    private void refreshSpecialScorePos(SpecialScoreType type, int freshPos)
    {
        if (_dictSpecialScore.ContainsKey(type))
        {
            SpecialScoreStruct data = _dictSpecialScore[type];

            int pos = data.position;
            if (pos > freshPos)
            {
                data.position = pos - 1;
               
                data.obj.transform.localPosition = new Vector3(0, (data.position - 1) * _SCORE_EFFECT_STEP_Y_VALUE, 0);
                // Written back to both the dictionary and the component because each holds its own
                // struct copy.
                _dictSpecialScore[type] = data;
                data.obj.GetComponent<SpecialScoreObj>().data = data;
            }
        }
    }
    #endregion// end special score
    #endregion

    #region attract gold

    /// <summary>
    /// Does nothing without the genius effect; each call shows it and restarts a one-second hide
    /// timer, so repeated calls within a second keep it visible.
    /// </summary>
    public void ShowAttractGoldEffect()
    {
        if (AttractGoldEffect == null)
        {
            return;
        }

        AttractGoldEffect.SetActive(true);

        StopCoroutine("countAttractEffectTime");

        StartCoroutine("countAttractEffectTime");
    }

    private IEnumerator countAttractEffectTime()
    {
        yield return new WaitForSeconds(_HIDE_ATTRACT_EFFECT_DEALY_TIME);

        AttractGoldEffect.SetActive(false);
    }

    #endregion

    #region extra gold

    private float _HeightAddValue = 0.8f;
    /// <summary>
    /// Shows only the bonus part of the gold: with goldNum 100 and param1 1.5, adjustNum is 150,
    /// truncated to 150, and the hint shows 50.
    /// </summary>
    public void ShowExtraGoldHint(int goldNum)
    {
        if (bGenius_ExtraGold == false)
        {
            return;
        }

        float adjustNum = goldNum * GeniusProtoData.param1;

        int addNum = (int)adjustNum;

        int realAddNum = addNum - goldNum;

        HintLabelData mHintData = new HintLabelData();
        
        Vector3 vec3Pos = ioo.unitManager.mainPlayer.gameObject.transform.position;

        float scale = ioo.unitManager.mainPlayer.gameObject.transform.localScale.y;
        // The hint starts at the top of the player's scaled controller height plus a fixed 0.8
        // units, then is converted to UI space.
        vec3Pos.y += scale * ioo.unitManager.mainPlayer.characterController.height; 

        vec3Pos.y += _HeightAddValue;

        Vector3 posAfter = panelHintHolder.WorldToUI(vec3Pos);

        mHintData.position = posAfter;
        mHintData.type = HintLabelData.HintType.ExtraGold;
        mHintData.flyingPos = HintLabelData.FlyingPos.Top;
        mHintData.contentNum = realAddNum;
        mHintData.targetHeight = ioo.unitManager.mainPlayer.characterController.height;

        panelHintHolder.instance.SetHintLabel_Fight(mHintData);
    }

    #endregion

    #region add hp/angry
    public enum HeroTarget
    {
        Single = 1,
        All_ExceptDeadWeak = 2,
    }
    /// <summary>
    /// Grants a reward each time the combo count reaches a whole multiple of param1. With param1 5,
    /// a combo of 10 gives addTimes 2, while combos of 3 or 7 give nothing.
    /// </summary>
    private void comboKillAddFunction(int comboNum)
    {
        if (bGenius_ComboKill == false)
        {
            return;
        }

        int addTimes = 0;
        int getTimes = (int)GeniusProtoData.param1;

        if (comboNum >= getTimes && comboNum % getTimes == 0)
        {
            addTimes = comboNum / getTimes;
        }
        if (addTimes == 0)
        {
            return;
        }

        HeroTarget mHeroTarget = HeroTarget.Single;

        // param2 of 1 targets only the main player, 2 targets every alive hero that is not weak;
        // other values keep Single.
        if ((int)GeniusProtoData.param2 == 1)
        {
            mHeroTarget = HeroTarget.Single;
        }
        else if ((int)GeniusProtoData.param2 == 2)
        {
            mHeroTarget = HeroTarget.All_ExceptDeadWeak;
        }

        // param3 scales with the number of multiples: param3 200 with addTimes 2 gives 400.
        int addValue = (int)GeniusProtoData.param3;
        addValue *= addTimes;

        // Type 11 adds anger; in Single mode a weak main player gets nothing and the method
        // returns before any hint or effect.
        if (GeniusProtoData.type == 11)
        {
            if (mHeroTarget == HeroTarget.Single)
            {
                for (int i = 0;i < Singleton<panelFight>.instance.ListWeakHeroID.Count;i++)
                {
                    if (ioo.unitManager.mainPlayer.playerEntityID == Singleton<panelFight>.instance.ListWeakHeroID[i])
                    {
                        return;
                    }
                }

                ioo.unitManager.mainPlayer.heroData.curAnger += addValue;
                Singleton<PanelFightCounter>.instance.ShowAngryUIEffect(ioo.unitManager.mainPlayer.playerEntityID);
            }
            else if (mHeroTarget == HeroTarget.All_ExceptDeadWeak)
            {
                List<ulong> listHeroID = getHeroIDExceptDeadWeak();

                for (int i = 0; i < listHeroID.Count; i++)
                {
                    ioo.heroAttrManager.AllHeroData[listHeroID[i]].curAnger += addValue;
                    Singleton<PanelFightCounter>.instance.ShowAngryUIEffect(listHeroID[i]);
                }

                // Refreshes the anger sliders for hero slots 1 to 4 after the group gain.
                for (int i = 1; i <= 4; i++)
                {
                    Singleton<panelFight>.instance.SetAngrySliderState(ioo.roleAttrManager.cur_select_hero_id[i]);
                }
            }

            Singleton<panelFight>.instance.SetCurrentHeroInfo();
            ioo.unitManager.mainPlayer.SetAddAngryHint(addValue);
        
            UnityEngine.GameObject go_efect_angry = ioo.efectManager.GetInstance(GeniusProtoData.effectName);
            go_efect_angry.transform.parent = ioo.unitManager.mainPlayer.gameObject.transform;
            go_efect_angry.transform.localPosition = Vector3.zero;
            go_efect_angry.transform.localScale = Vector3.one;
            go_efect_angry.transform.localEulerAngles = Vector3.one;
            go_efect_angry.SetActive(true);
        }
        else if (GeniusProtoData.type == 12)
        {
            //血量
            if (mHeroTarget == HeroTarget.Single)
            {
                for (int i = 0; i < Singleton<panelFight>.instance.ListWeakHeroID.Count; i++)
                {
                    if (ioo.unitManager.mainPlayer.playerEntityID == Singleton<panelFight>.instance.ListWeakHeroID[i])
                    {
                        return;
                    }
                }

                // For health, addValue is read in ten-thousandths of max HP: 400 gives 0.04, so a
                // hero with 5000 max HP gains 200.
                float fRate = addValue / 10000f;

                int nMaxHpIncrease = (int)(ioo.unitManager.mainPlayer.heroData.hpmax * fRate); 
                ioo.unitManager.mainPlayer.heroData.curHp += nMaxHpIncrease;
     
                Singleton<PanelFightCounter>.instance.ShowHpUIEffect(ioo.unitManager.mainPlayer.playerEntityID);
            }
            else if (mHeroTarget == HeroTarget.All_ExceptDeadWeak)
            {
                List<ulong> listHeroID = getHeroIDExceptDeadWeak();

                for (int i = 0; i < listHeroID.Count; i++)
                {
                    float fRate = addValue / 10000f;

                    int nMaxHpIncrease = (int)(ioo.heroAttrManager.AllHeroData[listHeroID[i]].hpmax * fRate);
                    ioo.heroAttrManager.AllHeroData[listHeroID[i]].curHp += nMaxHpIncrease;

                    Singleton<PanelFightCounter>.instance.ShowHpUIEffect(listHeroID[i]);
                }
            }

            // The main player's slider is refreshed in both modes, from current over max HP.
            Singleton<panelFight>.instance.RefreshHeroHpSlider(ioo.unitManager.mainPlayer.heroData.curHp / (float)ioo.unitManager.mainPlayer.heroData.hpmax);
            Singleton<panelFight>.instance.SetCurrentHeroInfo();
            if (mHeroTarget == HeroTarget.Single)
            {
                // The hint shows addValue / 100 with integer division, so 400 shows as 4.
                ioo.unitManager.mainPlayer.SetAddHpHint((int)(addValue/100), HintLabelData.HintType.AddHp);
            }
            else if(mHeroTarget == HeroTarget.All_ExceptDeadWeak)
            {
                ioo.unitManager.mainPlayer.SetAddHpHint((int)(addValue / 100), HintLabelData.HintType.AddHPPercent);
            }
            
            UnityEngine.GameObject go_efect_hp = ioo.efectManager.GetInstance(GeniusProtoData.effectName);
            go_efect_hp.transform.parent = ioo.unitManager.mainPlayer.gameObject.transform;
            go_efect_hp.transform.localPosition = Vector3.zero;
            go_efect_hp.transform.localScale = Vector3.one;
            go_efect_hp.transform.localEulerAngles = Vector3.one;
            go_efect_hp.SetActive(true);
        }
    }

    /// <summary>
    /// Returns the alive hero ids that are not in the weak list, keeping the alive list's order; an
    /// empty alive list gives an empty result.
    /// </summary>
    private List<ulong> getHeroIDExceptDeadWeak()
    {
        List<ulong> listHeroID = new List<ulong>();
        for (int i = 0; i < Singleton<panelFight>.instance.ListAliveHeroID.Count;i++)
        {
            bool bReduce = false;
            for (int j = 0; j < Singleton<panelFight>.instance.ListWeakHeroID.Count; j++)
            {
                if (Singleton<panelFight>.instance.ListAliveHeroID[i] == Singleton<panelFight>.instance.ListWeakHeroID[j])
                {
                    bReduce = true;
                    break;
                }
            }

            if (!bReduce)
            {
                listHeroID.Add(Singleton<panelFight>.instance.ListAliveHeroID[i]);
            }
        }

        return listHeroID;
    }
    #endregion

    
}
