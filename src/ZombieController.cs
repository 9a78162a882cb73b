/*
 * Keeps a static reference to the last instance that ran Awake and works out equipment and monster
 * rewards from panelFight state. GetCurEquipID turns the panel's equipment id into a resource id,
 * CutDownHP looks up that item's cutDwonHP value, and MonstorDie grants experience once per
 * monster id.
 */
using UnityEngine;

public class ZombieController : MonoBehaviour
{
    private static ZombieController _instance;
    public static ZombieController instance
    {
        get
        {
            return _instance;
        }
    }

    public int monstorID;

    void Awake()
    {
        _instance = this;
    }

    public int GetCurEquipID()
    {
        int curID = Singleton<panelFight>.instance.curEquipID;
        int curEquipResourceID = 0;
        if (curID == 0 || curID == 1)
        {
            curEquipResourceID = 0;
        }
        else
        {
            // The resource id is the first four decimal digits; e.g. 10230005 gives 1023.
            curEquipResourceID = int.Parse(curID.ToString().Substring(0, 4));
        }
        return curEquipResourceID;
    }

    public int CutDownHP()
    {
        int curEquipResourceID = GetCurEquipID();

        // Stays -1 when ids 0 or 1 mean no item is equipped.
        int cutDownHP = -1;
        if (curEquipResourceID != 0 && curEquipResourceID != 1)
        {
            ProtoitemMessage cutDownhp = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(curEquipResourceID);
            cutDownHP = cutDownhp.cutDwonHP;
        }
        return cutDownHP;
    }

    #region 杀怪攻击杆

    /// <summary>
    /// 怪死亡
    /// </summary>
    public void MonstorDie()
    {
        // The shared haveAddExp list makes the experience slider update only once for each monster
        // id.
        if (!PlayerAnimController.instance.haveAddExp.Contains(monstorID))
        {
            PlayerAnimController.instance.haveAddExp.Add(monstorID);
            Singleton<panelFight>.instance.SetExpSlider(monstorID, 1);
        }
    }

    #endregion
}
