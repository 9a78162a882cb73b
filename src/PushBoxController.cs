/*
 * Counts arrivals reported by the PushBox children found in _Start and then releases the linked
 * target organ. In tier mode, each arrival applies the next entry of targets to a
 * CharaterConrollerMoveTerrace target. Otherwise nothing happens until every box has arrived. In
 * both cases, OrgWait sets target.IsRun two seconds later.
 */
using UnityEngine;
using System;

public class PushBoxController : MyOrgan, IOrgan 
{
    /// <summary>
    /// One step per arrival: the first arrival uses element 0, the second uses element 1, and so
    /// on.
    /// </summary>
    [Serializable]
    public class PushBoxControllerPrecept
    {
        public Vector3 downDistance;
        public float waitTime;
        public string effect;
    }

    public MyOrgan target;
    public bool useTier;
    public PushBoxControllerPrecept[] targets;
    private PushBox[] push;
    private int arriveCount = 0;
    public string currEffectName = string.Empty;

    public override void _Awake()
    {
        base._Awake();
        currObj = this;
    }

    public override void Initial()
    {
        if (_isInitial) return;
        base.Initial();
        enabled = true;
    }

    public override void _Start()
    {
        push = transform.GetComponentsInChildren<PushBox>();
    }

    public void OnArrive()
    {
        // OnArrive messages beyond the number of boxes are ignored, which keeps arriveCount - 1 a
        // valid index whenever targets has at least as many entries as there are boxes.
        if (arriveCount >= push.Length) return;
        arriveCount++;

        if (useTier)
        {
            // With fewer precepts than boxes, or a target of any other type, the arrival is still
            // counted but nothing is applied.
            if (targets.Length >= push.Length && target.currObj is CharaterConrollerMoveTerrace)
            {
                CharaterConrollerMoveTerrace terrace = (target.currObj as CharaterConrollerMoveTerrace);
                terrace.SetDistance(targets[arriveCount - 1].downDistance);
                terrace.SetWaitTime(targets[arriveCount - 1].waitTime);
                currEffectName = targets[arriveCount - 1].effect;
                Invoke("OrgWait", 2f);
                Invoke("PlayerWait", 1f);
            }
        }
        else
        {
            if (arriveCount >= push.Length)
            {
                Invoke("OrgWait", 2f);
                Invoke("PlayerWait", 1f);
            }
        }

    }

    private void OrgWait()
    {
        CancelInvoke("OrgWait");
        target.IsRun = true;
    }

    /// <summary>
    /// Only cancels its own pending invoke and has no other effect.
    /// </summary>
    private void PlayerWait()
    {
        CancelInvoke("PlayerWait");
    }

    public int m_ID
    { get; set; }
}
