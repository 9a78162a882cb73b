/*
 * Describes one timed animation event: the state and loop it applies to, its normalized-time
 * window, whether it fires once or repeatedly, and the event name and arguments it forwards to
 * EventSystemManager.
 */
using UnityEngine;


[System.Serializable]
public class AnimationTimeEventInfo
{
    public enum CallType
    {
        Once,
        Loop
    }

    public string stateName;
    public int count;
    public float maxTime;
    public float minTime;
    public CallType callType;
    public string eventName;
    public int int_args;
    public float float_args;
    public string string_args;
    public Object obj_args;
    public bool isCall;


	public AnimationTimeEventInfo()
	{
		
	}

    //触发的方法。
    public void CallEvent()
    {

        // Nothing is sent when the manager instance is missing.
        if (Singleton<EventSystemManager>.instance)
            Singleton<EventSystemManager>.instance.ExcuteEvent(eventName, int_args, float_args, string_args, obj_args);
    }


    /// 在编辑器去使用控制。
    [SerializeField()]
    public int selectStateIndex;
    [SerializeField()]
    public int selectEventIndex;

}
