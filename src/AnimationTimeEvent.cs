/*
 * Watches one Animator layer every LateUpdate and fires the AnimationTimeEventInfo entries whose
 * state name, loop count and normalized-time window match the current state. lastInfo and
 * lastCount carry state across frames. When the last matched state is left, or a new loop of it
 * starts, isCall is cleared on that state's entries so that Once entries can fire again. Entries
 * come from the inspector list or from Regeter, and CallEvent decides whether an entry fires once
 * per reset or on every qualifying frame.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 让本脚本挂载到 所要播放模型动画的 父物体下。
/// </summary>
public class AnimationTimeEvent : MonoBehaviour
{
    public Animator aniamtor;
    public int layer;
    private int lastCount;
    public List<AnimationTimeEventInfo> infoList = new List<AnimationTimeEventInfo>();
    private AnimationTimeEventInfo lastInfo;


    /// <summary>
    /// Returns null instead of throwing when the index is outside infoList.
    /// </summary>
    public AnimationTimeEventInfo this[int index]
    {
        get
        {
            if (index >= 0 && index < infoList.Count) 
            {
                return infoList[index];
            }
            return null;
        }
    }

    // Use this for initialization
    public void Start()
    {
        // Falls back to the first Animator on this object or its children when none was assigned.
        if (!aniamtor)
        {
            aniamtor = this.GetComponentInChildren<Animator>();
        }
    }


    //手动添加事件
    public void Regeter(AnimationTimeEventInfo info)
    {
        // Entries added here are checked from the next LateUpdate on; duplicates are kept and each
        // is checked on its own.
        infoList.Add(info);
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (!aniamtor) return;

        // normVAlue is the progress within the current loop and count is the 1-based loop number.
        // For example, normalizedTime 2.3 gives normVAlue 0.3 and count 3, while exactly 0 gives
        // count 0.
        AnimatorStateInfo stateinfo = aniamtor.GetCurrentAnimatorStateInfo(layer);
        float normVAlue = stateinfo.normalizedTime % 1;
        int count = Mathf.CeilToInt(stateinfo.normalizedTime);

        for (int i = 0; i < infoList.Count; i++)
        {
            // This check runs on every pass of the outer loop, so a lastInfo set earlier in this
            // same frame is checked again before later entries are evaluated.
            if (lastInfo != null) //播放过了
            {
                // Leaving the state clears isCall on every entry that shares lastInfo's state
                // name. A count that differs from lastCount does the same for a new loop of that
                // state, but because lastCount is stored on each pass, only the first pass in a
                // frame can see the change.
                if (!IsPlayAnimation(lastInfo.stateName))//过度到其它序列了，就把之前的序列里的信息的isCall值全置为false;
                {
                    lastCount = 0;
                    for (int j = 0; j < infoList.Count; j++)
                    {
                        if (infoList[j].stateName == lastInfo.stateName)
                        {
                            infoList[j].isCall = false;
                        }
                    }
                }
                else if (lastCount != count) //检查循环播放
                {
                    for (int j = 0; j < infoList.Count; j++)
                    {
                        if (infoList[j].stateName == lastInfo.stateName)
                        {
                            infoList[j].isCall = false;
                        }
                    }
                }
            }

            if (infoList[i] != null && IsPlayAnimation(infoList[i].stateName))
            {
                // An entry count of 0 matches every loop; any other value matches only the loop
                // with that count.
                if (infoList[i].count == count || infoList[i].count == 0)
                {
                    // With both times at 0 the entry qualifies on every frame spent in the state,
                    // so a Once entry fires a single time until it is reset.
                    if (infoList[i].maxTime == 0 && infoList[i].minTime == 0) //说明该序列没有时间段的设置，调用一次
                    {
                        CallEvent(infoList[i], count);

                    }
                    else//有时间段的设置
                    {
                        // A window narrower than 0.01 is treated as a single time point. For
                        // example, minTime 0.5 fires on any frame with normVAlue 0.5 or more.
                        if (infoList[i].maxTime - infoList[i].minTime < 0.01f)//两次值相同，那么必须达到相应时间点才调用序列
                        {
                            if (normVAlue >= infoList[i].minTime)
                            {
                                CallEvent(infoList[i], count);

                            }
                        }

                        else  //两次值不相同，必须在时间段内调用序列
                        {
                            // Both branches fire while normVAlue is in [minTime, maxTime). For
                            // example, a window of 0.2 to 0.6 fires at 0.35 but not at 0.6.
                            if (infoList[i].minTime == 0 && normVAlue < infoList[i].maxTime) //开始处理为0，必须比终止时间小
                            {
                                CallEvent(infoList[i], count);
                            }
                            else if (normVAlue >= infoList[i].minTime && normVAlue < infoList[i].maxTime)
                            {
                                CallEvent(infoList[i], count);
                            }
                        }

                    }
                    // Recorded whenever the state and count match, even if the time window did not
                    // fire, so later frames can detect a state change or a new loop for resets.
                    lastInfo = infoList[i];
                }

            }
            lastCount = count;
        }
    }


    /// <summary>
    /// Once entries fire only while isCall is false and then set it; Loop entries fire on every
    /// qualifying frame.
    /// </summary>
    void CallEvent(AnimationTimeEventInfo info, int count)
    {
        switch (info.callType)
        {
            case AnimationTimeEventInfo.CallType.Once:
                {
                    if (!info.isCall)
                    {
                        info.CallEvent();
                        info.isCall = true;
                    }
                }
                break;
            case AnimationTimeEventInfo.CallType.Loop:
                {
                    info.CallEvent();
                }
                break;
        }
    }


    /// <summary>
    /// 判断动画是否处于指定状态动画。
    /// </summary>
    /// <param name="stateName"></param>
    /// <returns></returns>
    bool IsPlayAnimation(string stateName)
    {
        if (aniamtor)
        {
            // Compares the name against the current state on the configured layer.
            return aniamtor.GetCurrentAnimatorStateInfo(layer).IsName(stateName);
        }
        else
        {
            return false;
        }
    }
}
