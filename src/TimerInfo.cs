/*
 * Holds a timer entry's tick count, stop and delete flags, target object and class name; a new
 * entry starts not deleted.
 */
using System;
using UnityEngine;


public class TimerInfo
{
    public TimerInfo(string className, UnityEngine.Object target)
    {
        this.className = className;
        this.target = target;
        this.delete = false;
    }
    public long tick;
    public bool stop;
    public bool delete;
    public UnityEngine.Object target;
    public string className;
}
