/*
 * Holds the presenter's Animator, and on each frame hides the shadow object while organ 402 is
 * active or the controller is not grounded, and shows it otherwise. init falls back to
 * GetComponent<Animator>() when the base init leaves anim null.
 */
using UnityEngine;

public class PlayerCompPresent : CompPresentRoot
{
    private PlayerController _controller;
    
    public PlayerController controller
    {
        get { return _controller; }
        set { _controller = value; }
    }

    // Use this for initialization
    void Start()
    {
    }
    
    public override void init()
    {
        base.init();

        //这个地方去不到值
        if (anim == null)
            anim = GetComponent<Animator>();
    }

    void Update()
    {
        // bIsGrounded is set in PlayerCompMovement.LateUpdate.
        if (Singleton<OrganManager>.instance.curOrganId == 402 || !controller.bIsGrounded )
        {
            easyShadowObj.SetActive(false);
        }
        else
        {
            easyShadowObj.SetActive(true);
        }
    }
}
