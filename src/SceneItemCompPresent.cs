/*
 * Presentation for a scene item: init finds an Animator on the object or its children, and Update
 * runs the highlight while hits remain and the death fade once none remain. Update reads
 * controller.LocalData, so the controller must be set first.
 */
using UnityEngine;

public class SceneItemCompPresent : CompPresentRoot
{
    private SceneItemController _controller;
    public SceneItemController controller
    {
        get { return _controller; }
        set
        {
            _controller = value;
        }
    }
    public override void init()
    {
        base.init();
        if (anim == null)
        {
            anim = GetComponent<Animator>();
            if (anim == null)
            {
                anim = GetComponentInChildren<Animator>();
            }
        }
    }
    void Update()
    {
        if (inHighLight && controller.LocalData.AttackTimes != 0)
        {
            UpdataHighLight();
        }

        if (controller.LocalData.AttackTimes == 0 && inDeathFading)
        {
            UpdateDeadEffect_New();
        }
    }
}
