/*
 * Moves the board once by moveDirection over moveTime each time IsRun is set, showing a falling
 * effect during the move and an end effect after it. _Awake records the start point, and Restore
 * returns the board there and disables it.
 */
using UnityEngine;

public class SingeMoveBoard : MyOrgan, IOrgan 
{
    public Vector3 moveDirection;
    public float moveTime;
    private Vector3 sourcePoint;
    private string fallEffect = "Effect_Sp_tuixiangzi_shitai_xialuo";
    private string fallEndEffect = "Effect_Sp_tuixiangzi_shitai_jieshu";

    public override void _Awake()
    {
        currObj = this;
        sourcePoint = transform.position;
    }
    public override void Initial()
    {
        if (_isInitial) return;
        base.Initial();
        enabled = true;
    }
    public override void Restore()
    {
        enabled = false;
        transform.position = sourcePoint;
        base.Restore();
    }
    public override void _Update()
    {
        if (IsRun)
        {
            // IsRun is cleared right after the move starts, so each request moves the board once.
            // The destination is computed from the current position, so repeated runs keep
            // stepping further.
            GameObject fallObg = InsEffet(fallEffect, true, false);
            this.MoveTo(gameObject.transform.position + moveDirection, moveTime, delegate()
            {
                GameObject.Destroy(fallObg);
                InsEffet(fallEndEffect, true, false);
            });
            IsRun = false;
        }
    }

    public int m_ID
    { get; set; }
}
