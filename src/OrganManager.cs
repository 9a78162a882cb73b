/*
 * Holds the organ the main player is on, with its parameter, and a registry of scene push boxes
 * keyed by their GameObject. Boxes are registered through AddPushBoxGameObject. getCurBoxClass
 * returns the registered box whose object name equals curPushBoxObjName, but only while curOrganId
 * is the push-box organ. reset clears both the organ and the registry.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The organ (trap or device) the main player is on, as an OrganTypeID value, and the push boxes of the scene.
/// </summary>
public class OrganManager : Singleton<OrganManager>, IManagerBase
{
    public const int _NO_ORGAN = OrganTypeID.None;
    public const int _ORGAN_ICE = OrganTypeID.IceGround;
    public const int _ORGAN_SAND = OrganTypeID.SandGround;
    public const int _ORGAN_FALL = OrganTypeID.FallOrgan;
    public const int _ORGAN_TIGER = OrganTypeID.SpikeOrgan;
    public const int _ORGAN_CLIMB = OrganTypeID.SpecialLadder;

    /// <summary>Organ ids of guide scenes: the sand and snow floors, and the NPC-hit town.</summary>
    public enum GUILD_ID
    {
        NPC_HIT = 1,
        XUE_YU = OrganTypeID.IceGround,
        BREAK_SAND_2 = OrganTypeID.SandGround,
    }

    public int curOrganId;
    public int curOrganParam;
    public string curIceGroundName;
    public string curSandGroundName;
    public string curPushBoxObjName;
    Dictionary<GameObject, PushBox> pushBoxes = new Dictionary<GameObject, PushBox>();

    void Awake()
    {
        Singleton<OrganManager>._instance = this;
    }

    public void reset()
    {
        cleanCurOrganId();
        pushBoxes.Clear();
    }

    public void setOrganIdAndParam(int organId, int param)
    {
        curOrganId = organId;
        curOrganParam = param;
    }

    public void cleanCurOrganId()
    {
        // The parameter is zeroed together with the id, so no earlier parameter outlives its
        // organ.
        setOrganIdAndParam(_NO_ORGAN, 0);
    }

    public bool IsHasActionOrganId()
    {
        return curOrganId != _NO_ORGAN;
    }

    public void AddPushBoxGameObject(GameObject obj, PushBox box)
    {
        // Uses indexer assignment, so registering the same object twice replaces its box instead
        // of throwing.
        pushBoxes[obj] = box;
    }

    public PushBox getPushBoxClassByName()
    {
        foreach (KeyValuePair<GameObject, PushBox> pair in pushBoxes)
        {
            // Unity makes destroyed objects compare equal to null, so they are skipped. If several
            // objects share the name, the first one in enumeration order is returned.
            if (pair.Key != null && pair.Key.name == curPushBoxObjName) return pair.Value;
        }
        return null;
    }

    public PushBox getCurBoxClass()
    {
        return curOrganId == OrganTypeID.PushBox ? getPushBoxClassByName() : null;
    }
}
