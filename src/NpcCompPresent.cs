/*
 * Wraps the NPC's Animator for the movement code: it sets and reads float parameters and checks
 * the current state on base layer 0. Each frame, Update runs the death fade while the NPC is DEAD
 * and fading, and the highlight effect otherwise.
 */
using UnityEngine;

/// <summary>
/// Npc表现组件
/// </summary>
public class NpcCompPresent : CompPresentRoot
{
    NpcController _controller;

    /// <summary>
    /// get set
    /// </summary>
    public NpcController controller
    {
        get
        {
            return _controller;
        }
        set
        {
            _controller = value;
        }
    }

    void Start()
    {
    }

    public void SetFloat(string name, float value)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        if (anim == null)
        {
            return;
        }
        anim.SetFloat(name, value);
        // Only positive values record the parameter as currAni. Move's run, set to distance minus
        // offset, marks it while approaching and leaves currAni unchanged once arrived.
        if (value > 0)
        {
            currAni = name;
        }
    }

    public float GetFloat(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            // An empty name returns -1; any other name needs anim to be assigned already.
            return -1f;
        }
        return anim.GetFloat(name);
    }

    public bool GetCurrStateInfo(string aniName)
    {
        if (anim == null)
        {
            return false;
        }
        if (string.IsNullOrEmpty(aniName))
        {
            return false;
        }
        AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
        bool flag = info.IsName(aniName);
        return flag;
    }

    public override void init()
    {
        base.init();
        if (anim == null)
        {
            // Falls back to an Animator on the same GameObject when the base init left anim unset.
            anim = GetComponent<Animator>();
        }
    }

    void Update()
    {
        if (controller.state == ProtoObject.NpcState.DEAD)
        {
            if (inDeathFading)
            {
                UpdateDeadEffect_New();
            }
        }
        else
        {
            if (inHighLight)
            {
                UpdataHighLight();
            }
        }
    }
}
