/*
 * Provides frame-driven timers for Unity code. It offers a once-per-second unscaled callback, plus
 * named counters kept in two dictionaries; the bAddToOther flag selects one of them, and the other
 * holds buff counters. Each Update advances every counter by scaled or unscaled frame time. Step
 * callbacks fire at fixed intervals and end callbacks fire when a total time is reached, after
 * which finished countdowns are removed. Removal is queued during the pass and carried out
 * afterwards, because the dictionaries are being enumerated while callbacks run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A counter is in step mode when StepTime is nonzero and TotalTime is zero, and in countdown mode
/// when TotalTime is nonzero. With both at zero it never fires.
/// </summary>
public class TimeCounter
{
    public float StepTime;
    /// <summary>
    /// Elapsed countdown time, compared against TotalTime.
    /// </summary>
    public float counter;
    /// <summary>
    /// Time since the last step callback; reset to 0 each time StepTimeFunc fires.
    /// </summary>
    public float stepTime_Counter;
    public TimeManager.TimeCounterFunc StepTimeFunc;
    public float TotalTime;
    public TimeManager.TimeCounterFunc TotalTimeEndFunc;
    public bool bTimeScaleEffect = true;
    /// <summary>
    /// While false, no callbacks fire but time keeps accumulating. Countdowns set it to false once
    /// they end.
    /// </summary>
    public bool bStartCountTime = true;
}

public class TimeManager : Singleton<TimeManager>, IManagerBase {
    public delegate void TimeCounterFunc();

    public Action TimeCounter_Second;
    float _timeCounter = 0f;    
    /// <summary>
    /// Both dictionaries are updated the same way. The flag passed to the Add and Delete methods
    /// chooses which one a key lives in, so the same key may exist in each.
    /// </summary>
    Dictionary<string, TimeCounter> dictTimeCounter_Other = new Dictionary<string, TimeCounter>();
    Dictionary<string, TimeCounter> dictTimeCounter_Buff = new Dictionary<string, TimeCounter>();
    /// <summary>
    /// Keys to remove at the end of the current Update.
    /// </summary>
    List<string> listTimeCounter_NeedDelete = new List<string>();

    void Awake()
    {
        Singleton<TimeManager>._instance = (TimeManager)this;
    }

    // Use this for initialization
    void Start () 
    {        
	}
	
	// Update is called once per frame
	void Update () 
    {
        unScaledTimeCounter();

        // Clearing here means only keys queued during this frame's update pass, by the pass itself
        // or by its callbacks, get deleted. Keys queued at any other time are dropped.
        listTimeCounter_NeedDelete.Clear();
        dictTimeCounter_Update();
        deleteTimeCounterData_Update();       
	}

    /// <summary>
    /// 不受时间缩放影响的秒计时器，每满一秒调用一次
    /// </summary>
    void unScaledTimeCounter()
    {
        _timeCounter += Time.unscaledDeltaTime;
        // Resets to zero rather than subtracting 1, so the remainder is lost and the callback runs
        // at most once per frame. Example: steps of 0.3 s reach 1.2 on the fourth frame, which
        // fires the callback and restarts the count from 0.
        if (_timeCounter >= 1f)
        {
            _timeCounter = 0f;
            //每秒调用
            if (TimeCounter_Second != null)
            {
                TimeCounter_Second();
            }
        }
    }

    /// <summary>
    /// 计数器，固定间隔时间调用方法
    /// </summary>
    /// <param name="keyName"></param>
    /// <param name="timeStep"></param>
    /// <param name="timeScaleEffect"></param>
    /// <param name="func"></param>
    /// <param name="bAddToOther"></param>
    public void AddTimeCounter(string keyName, float timeStep, bool timeScaleEffect, TimeCounterFunc func, bool bAddToOther = false)
    {
        TimeCounter data = new TimeCounter();
        data.StepTime = timeStep;
        data.bTimeScaleEffect = timeScaleEffect;
        data.StepTimeFunc = func;
        // Dictionary.Add throws ArgumentException if the key already exists in the chosen
        // dictionary.
        if (bAddToOther)
        {
            dictTimeCounter_Other.Add(keyName, data);
        }
        else
        {
            dictTimeCounter_Buff.Add(keyName, data);
        }
    }

    /// <summary>
    /// 计数器，指定总计时，计时完成后调用
    /// </summary>
    /// <param name="keyName"></param>
    /// <param name="totalTime"></param>
    /// <param name="timeScaleEffect"></param>
    /// <param name="func"></param>
    /// <param name="bAddToOther"></param>
    public void AddTimeCounter_TotalTime(string keyName, float totalTime, bool timeScaleEffect, TimeCounterFunc func, bool bAddToOther = false)
    {
        TimeCounter data = new TimeCounter();
        data.TotalTime = totalTime;
        data.bTimeScaleEffect = timeScaleEffect;
        data.TotalTimeEndFunc = func;
        if (bAddToOther)
        {
            dictTimeCounter_Other.Add(keyName, data);
        }
        else
        {
            dictTimeCounter_Buff.Add(keyName, data);
        }
    }

    /// <summary>
    /// 计数器，指定总计时，添加固定间隔时间调用方法
    /// </summary>
    /// <param name="keyName"></param>
    /// <param name="totalTime"></param>
    /// <param name="timeScaleEffect"></param>
    /// <param name="func"></param>
    /// <param name="stepTime"></param>
    /// <param name="stepTimeFunc"></param>
    /// <param name="bAddToOther"></param>
    public void AddTimeCounter_TotalTime(string keyName, float totalTime, bool timeScaleEffect, TimeCounterFunc func, float stepTime, TimeCounterFunc stepTimeFunc, bool bAddToOther = false)
    {
        TimeCounter data = new TimeCounter();
        data.TotalTime = totalTime;
        data.bTimeScaleEffect = timeScaleEffect;
        data.TotalTimeEndFunc = func;

        data.StepTime = stepTime;
        data.StepTimeFunc = stepTimeFunc;

        if (bAddToOther)
        {
            dictTimeCounter_Other.Add(keyName, data);
        }
        else
        {
            dictTimeCounter_Buff.Add(keyName, data);
        }
    }

    /// <summary>
    /// 删除计数器
    /// </summary>
    /// <param name="keyName"></param>
    /// <param name="bDelOther"></param>
    public void DeleteTimeCounter(string keyName, bool bDelOther = false)
    {
        if (bDelOther)
        {
            dictTimeCounter_Other.Remove(keyName);
        }
        else
        {
            dictTimeCounter_Buff.Remove(keyName);
        }
    }

    /// <summary>
    /// 加入需要删除的计数器的keyName
    /// </summary>
    /// <param name="keyName"></param>
    public void AddTimeCounter_NeedDelete(string keyName)
    {
        listTimeCounter_NeedDelete.Add(keyName);
    }

    /// <summary>
    /// 计数器模块功能实现执行方法
    /// </summary>
    void dictTimeCounter_Update()
    {
        //other list
        dictTimeCounterFunc_Update(dictTimeCounter_Other);

        //buff list
        dictTimeCounterFunc_Update(dictTimeCounter_Buff);
    }

    /// <summary>
    /// 执行计时器的功能
    /// </summary>
    /// <param name="dict"></param>
    void dictTimeCounterFunc_Update(Dictionary<string, TimeCounter> dict)
    {
        foreach (KeyValuePair<string, TimeCounter> pair in dict)
        {
            // Step mode. A negative StepTime also lands here and fires every frame, since the
            // accumulated counter is always at least that value.
            if (pair.Value.StepTime != 0 && pair.Value.TotalTime == 0)
            {
                //Step step
                if (pair.Value.bTimeScaleEffect)
                {
                    pair.Value.stepTime_Counter += Time.deltaTime;
                }
                else
                {
                    pair.Value.stepTime_Counter += Time.unscaledDeltaTime;
                }

                // The counter keeps growing while paused, so the first frame after resuming fires
                // at once if a full step has already passed.
                if (pair.Value.stepTime_Counter >= pair.Value.StepTime && pair.Value.bStartCountTime)
                {
                    pair.Value.stepTime_Counter = 0;

                    if (pair.Value.StepTimeFunc != null)
                    {
                        pair.Value.StepTimeFunc();
                    }
                }
            }
            else if (pair.Value.TotalTime != 0)
            {//Total Step                    
                if (pair.Value.bTimeScaleEffect)
                {
                    pair.Value.counter += Time.deltaTime;
                    pair.Value.stepTime_Counter += Time.deltaTime;
                }
                else
                {
                    pair.Value.counter += Time.unscaledDeltaTime;
                    pair.Value.stepTime_Counter += Time.unscaledDeltaTime;
                }

                //总倒计时
                if (pair.Value.counter >= pair.Value.TotalTime && pair.Value.bStartCountTime)
                {
                    // Example: TotalTime 3, StepTime 1, 0.5 s per frame. The step callback fires
                    // on frames 2 and 4. On frame 6 the counter reaches 3, the end callback runs
                    // and the key is queued, and the step check below is skipped because this flag
                    // is now false.
                    pair.Value.bStartCountTime = false;

                    if (pair.Value.TotalTimeEndFunc != null)
                    {
                        pair.Value.TotalTimeEndFunc();
                    }
                    // The key is queued rather than removed, because dict is being enumerated and
                    // removing from it now would throw InvalidOperationException.
                    listTimeCounter_NeedDelete.Add(pair.Key);
                }

                // Requires a positive StepTime, so a countdown with StepTime 0 fires only its end
                // callback.
                if (pair.Value.StepTime > 0 && pair.Value.bStartCountTime)
                {
                    if (pair.Value.stepTime_Counter >= pair.Value.StepTime)
                    {
                        pair.Value.stepTime_Counter = 0;

                        if (pair.Value.StepTimeFunc != null)
                        {
                            pair.Value.StepTimeFunc();
                        }
                    }
                }
            }
        }
    }

    //删除无用计时数据
    void deleteTimeCounterData_Update()
    {
        // A key queued twice is processed twice. The second pass finds nothing to remove, and
        // Dictionary.Remove ignores a missing key.
        foreach (string keyName in listTimeCounter_NeedDelete)
        {
            // Finished countdowns are removed from the Buff dictionary, and from "Other" when
            // the entry there has stopped.
            DeleteTimeCounter(keyName);
            TimeCounter otherData;
            if (dictTimeCounter_Other.TryGetValue(keyName, out otherData) && !otherData.bStartCountTime)
            {
                DeleteTimeCounter(keyName, true);
            }
        }
    }

    /// <summary>
    /// 清理所有buff计时器
    /// </summary>
    public void ClearBuffTimeCounter()
    {
        // Matching keys are collected first and removed afterwards, since removing entries while
        // enumerating the same dictionary throws.
        List<string> listKey = new List<string>();
        foreach (KeyValuePair<string, TimeCounter> pair in dictTimeCounter_Buff)
        {
            // Only keys containing one of the BuffData separators are removed; other Buff counters
            // stay.
            if (pair.Key.Contains(BuffData._SEPARATOR_EFFECT) ||
                pair.Key.Contains(BuffData._SEPARATOR_END))
            {
                listKey.Add(pair.Key);
            }
        }

        foreach (string key in listKey)
        {
            DeleteTimeCounter(key);
        }

    }

    public void reset()
    {
        // Drops all counters and pending deletions without running any callbacks.
        dictTimeCounter_Buff.Clear();
        dictTimeCounter_Other.Clear();
        listTimeCounter_NeedDelete.Clear();
    }
}
