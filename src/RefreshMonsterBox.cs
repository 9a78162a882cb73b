/*
 * Spawns configured monsters in batches when the player enters a trigger, and reports when all
 * batches are cleared. Initialize turns one Protonpc_Refresh record into the batch list, rolling a
 * chance per monster or, for treasure boxes, picking one monster per batch by weight, and it
 * queues each chosen monster's assets. The first player entry starts BeginRefresh for batch 0.
 * OnDie, driven by the static NpcController.onDie event, counts deaths against the batch's whether
 * value and starts the next batch when the count reaches zero. OnCurrentBatchStart fires on entry
 * and OnCurrentBatchOver fires once, after the last batch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// One spawn wave: the entity ids chosen for it, plus whether, the number of deaths that ends the
/// wave.
/// </summary>
public class BatchInfo
{
    /// <summary>
    /// 0.不是selectnpc，1.是，是为了重写boss死亡判定
    /// </summary>
    public bool isSpaceNpc;
    public List<long> monsters = new List<long>();
    public int whether;
}
public class RefreshMonsterBox : MonoBehaviour
{
    public int currentBatch;
    /// <summary>
    /// Deaths still needed to end the current batch; it is loaded from whether when the batch
    /// starts spawning.
    /// </summary>
    public int surplusNpcCount;

    public List<BatchInfo> batch = new List<BatchInfo>();

    public Action<RefreshMonsterBox> OnCurrentBatchStart;
    public Action<RefreshMonsterBox> OnCurrentBatchOver;
    /// <summary>
    /// Set once OnCurrentBatchOver has fired; after that OnDie ignores deaths.
    /// </summary>
    bool isRefreshOver;
    /// <summary>
    /// Makes the trigger start spawning only on the first player entry.
    /// </summary>
    bool isEnter;
    bool isBoosAreaBox;
    bool isTreasureMonster;

    List<long> bossAreaAllId = new List<long>();

    public void Initialize(Protonpc_Refresh data)
    {
        Protoinstance_level currLevel = ioo.protoManager.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
        bool is128Level = CameraController.instance.changeLeveCamera.currentLevel != null && CameraController.instance.changeLeveCamera.currentLevel.puzzle.Count >= 3;

        // Treasure records pick one weighted monster per batch; all other records roll for each
        // monster independently.
        if (data.isTreasureMonster > 0)
        {
            InitializeTreasure(data);
            return;
        }
        else
            InitializeOther(data);
    }

    /// <summary>
    /// Uses the same per-monster roll as InitializeOther, but also adds each chosen id to the unit
    /// manager's deleteID list.
    /// </summary>
    private void InitializeTreasureBox(Protonpc_Refresh data)
    {
        // npc_entity, npcRefreshProbability and npcWhether are parallel lists, and after splitting
        // on '_' each entity id pairs with the probability at the same position.
        for (int i = 0; i < data.npc_entity.Count; i++)
        {
            BatchInfo info = new BatchInfo();

            string[] str = data.npc_entity[i].Split('_');
            string[] prob = data.npcRefreshProbability[i].Split('_');
            info.whether = int.Parse(data.npcWhether[i]);
            for (int j = 0; j < str.Length; j++)
            {
                // Range with integer bounds excludes the upper bound, so r runs from 1 to 100. A
                // probability of 100 always spawns, 0 never does, and 30 spawns when r is 30 or
                // less, a 30% chance; a batch can end up with no monsters.
                int r = UnityEngine.Random.Range(1, 101);
                if (int.Parse(prob[j]) >= r)
                {
                    long npcEntityId = long.Parse(str[j]);
                    info.monsters.Add(npcEntityId);
                    ioo.unitManager.deleteID.Add(npcEntityId);
                    LoadNpc(npcEntityId);
                }
            }
            batch.Add(info);
        }
    }
    private void InitializeOther(Protonpc_Refresh data)
    {
        // Boss-area boxes clear the unit manager's boss-area NPCs when the player enters.
        isBoosAreaBox = data.isBossAreaMonster > 0;

        for (int i = 0; i < data.npc_entity.Count; i++)
        {
            BatchInfo info = new BatchInfo();

            string[] str = data.npc_entity[i].Split('_');
            string[] prob = data.npcRefreshProbability[i].Split('_');
            info.whether = int.Parse(data.npcWhether[i]);
            for (int j = 0; j < str.Length; j++)
            {
                int r = UnityEngine.Random.Range(1, 101);
                if (int.Parse(prob[j]) >= r)
                {
                    long npcEntityId = long.Parse(str[j]);
                    info.monsters.Add(npcEntityId);
                    LoadNpc(npcEntityId);
                }
            }
            batch.Add(info);
        }
    }
    private void InitializeTreasure(Protonpc_Refresh data)
    {
        Protoinstance_level levelInfo = ioo.protoManager.Protoinstance_levelMgrTable.get(ioo.gameLevelMgr.CurrentGameLevelID);

        // Outside level types 31 to 34, treasure monsters appear only once the current level's
        // ordinary stage is passed; otherwise no batches are built and the box has nothing to
        // spawn.
        if (levelInfo.type != 31 && levelInfo.type != 33 && levelInfo.type != 34 && levelInfo.type != 32)
        {//未通关，无刷怪
            if (CameraController.instance.changeLeveCamera.currentLevel == null)
            {
                return;
            }
            bool passGame = CameraController.instance.changeLeveCamera.currentLevel.passOrdinaryLevel;
            if (!passGame)
            {
                return;
            }
        }

        for (int i = 0; i < data.npc_entity.Count; i++)
        {
            BatchInfo info = new BatchInfo();

            string[] ids = data.npc_entity[i].Split('_');
            string[] probs = data.npcRefreshProbability[i].Split('_');
            info.whether = int.Parse(data.npcWhether[i]);

            // Ids within one entry must be distinct, because Dictionary.Add throws on a repeated
            // key.
            System.Collections.Generic.Dictionary<long, int> probability = new Dictionary<long, int>();

            for (long m = 0; m < ids.Length; m++)
            {
                probability.Add(long.Parse(ids[m]), int.Parse(probs[m]));
            }

            // The last listed id is the fallback when the weighted pick finds nothing.
            long taegetMonster = Choose(probability, long.Parse(ids[ids.Length - 1]));

            info.monsters.Add(taegetMonster);//生成随机怪物
            ioo.unitManager.deleteID.Add(taegetMonster);
            LoadNpc(taegetMonster);

            batch.Add(info);
        }
    }
    /// <summary>
    /// Works like InitializeTreasure without the level check, and every batch it builds is flagged
    /// isSpaceNpc.
    /// </summary>
    private void InitializeSpaceNpc(Protonpc_Refresh data)
    {
        isBoosAreaBox = data.isBossAreaMonster > 0;

        for (int i = 0; i < data.npc_entity.Count; i++)
        {
            BatchInfo info = new BatchInfo();

            string[] ids = data.npc_entity[i].Split('_');
            string[] probs = data.npcRefreshProbability[i].Split('_');
            info.whether = int.Parse(data.npcWhether[i]);

            System.Collections.Generic.Dictionary<long, int> probability = new Dictionary<long, int>();

            for (long m = 0; m < ids.Length; m++)
            {
                probability.Add(long.Parse(ids[m]), int.Parse(probs[m]));
            }

            long taegetMonster = Choose(probability, long.Parse(ids[ids.Length - 1]));

            info.monsters.Add(taegetMonster);//生成随机怪物
            info.isSpaceNpc = true;
            ioo.unitManager.deleteID.Add(taegetMonster);
            LoadNpc(taegetMonster);

            batch.Add(info);
        }
    }
    /// <param name="defaultValue">概率失误时给的默认值</param>
    private long Choose(Dictionary<long, int> probs, long defaultValue)
    {
        //计算总概率
        float total = 0;
        // Weights need not sum to 100; for {A:20, B:30, C:50} the total is 100.
        foreach (KeyValuePair<long, int> elem in probs)
        {
            total += elem.Value;
        }

        //随机生成一个总概率内的值
        float randomPoint = UnityEngine.Random.value * total;

        //循环遍历概率集合，如果随机出的值小于当前总和，则返回对应信息的ID，否则对随机值进行递减处理
        foreach (KeyValuePair<long, int> elem in probs)
        {
            // Each entry claims a slice as wide as its weight. A randomPoint of 45 is not below
            // 20, so it drops to 25, which is below 30, and B is returned. The enumeration order
            // does not change the odds.
            if (randomPoint < elem.Value)
            {
                return elem.Key;
            }
            else
            {
                randomPoint -= elem.Value;
            }
        }

        // Reached when randomPoint equals the total, since Random.value can return 1, or when
        // every weight is zero.
        return defaultValue;//保命用的 概率失误的情况下，你设置的默认值
    }

    /// <summary>
    /// 场景加在此怪物所需资源
    /// </summary>
    private void LoadNpc(long entityID)
    {
        // Requests the monster's model prefab and preloads its skill effects, so both are asked
        // for before the monster is created.
        ioo.resourcesManager.AddAssetOnMainThread(ioo.protoManager.ProtoNpc_ObjcetMgrTable.get(entityID).npc_modelName, AssetType.Monster, AssetExtension.prefab);

        Singleton<UnitManager>.instance.preloadSkillEffectNpcAssetbundle(ioo.protoManager.ProtoNpc_ObjcetMgrTable.get(entityID).protoid);
    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            if (isEnter) return;
            isEnter = true;
            currentBatch = 0;
            if (OnCurrentBatchStart != null)
            {
                OnCurrentBatchStart(this);
            }
            if (isBoosAreaBox && !isTreasureMonster) ioo.unitManager.DestoryNpcByBOSSArea();

            // Once the level has ended, entering still fires OnCurrentBatchStart but spawns
            // nothing.
            if (!ioo.gameLevelMgr.bLevelEnd)
            {
                StartCoroutine(BeginRefresh());
            }
        }
    }

    private IEnumerator BeginRefresh()
    {
        // A currentBatch past the end falls back to the last batch; with an empty list the index
        // is -1, but the block below is skipped.
        int m_currentBatch = (currentBatch >= batch.Count ? batch.Count - 1 : currentBatch);//防止数组越界

        if (batch.Count > 0)
        {
            surplusNpcCount = batch[m_currentBatch].whether;
            for (int i = 0; i < batch[m_currentBatch].monsters.Count; i++)
            {
                // Each monster waits for its NPC prototype's createMonsterTime before it appears,
                // so a batch spawns its monsters one after another.
                Protonpc npc = ioo.protoManager.ProtoNpcMgrTable.get(ioo.protoManager.ProtoNpc_ObjcetMgrTable.get(batch[m_currentBatch].monsters[i]).protoid);

                yield return new WaitForSeconds(npc.createMonsterTime);

                // An entity id that is already alive is logged and not created again, but it stays
                // in the batch list.
                if (!ioo.unitManager.NpcEntityList.ContainsKey(batch[m_currentBatch].monsters[i]))
                {
                    ioo.unitManager.CreateNpcByEntityId(batch[m_currentBatch].monsters[i]);
                }
                else
                {
                    UnityEngine.Debug.LogError("添加重复的实体ID:" + batch[m_currentBatch].monsters[i]);
                }
                yield return 0;
            }
        }
        // This covers batches that need no deaths. With whether at 0 on the last batch, or with an
        // empty batch list where currentBatch 0 is not below -1, the box reports completion as
        // soon as spawning ends.
        if (!isRefreshOver && surplusNpcCount <= 0 && currentBatch >= batch.Count - 1)
        {
            if (OnCurrentBatchOver != null)
            {
                OnCurrentBatchOver(this);
            }
            isRefreshOver = true;
        }
    }

    void OnEnable()
    {
        // The event is static, so the handler is removed on disable to keep disabled or destroyed
        // boxes from receiving deaths.
        NpcController.onDie += OnDie;
    }
    void OnDisable()
    {
        NpcController.onDie -= OnDie;
    }

    void OnDie(NpcController obj)
    {
        if (!isEnter)
        {
            return;
        }
        if (isRefreshOver) return;

        // A matched slot is set to 0 so the same entity cannot be counted twice.
        for (int i = 0; i < batch[currentBatch].monsters.Count; i++)
        {
            if (batch[currentBatch].monsters[i] == obj.npcEntityId)
            {
                batch[currentBatch].monsters[i] = 0;
                surplusNpcCount--;
                break;
            }
        }

        // This check runs after every reported death, matched or not, so a batch whose count is
        // already zero advances on the next death.
        if (surplusNpcCount <= 0)
        {
            currentBatch++;
            if (currentBatch < batch.Count)
            {
                if (!ioo.gameLevelMgr.bLevelEnd)
                {
                    StartCoroutine(BeginRefresh());
                }
            }
            // After the final batch, currentBatch equals batch.Count; completion is reported here
            // and isRefreshOver stops any further indexing into batch.
            if (currentBatch >= batch.Count)
            {
                if (OnCurrentBatchOver != null)
                {
                    OnCurrentBatchOver(this);
                }
                isRefreshOver = true;
            }

        }
    }
}
