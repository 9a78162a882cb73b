/*
 * Provides a string-keyed publish/subscribe hub: EventSystemInfo holds the event name constants,
 * and EventSystemManager maps each name to a multicast delegate. Callers register handlers with
 * RegesterEvent, fire them with ExcuteEvent passing any number of untyped arguments, and detach
 * them with RemoveEvent. Handlers for one key run in registration order. Firing a key with no
 * handlers does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventSystemInfo
{
    public const string OnMonsterDie = "OnMonsterDie";

    public const string OnPlayerDie = "OnPlayerDie";

    public const string OnFlick = "OnFlick";

    public const string OnPlayerBeginMove = "OnPlayerBeginMove";

    public const string OnPlayerMove = "OnPlayerMove";

    public const string OnPlayerStopMove = "OnPlayerStopMove";

    public const string OnPlayerAttack = "OnPlayerAttack";

    public const string OnStoryStart = "OnStoryStart";

    public const string OnStoryEnd = "OnStoryEnd";

    public const string OnPlayerChangeWeapon = "OnPlayerChangeWeapon";

    public const string OnPlayerHurt = "OnPlayerHurt";

    public const string OnUseCountConsume = "OnUseCountConsume";

    public const string OnMonsterPounce = "OnMonsterPounce";

    public const string OnMonsterPounceAttack = "OnMonsterPounceAttack";

    public const string OnMonsterPounceBreak = "OnMonsterPounceBreak";

    public const string OnMonsterPounceQteSuccess = "OnMonsterPounceQteSuccess";

    public const string OnCheckBeatBack = "OnCheckBeatBack";

    public const string OnCheckOverBeatBack = "OnCheckOverBeatBack";

    public const string OnBeatBackSuccess = "OnBeatBackSuccess";

    public const string OnBeatBackOver = "OnBeatBackOver";
    
    public const string OnForward = "OnForward";
    
    public const string OnBack = "OnBack";
    
    public const string OnForwarding = "OnForwarding";
    
    public const string OnBacking = "OnBacking";

    public const string OnOpenlPanel = "OnOpenlPanel";

    public const string OnClosePanel = "OnClosePanel";

    public const string OnZhuangQiang = "OnZhuangQiang";

    public const string OnQteBackSuccess = "OnQteBackSuccess";

    public const string OnQteFaild = "OnQteFaild";

    public const string OnPutDownRelics = "OnPutDownRelics";
    
    public const string OnCloseReorganizitionBox = "OnCloseReorganizitionBox";

    public const string OnOpenReorganizitionBox = "OnOpenReorganizitionBox";
    public const string OnMonsterAttack = "OnMonsterAttack";
    public const string OnMonsterIdle = "OnMonsterIdle";
    public const string OnMonsterAttackOver = "OnMonsterAttackOver";
    public const string OnPlayPounceAttackAnimation = "OnPlayPounceAttackAnimation";
    public const string OnMonsterTrap = "OnMonsterTrap";
    public const string OnLaoLongBreak = "OnLaoLongBreak";

    public const string OnBeatBackFaild = "OnBeatBackFaild";

    public const string OnDreamUp ="OnDreamUp";

    public const string OnDreamDown = "OnDreamDown";

    public const string OnMessageBoxConfirm = "OnMessageBoxConfirm";

    public const string OnMessageBoxCancel = "OnMessageBoxCancel";

    public const string OnUpdateHp = "OnUpdateHp";

    public const string OnUpdateHpMax = "OnUpdateHpMax";

    public const string OnUpdateMp = "OnUpdateMp";

    public const string OnUpdateMpMax = "OnUpdateMpMax";

    public const string OnUpdateBagWeight = "OnUpdateBagWeight";

    public const string OnResultGetInsCard = "OnResultGetInsCard";

    public const string OnSendMessageUseItem = "OnSendMessageUseItem";

    public const string OnClickSkill = "OnClickSkill";

    public const string OnSendBadLayDown = "OnSendBadLayDown";

    public const string OnSendBadLayUp = "OnSendBadLayUp";

    public const string OnAddWeapion = "OnAddWeapion";

    public const string OnPlayerReborn = "OnPlayerReborn";

    public const string OnRandomPlayerDieTime = "OnRandomPlayerDieTime";

    public const string OnResultBagFull = "OnResultBagFull";

    public const string OnSendPlayerWillReborn = "OnSendPlayerWillReborn";

    public const string OnSendBadLayUp_ToFSM = "OnSendBadLayUp_ToFSM";

    public const string OnLaoLongOpen = "OnLaoLongOpen";

    public const string OnChooseRoleType = "OnChooseRoleType";

    public const string OnClosetentaclePanel = "OnClosetentaclePanel";

    public const string OnCloseGetMaterialFail = "OnCloseGetMaterialFail";

    public const string OnSaveScceed = "OnSaveScceed";

    public const string OnSaveFail = "OnSaveFail";

    public const string OnNotMutual = "OnNotMutual";

    public const string OnCanMutual = "OnCanMutual"; 

    public const string OnTaskKB="OnTaskKB";

    public const string OnCanOver = "OnCanOver";
}

public class EventSystemManager : Singleton<EventSystemManager>,IManagerBase
{
    /// <summary>
    /// Maps each event name to its combined handler delegate. A key can stay present with a null
    /// value after its last handler is removed.
    /// </summary>
    Dictionary<string, EventSystemAction> eventDictionary = new Dictionary<string, EventSystemAction>();

    /// <summary>
    /// Handlers receive the raw argument array, so callers and handlers must agree on order and
    /// types. For example, OnUpdateMp sends mpValue and then the slot count, as boxed ints.
    /// </summary>
    public delegate void EventSystemAction(params object[] args);

    void Awake()
    {
        _instance = this;
    }

    public bool Contain(string key)
    {
        return eventDictionary.ContainsKey(key);
    }

    /// <summary>
    /// Adds the key on first use, fills a null slot left by a removal, and otherwise combines
    /// handlers with +=. Registering the same handler twice therefore makes it run twice per event.
    /// </summary>
    public void RegesterEvent(string key, EventSystemAction eventAction)
    {
        if (eventDictionary.ContainsKey(key) == false)
        {
            eventDictionary.Add(key, eventAction);
        }

        else if (eventDictionary[key] == null)
        {
            eventDictionary[key] = eventAction;
        }

        else
        {
            eventDictionary[key] += eventAction;
        }
    }

    /// <summary>
    /// Does nothing when the key is unknown or has no handlers. Otherwise it invokes every handler
    /// in registration order with args, and an exception in one handler stops the later ones.
    /// </summary>
    public void ExcuteEvent(string key, params object[] args)
    {
            if (eventDictionary.ContainsKey(key) && eventDictionary[key] != null)
            {
                eventDictionary[key](args);
            }
    }

    /// <summary>
    /// Drops the key together with all its handlers, after which Contain and IsHasKey return false.
    /// </summary>
    public void RemoveEvent(string key)
    {
        if (eventDictionary.ContainsKey(key))
        {
            eventDictionary.Remove(key);
        }
    }

    /// <summary>
    /// Removes only the given handler. Removing the last one leaves the key mapped to null, which
    /// ExcuteEvent and RegesterEvent both handle.
    /// </summary>
    public void RemoveEvent(string key, EventSystemAction eventAction)
    {
        if (eventDictionary.ContainsKey(key) && eventDictionary[key] != null)
        {
            eventDictionary[key] -= eventAction;
        }
    }

    public bool IsHasKey(string key)
    {
        return eventDictionary.ContainsKey(key);
    }

    public void ClearAllEvent()
    {
        // Keys are copied first because writing dictionary values while enumerating Keys would
        // invalidate the enumerator. Each entry is nulled, then the dictionary is emptied.
        List<string> keyList = new List<string>(eventDictionary.Keys);
        for (int i = 0; i < keyList.Count; i++)
        {
            eventDictionary[keyList[i]] = null;
        }
        eventDictionary.Clear();
    }

    public void reset()
    {
       
    }
}
