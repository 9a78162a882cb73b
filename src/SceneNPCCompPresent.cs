/*
 * Presentation component for scene NPCs: init takes an Animator from its own object when none is
 * set, and Start and Update have empty bodies.
 */
using UnityEngine;

public class SceneNPCCompPresent : CompPresentRoot
{
    private SceneNPCController _controller;
    public SceneNPCController controller
    {
        get { return _controller; }
        set
        {
            _controller = value;
        }
    }
    void Start()
    {
    }

    public override void init()
    {                
        if(anim==null)
            anim = GetComponent<Animator>();

    }
    void Update()
    {
    }
}
