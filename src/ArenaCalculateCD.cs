/*
 * Holds one randomized cooldown. Reset draws a value between minCd and maxCd, and CalculateCD
 * counts it down by each frame's delta, setting it to zero once it is no longer positive.
 */
using UnityEngine;

public class ArenaCalculateCD  {

    public ArenaFightState state;
    public float maxCd;
    public float minCd;
    float currentCd;

    public float CurrentCD
    {
        get { return currentCd; }
        set { currentCd = value; }
    }

    public ArenaCalculateCD(ArenaFightState state,float maxCd,float minCd)
    {
        this.state = state;
        this.maxCd = maxCd;
        this.minCd = minCd;
    }

    public float CalculateCD(float deletal)
    {
        if (currentCd > 0)
        {
            // The value can dip below zero for one call, for example 0.01 minus 0.02; the next
            // call then sets it to 0.
            currentCd -= deletal;
        }
        else
            currentCd = 0;
        return currentCd;
    }

    public void Reset()
    {
        currentCd = Random.Range(minCd, maxCd);
    }
}
