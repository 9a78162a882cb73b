using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the editor-side setup for a monster refresh box: the batches with their monsters and spawn
/// chances, the folder and file name for the exported data, the template box name, and the box
/// flags.
/// </summary>
[AddComponentMenu("Organ/RefreshMonsterBox")]
public class RefreshMonsterBoxEditorData : MonoBehaviour
{
    public List<MonsterBatchEditorInfo> _editorBatchNum = new List<MonsterBatchEditorInfo>();

    public string _prefabPath = "Assets/KT_Scene/npcRefreshtxt";
    public string _txtName = "npc_RefreshData";

    public string _boxTemplateName = "RefreshBox_Base";

    public bool isBossAreaMonster;
    public bool deleteLastBatchBoos;

    public bool isTreasureMonstaer;

    public bool isSpaceNpc;
}

/// <summary>
/// One batch, storing masterCount and killCount alongside its list of monsters.
/// </summary>
public class MonsterBatchEditorInfo
{
    public GameObject m_gameobj;//物体本身
    public int masterCount;//怪物兽数量
    public int killCount;//杀死数量
    public List<MonsterEditorInfo> masters = new List<MonsterEditorInfo>();//怪物兽个体
    public bool _foldout = true;
}

public class MonsterEditorInfo
{
    public cehua_create_npc npc_obj;//物体的残余信息
    public GameObject m_GameObject;//物体只是被拖动进来了而已 只是表示有这么个东西

    /// <summary>
    /// Spawn chance in percent, limited to 0 to 100 in the inspector and defaulting to 100.
    /// </summary>
    [Range(0, 100)]
    public float probability = 100;
}
