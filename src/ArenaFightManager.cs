/*
 * Runs one arena match. On scene creation it spawns every fighter from the arena config and groups
 * them by camp. After Begin, it initialises and starts each fighter's AI across successive frames.
 * Fighters use it to look up enemies, camp HP totals and defeat, and they end the match through
 * Win and Fail, which report only for winCampID and only once. A countdown starts once the intro
 * camera path finishes. At zero it pauses every fighter and decides the result by comparing the HP
 * fractions of camps 1 and 2.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class ArenaFightManager : MonoBehaviour
{
    /// <summary>
    /// Drives Unity's global time scale, so it changes the speed of every scaled-time system, not
    /// just this match.
    /// </summary>
    public float CurrentPlaySpeed
    {
        get { return UnityEngine.Time.timeScale; }
        set { UnityEngine.Time.timeScale = value; }
    }

    public bool AutoReleaseSkill
    {
        get { return autoReleaseSkill; }
        // Applies to camp 1 only; if camp 1 has no fighters, the value is not even stored.
        set
        {
            List<ArenaFightController> allControllerByCamp = this[1];
            if (allControllerByCamp == null) return;

            autoReleaseSkill = value;
            for (int i = 0; i < allControllerByCamp.Count; i++)
            {
                allControllerByCamp[i].openAutoSkill = autoReleaseSkill;
            }
        }
    }

    /// <summary>
    /// Holds every fighter in spawn order. Positions in this list are the indices stored per camp
    /// below and the keys GetEnemies returns.
    /// </summary>
    List<ArenaFightController> allController = new List<ArenaFightController>();
    /// <summary>
    /// Maps a camp ID to indices into allController.
    /// </summary>
    Dictionary<int, List<int>> allControllerByCampID = new Dictionary<int, List<int>>();

    /// <summary>
    /// Fired once from Update when the intro camera path has finished, which also marks the match
    /// as begun.
    /// </summary>
    public CameraPathBezierAnimator.AnimationFinishedEventHandler onBegin;
    public System.Action onIniti;
    public System.Action<bool> onWin;
    public System.Action onFail;
    public bool gameOver;
    public bool isBegin;
    /// <summary>
    /// This is the player's camp. Its fighters spawn without opponent hero data, and only this
    /// camp's Win and Fail are reported.
    /// </summary>
    public int winCampID = 1;

    /// <summary>
    /// Sums max HP or current HP over the camp; an unknown camp sums to 0. For example, fighters at
    /// 300/500 and 200/500 give 500 current and 1000 max.
    /// </summary>
    public int this[int camp, bool ismax]
    {
        get
        {
            if (!allControllerByCampID.ContainsKey(camp)) return 0;
            List<int> ids = allControllerByCampID[camp];
            int totalHP = 0;
            for (int i = 0; i < ids.Count; i++)
            {
                if (ismax)
                {
                    totalHP += allController[ids[i]].selfController.heroData.hpmax;
                }
                else
                {
                    totalHP += allController[ids[i]].selfController.heroData.curHp;
                }

            }
            return totalHP;
        }
    }
    /// <summary>
    /// Builds a new list on each call and returns null for an unknown camp.
    /// </summary>
    public List<ArenaFightController> this[int camp]
    {
        get
        {
            if (!allControllerByCampID.ContainsKey(camp)) return null;
            List<int> ids = allControllerByCampID[camp];
            List<ArenaFightController> controllers = new List<ArenaFightController>();
            for (int i = 0; i < ids.Count; i++)
            {
                controllers.Add(allController[ids[i]]);
            }
            return controllers;
        }
    }

    private bool autoReleaseSkill;
    private bool initialize;
    /// <summary>
    /// Match length in seconds, replaced by the config's gameOverTime on Initialize.
    /// </summary>
    public float second = 100f;
    /// <summary>
    /// Seconds left; it counts down only between the end of the camera intro and the end of the
    /// match.
    /// </summary>
    public float timer;

    private CameraPathBezierAnimator cameraPlath;
    private panelPKFight panle;
    private Protoinstance_arena aiData;
    private msg_class.arena_joinpk_s2c.Data playerData;

    void OnEnable()
    {
        panle = GetComponent<panelPKFight>();
        aiData = ioo.ArenaManager.arenaScene;
        playerData = ioo.ArenaManager._data;
        // Initialize runs on each scene creation while this component is enabled; OnDisable
        // unsubscribes it.
        SceneManager.onSceneCreate += Initialize;
        //关闭掉UI拾取物名字
        Singleton<UIManager>.instance.DeleteAllBillboardPanel();
    }

    void OnDisable()
    {
        SceneManager.onSceneCreate -= Initialize;
        if (cameraPlath) cameraPlath.AnimationFinished -= onBegin;
    }

    void OnDestroy()
    {
        for (int i = 0; i < allController.Count; i++)
        {
            if (allController[i].fsm != null)
            {
                allController[i].fsm.Reset();
            }
        }

        ioo.cameraController.camScale.EndScanle();
        ioo.cameraController.camPath.EndDrog();
    }

    public void Initialize(int sceneID, int chunkID)
    {
        // Only the arena chunk sets up a match; other scene loads are ignored.
        if (ioo.mainSceneManager.LastChunkName == "arean")
        {
            Protoinstance_level proto = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(sceneID);
            ioo.gameLevelMgr.CurrentGameLevelID = sceneID;   // the level fought, as the hero hurt formula reads it
            isBegin = false;
            if (proto.bgm_list.Count > 0)
                Singleton<AudioManager>.instance.PlayBackGround(proto.bgm_list[0], true);
            cameraPlath = GameObject.FindGameObjectWithTag("CameraPath").GetComponentInChildren<CameraPathBezierAnimator>();
            gameOver = false;
            // The countdown restarts from the config's time limit.
            second = aiData.gameOverTime;
            timer = second;
            // Fighters are created before onIniti is raised and before initialize lets the
            // countdown run.
            CreatePlayer();
            if (onIniti != null) onIniti();
            initialize = true;
        }
    }

    public void Begin()
    {
        // The steps run one frame apart, so UI and AI setup are spread over several frames.
        StartCoroutine(Init());
    }

    private IEnumerator Init()
    {
        Singleton<UIManager>.instance.AddHintLabelHolder();
        AddBillBoard();

        ioo.uiManager.BAtFightScene = true;
        // yield return 0 resumes on the next frame.
        yield return 0;

        // Each fighter receives this manager before any AI starts.
        InitializeAi();
        yield return 0;

        foreach (Transform item in panle.transform)
        {
            item.gameObject.SetActive(true);
        }
        yield return 0;

        BeginAI();
        yield return 0;

        // Camera zoom and path start last, after all AI is running; Update fires onBegin once the
        // path reports it has played over.
        ioo.cameraController.camScale.BeginScanle(5, 30);
        ioo.cameraController.camPath.BeginDrog(30, 6f, -2.2f, true, true);
    }

    void Update()
    {
        if (onBegin != null && !isBegin && CameraController.instance.camPath.isPlayOver)
        {
            onBegin();
            isBegin = true;
        }

        if (initialize && isBegin && !gameOver)
        {
            timer -= Time.deltaTime;
            timer = Mathf.Max(timer, 0);
            // The timer is clamped at 0 so the check fires on the first frame it runs out. The
            // gameOver flag, set by Win or Fail, ends further checks.
            if (timer <= 0)
            {
                Pause();
                // Compares HP fractions, with a tie counting as a loss. Camp 1 at 300/1000 = 0.3
                // against camp 2 at 500/1000 = 0.5 gives Fail; 0.6 against 0.5 gives Win.
                if ((float)this[1, false] / this[1, true] <= (float)this[2, false] / this[2, true])
                {
                    Fail(winCampID);
                }
                else
                {
                    Win(winCampID);
                }
            }
        }
    }

    void CreatePlayer()
    {
        Vector3[] pos = aiData.birthPoint.ToArray();
        Vector3[] forwards = aiData.birthForward.ToArray();
        int[] ids = aiData.heroID.ToArray();
        int[] aiIDs = aiData.heroAIID.ToArray();
        int[] campIDs = aiData.campID.ToArray();
        ArenaFightController aiController = null;
        HeroData heroData = null;
        int itemID = 0;
        short itemLevel = 0;

        for (int i = 0; i < ids.Length; i++)
        {
            // Opponents take hero data from the join reply; the player's camp gets none here.
            heroData = campIDs[i] == winCampID ? null : GetHeroData(ids[i], ref itemID, ref itemLevel);
            GameObject obj = (GameObject)Instantiate(Resources.Load("Prefab/MainPlayerRoot"));
            obj.transform.position = pos[i];
            obj.transform.forward = forwards[i];
            PlayerController player = obj.AddComponent<PlayerController>();
            // The player's camp looks up cur_select_hero_id by the hero ID; opponents pass 0
            // because their hero data is assigned just after.
            player.init(heroData == null ? ioo.roleAttrManager.cur_select_hero_id[ids[i]] : 0, 0);
            player.Profession = ids[i];
            player.campID = campIDs[i];
            if (heroData != null) { player.heroData = heroData; player.fighter.init(); }   // the fight part reads the opponent's combos
            aiController = obj.AddComponent<ArenaFightController>();
            aiController.selfController = player;

            allController.Add(aiController);

            if (!allControllerByCampID.ContainsKey(aiController.selfController.campID))
                allControllerByCampID.Add(aiController.selfController.campID, new List<int>());
            // The index just added is stored, so the per-camp lists stay valid only while
            // allController is not reordered or shrunk.
            allControllerByCampID[aiController.selfController.campID].Add(allController.Count - 1);

            aiController.aiData = ioo.protoManager.ProtoArenaAIMgrMgrTable.get(aiIDs[i]);

            // campEffect is indexed by spawn slot, like the other config lists, so each must have
            // at least as many entries as heroID.
            GameObject camp = Singleton<EffectManager>.instance.GetInstance(aiData.campEffect[i]);
            camp.transform.parent = aiController.transform;
            camp.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Pause and Play toggle each fighter's pause flag and enable or disable its pet component.
    /// </summary>
    public void Pause()
    {
        for (int i = 0; i < allController.Count; i++)
        {
            allController[i].pause = true;
            if (allController[i].selfController.curOwnerPet) allController[i].selfController.curOwnerPet.enabled = false;
        }
    }

    public void Play()
    {
        for (int i = 0; i < allController.Count; i++)
        {
            allController[i].pause = false;
            if (allController[i].selfController.curOwnerPet) allController[i].selfController.curOwnerPet.enabled = true;
        }
    }

    HeroData GetHeroData(int playerID, ref int petItemID, ref short petLevel)
    {
        msg_class.view_hero viewHero = null;
        int itemID = 0;
        short itemLevel = 0;
        // If several heroes share the ID, the last one found is used.
        playerData.heros.ForEach((heroData) =>
        {
            if (heroData.heroprotoid == playerID)
            {
                viewHero = heroData;
            }
        });
        HeroData data = ioo.heroAttrManager.GetHeroData(viewHero, ref itemID, ref itemLevel);
        petItemID = itemID;
        petLevel = itemLevel;
        // Logs the opponent's name, pet item, outfit ID and combo length with rich-text colours.
        Debug.Log(string.Format("敌方<color=green>{0}</color>魔灵<color=green>{1}</color>时装ID<color=green>{2}</color>连段<color=green>{3}</color>", GetPlayerName(playerID), petItemID, data.clothesID.ToString(), data.lian_zhao));
        return data;
    }

    private void AddBillBoard()
    {
        for (int i = 0; i < allController.Count; i++)
        {
        }
    }


    void InitializeAi()
    {
        for (int i = 0; i < allController.Count; i++)
        {
            allController[i].Initialize(this);
        }
    }

    void BeginAI()
    {
        for (int i = 0; i < allController.Count; i++)
        {
            allController[i].BeginAI();
        }
    }

    public ArenaFightController GetNearEnemy(ArenaFightController self)
    {
        // With one fighter or none there can be no enemy. Otherwise the search skips the fighter
        // itself, its own camp and the dead.
        if (self == null || allController == null || allController.Count <= 1) return null;
        float minDis = 0;
        float dis = 0;
        ArenaFightController targetControl = null;

        for (int i = 0; i < allController.Count; i++)
        {
            if (allController[i].ID == self.ID || allController[i].selfController.campID == self.selfController.campID || allController[i].selfController.state == (int)StateMachine.State.Die) continue;
            dis = Vector3.Distance(self.transform.position, allController[i].transform.position);
            // The first candidate seeds minDis, since the initial 0 would beat every distance; on
            // equal distances the earlier fighter is kept.
            if (targetControl == null)
            {
                targetControl = allController[i];
                minDis = dis;
            }
            else if (dis < minDis)
            {
                targetControl = allController[i];
                minDis = dis;
            }
        }

        return targetControl;
    }

    /// <summary>
    /// The living fighters of the other camps, keyed by their index, as a hit test takes its units.
    /// </summary>
    public Dictionary<long, UnitController> GetEnemies(ArenaFightController self)
    {
        Dictionary<long, UnitController> enemies = new Dictionary<long, UnitController>();
        for (int i = 0; i < allController.Count; i++)
        {
            if (allController[i].selfController.campID == self.selfController.campID || allController[i].selfController.state == (int)StateMachine.State.Die) continue;
            // Keys are the fighters' positions in allController, which are unique, so Add cannot
            // collide.
            enemies.Add(i, allController[i].selfController);
        }
        return enemies;
    }

    public bool CheckFailed(int campID)
    {
        // The camp must have been registered by CreatePlayer, or the dictionary indexer throws. An
        // empty camp counts as failed.
        List<int> ids = allControllerByCampID[campID];

        bool check = true;

        for (int i = 0; i < ids.Count; i++)
        {
            if (allController[ids[i]].selfController.state != (int)StateMachine.State.Die)
            {
                check = false;
            }
        }

        return check;
    }

    public string GetPlayerName(int profession)
    {
        Protohero_create obj;
        // An unknown profession gives an empty name.
        bool result = Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get().TryGetValue(profession, out obj);
        if (result)
        {
            return obj.name;
        }

        return string.Empty;
    }

    public void Win(int campID)
    {
        // Reports for the player's camp only, and only the first time, since gameOver is set
        // before onWin is raised.
        if (campID != winCampID) return;
        if (onWin != null && !gameOver)
        {
            bool win = false;
            // win is true only if camp 1 has fighters and none of them has died; the result is
            // passed to onWin.
            List<ArenaFightController> ids = this[1];
            for (int i = 0; i < ids.Count; i++)
            {
                if (ids[i].selfController.state == (int)StateMachine.State.Die)
                {
                    win = false;
                    break;
                }
                else
                {
                    win = true;
                }
            }
            gameOver = true;
            onWin(win);
        }
    }

    public void Fail(int campID)
    {
        // As in Win, only the player's camp counts, only once, and only when a listener is set.
        if (campID != winCampID) return;
        if (onFail != null && !gameOver)
        {
            gameOver = true;
            onFail();
        }
    }
}
