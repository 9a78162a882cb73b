/*
 * Holds the pet's Animator and skinned mesh. On init it plays the pet crystal item's itemEffectId
 * through the fight component and keeps the weapon trails returned, so their mesh objects can be
 * destroyed along with the pet.
 */
using UnityEngine;

public class PetCompPresent : CompPresentRoot
{
    #region 成员属性

    /// <summary>
    /// 角色对象Component
    /// </summary>
    private PetController _controller;

    /// <summary>
    /// 角色模型渲染组件
    /// </summary>
    public SkinnedMeshRenderer render;

    /// <summary>
    /// 主角模型绑定的武器特效脚本
    /// </summary>
    private Xft.XWeaponTrail[] effectWeaponTarilList = null;

    #endregion

    #region 外部接口属性
    /// <summary>
    /// 角色对象Component
    /// </summary>
    public PetController controller
    {
        set { _controller = value; }
        get { return _controller; }
    }
    #endregion

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 在MonoBehavior 中的 init
    /// </summary>
    public override void init()
    {

        // The Animator and renderer are looked up only when no Animator is assigned yet.
        if (anim == null)
        {
            anim = GetComponent<Animator>();
            render = GetComponentInChildren<SkinnedMeshRenderer>();
        }

        ProtoItemInfo protoPetCrystal = ioo.protoManager.ProtoItemInfoMgrTable.get(controller.ProtoID);

        // Needs controller.ProtoID to name a valid item; the trails are kept for OnDestroy.
        effectWeaponTarilList = controller.fighter.playeSkillEffect(controller, protoPetCrystal.itemEffectId);
    }

    void OnDestroy()
    {
        if (effectWeaponTarilList != null)
        {
            foreach (var mWpT in effectWeaponTarilList)
            {
                if (mWpT != null)
                {
                    Destroy(mWpT.mMeshObj);
                }
            }
        }
    }


    /// <summary>
    /// 绑定到MonoBehavior的Update
    /// </summary>
    void Update()
    {
    }
}
