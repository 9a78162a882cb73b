using UnityEngine;

/// <summary>
/// Timer slot of the manager container; the game's timers live in TimeManager.
/// </summary>
public class TimerManager : Singleton<TimerManager>, IManagerBase
{
    void Awake()
    {
        Singleton<TimerManager>._instance = this;
    }

    public void reset()
    {
    }
}
