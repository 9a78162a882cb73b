/*
 * Holds a skill item's deadTime as a plain float field.
 */
using UnityEngine;

public class skillItemLocalData
{
    public float deadTime;   
}
