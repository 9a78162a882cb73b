/*
 * Generic state machine owned by a T that runs one current state plus any number of fixed states
 * beside it. A key must be registered with RegisterState before the other methods act on it; each
 * entry holds the state, an optional entry condition and a per-frame argument array. ChangeState
 * checks the target's condition, exits the current state and enters the new one, while
 * AddFixedState and RemoveFixedState enter and exit extra states without touching the current one.
 * Each update method calls the current state first, then the fixed states in the order they were
 * added, each with its own stored args.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 通用型状态机
/// </summary>
public class GFSM<T>
{
    /// <summary>
    /// 所有者
    /// </summary>
    T m_Owner;
    /// <summary>
    /// 存放所有状态的字典
    /// </summary>
    Dictionary<int, GFSModle> allState;

    /// <summary>
    /// 可以与其他状态共存的状态列表
    /// </summary>
    List<int> fixedStateList;
    /// <summary>
    /// 现在状态
    /// </summary>
    int currentState;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="owner">必须有一个所有者</param>
    public GFSM(T owner)
    {
        // The owner is passed as the first argument to every state callback.
        m_Owner = owner;
        allState = new Dictionary<int, GFSModle>();
        fixedStateList = new List<int>();
    }


    /// <summary>
    /// 现在的状态
    /// </summary>
    public int CurrentState
    {
        get
        {
            return currentState;
        }
    }


    /// <summary>
    /// 添加转出状态的条件
    /// </summary>
    /// <param name="state">要状态</param>
    /// <param name="condition">状态判断</param>
    public void AddCondition(int state, GFSMCondition<T> condition)
    {
        // A condition for an unregistered key is silently dropped; adding again replaces the
        // previous condition.
        if (allState.ContainsKey(state))
            allState[state].condition = condition;
    }

    /// <summary>
    /// 移除状态判断
    /// </summary>
    /// <param name="state"></param>
    public void RemoveCondition(int state)
    {
        if (allState.ContainsKey(state))
            allState[state].condition = null;
    }

    /// <summary>
    /// 检测是否已经包含了这个状态
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public bool ContainFixedState(int state)
    {
        // Checks only the fixed list, not whether the key is registered.
        return fixedStateList.Contains(state);
    }

    /// <summary>
    /// 设置状态的Updata参数
    /// </summary>
    /// <param name="key">状态Id</param>
    /// <param name="args">参数列表</param>
    public void SetUpdateArgs(int key , params object[] args)
    {
        // The stored array is handed to the state's Update, FixedUpdate and LateUpdate every frame
        // until cleared or replaced.
        if (allState.ContainsKey(key))
            allState[key].updateArgs = args;
    }
    public void ClearUpdateArgs(int key)
    {
        if (allState.ContainsKey(key))
            allState[key].updateArgs = null;
    }


    /// <summary>
    /// 添加一个固有状态（优先级比当前状态优先级高）
    /// </summary>
    /// <param name="key">状态Id</param>
    /// <param name="args">参数列表</param>
    public void AddFixedState(int key, params object[] args)
    {
        // Duplicates are rejected, so each fixed state is entered once until removed.
        if (fixedStateList.Contains(key))
        {
            Debug.Log("State \"" + key + "\" already exists!");
            return;
        }
        if (!allState.ContainsKey(key))
        {
            Debug.Log("State \"" + key + "\" not regist!");
            return;
        }
        fixedStateList.Add(key);
        // The key is listed before Enter runs, so ContainFixedState already returns true inside
        // Enter.
        allState[key].state.Enter(m_Owner, args);
    }

    /// <summary>
    /// 移除一个固有状态
    /// </summary>
    /// <param name="key">状态Id</param>
    /// <param name="args">参数列表</param>
    public void RemoveFixedState(int key, params object[] args)
    {
        if (fixedStateList.Contains(key))
        {
            // Exit runs while the key is still in the list.
            allState[key].state.Exit(m_Owner, args);
            fixedStateList.Remove(key);
        }
        else
            Debug.LogWarning("State \"" + key + "\" not exists!");
    }

    /// <summary>
    /// 移除所有固有状态
    /// </summary>
    /// <param name="args">参数列表</param>
    public void RemoveFixedState(params object[] args)
    {
        // Exits every fixed state in the order added, then empties the list in one step.
        for (int i = 0; i < fixedStateList.Count; i++)
        {
            allState[fixedStateList[i]].state.Exit(m_Owner, args);
        }
        fixedStateList.Clear();
    }

    /// <summary>
    /// 首先注册状态（相当于初始化）
    /// </summary>
    /// <param name="key">标记Id</param>
    /// <param name="state">新状态</param>
    public void RegisterState(int key, IGFSMState<T> state)
    {
        if (allState.ContainsKey(key))
        {
            Debug.LogError("State \"" + key + "\" already exists!");
            return;
        }

        // A new entry starts with no condition and null update args.
        allState.Add(key, new GFSModle() { state = state });
        return;
    }

    /// <summary>
    /// 编辑状态
    /// </summary>
    /// <param name="key">标记Id</param>
    /// <param name="state">新状态</param>
    /// <param name="args">参数</param>
    public void EdtiorState(int key,IGFSMState<T> state,params object[] args)
    {
        if (!allState.ContainsKey(key))
        {
            Debug.LogError("State \"" + key + "\" not exists!");
            return;
        }
        // The old state gets Remove with an empty array, not args; the entry's condition and
        // update args stay on the key.
        allState[key].state.Remove(m_Owner, new object[0]);
        allState[key].state = state;
    }

    /// <summary>
    /// 删除状态
    /// </summary>
    /// <param name="key">标记Id</param>
    /// <param name="args">移除参数</param>
    public void RemoveState(int key, params object[] args)
    {
        if (!allState.ContainsKey(key))
        {
            Debug.LogError("State \"" + key + "\" not exists!");
            return;
        }

        // The state gets Remove, not Exit, even if it is current or fixed; currentState keeps the
        // key.
        allState[key].state.Remove(m_Owner, new object[0]);
        allState.Remove(key);
        fixedStateList.Remove(key);
    }

    /// <summary>
    /// 转换状态
    /// </summary>
    /// <param name="newState">转换后的状态</param>
    /// <param name="args">参数</param>
    public void ChangeState(int newState, params object[] args)
    {
        // The condition is asked with (owner, currentState, newState, args); false cancels the
        // change before any Exit or Enter runs.
        if (allState.ContainsKey(newState))
        {
            GFSMCondition<T> condition = allState[newState].condition;
            if (condition != null && !condition.CanExecute(m_Owner, currentState, newState, args))
                return;
        }

        if (allState.ContainsKey(currentState))
            allState[currentState].state.Exit(m_Owner, args);

        if (allState.ContainsKey(newState))
        {
            // currentState is updated before Enter, so CurrentState already reports the new key
            // inside Enter. It starts at 0, the int default.
            currentState = newState;
            allState[currentState].state.Enter(m_Owner, args);
        }
        else
            Debug.LogWarning("Change state Fail!");
    }
    /// <summary>
    /// 固化状态时间帧
    /// </summary>
    public void FixedUpdateState()
    {
        // Current state first, then fixed states, each with its own update args.
        if (allState.ContainsKey(currentState))
            allState[currentState].state.FixedUpdate(m_Owner, allState[currentState].updateArgs);

        for (int i = 0; i < fixedStateList.Count; i++)
        {
            allState[fixedStateList[i]].state.FixedUpdate(m_Owner, allState[fixedStateList[i]].updateArgs);
        }
    }
    /// <summary>
    /// 更新状态
    /// </summary>
    public void UpdateState()
    {
        if (allState.ContainsKey(currentState))
            allState[currentState].state.Update(m_Owner, allState[currentState].updateArgs);

        for (int i = 0; i < fixedStateList.Count; i++)
        {
            allState[fixedStateList[i]].state.Update(m_Owner, allState[fixedStateList[i]].updateArgs);
        }
    }
    /// <summary>
    /// 更新状态延时用于更细相机什么的
    /// </summary>
    public void LateUpdateState()
    {
        if (allState.ContainsKey(currentState))
            allState[currentState].state.LateUpdate(m_Owner, allState[currentState].updateArgs);

        for (int i = 0; i < fixedStateList.Count; i++)
        {
            allState[fixedStateList[i]].state.LateUpdate(m_Owner, allState[fixedStateList[i]].updateArgs);
        }
    }

    public void Reset()
    {
        // Every registered state gets Remove with an empty array; no Exit is called.
        foreach (KeyValuePair<int, GFSModle> state in allState)
            state.Value.state.Remove(m_Owner, new object[0]);

        // After Reset nothing is registered and every key must be registered again.
        currentState = 0;
        fixedStateList.Clear();
        allState.Clear();
    }

    /// <summary>
    /// 将参数强制转换成需要的类型
    /// </summary>
    /// <typeparam name="G">需要的数据类型</typeparam>
    /// <param name="args">参数</param>
    /// <param name="index">参数Index</param>
    /// <returns>转换后的结果</returns>
    public static G GetArgs<G>(object[] args, int index)
    {
        G g = default(G);
        // Any mismatch yields default(G): GetArgs<int>(new object[]{"a"}, 0) returns 0, and an
        // index of 3 on a two-element array also returns 0.
        if (args != null && index >= 0 && index < args.Length && args[index] != null && args[index] is G)
        {
            g = (G)args[index];
        }
        return g;
    }

    /// <summary>
    /// GFSM状态机内部的保存
    /// </summary>
    public class GFSModle
    {
        /// <summary>
        /// Null until SetUpdateArgs is called; states must accept a null array.
        /// </summary>
        public object[] updateArgs;
        public IGFSMState<T> state;
        public GFSMCondition<T> condition;
    }
}
