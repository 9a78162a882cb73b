/*
 * Starts a story group once, when the player first enters this trigger. Start reads the current
 * level's story trigger and keeps the first listed group whose trigger_type is 3 and whose
 * param_boxid equals BoxID. On entry, a coroutine waits that group's killMonster_delayTime
 * seconds, passes the group to the Lua panelStory class and then shows that panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoryTriggerBox : MonoBehaviour 
{
    public int				BoxID			=	1;			// 故事触发宝箱ID

    private Protoinstance_level	_LevelData;					// 当前关卡数据
    private Protostory_trigger  _StoryTriggerData;			// 故事触发数据
    private List<int>				_GroupIDList = new List<int>();	// 故事组ID列表
    private Protostory_group		_StoryGroupData;		// 故事组数据
    private bool				_bHasTriggered	=	false;	// 是否触发过
    private bool				_bNoStory		=	false;	// 是否没有要显示的故事

	void Start () 
    {
        int curLevelID = Singleton<GameLevelManager>.instance.CurrentGameLevelID;

        // 获取故事触发器
        this._LevelData = Singleton<ProtoManager>.instance.Protoinstance_levelMgrTable.get(curLevelID);
        // A story_trigger_id of 0 means the level has no trigger; _bNoStory then makes every
        // collision return at once.
        if (this._LevelData.story_trigger_id == 0)
        {
            _GroupIDList = null;
        }
        else
        {
            this._GroupIDList = Singleton<ProtoManager>.instance.ProtoStory_TriggerMgrTabel.get(_LevelData.story_trigger_id).groupid_list;
        }

        this._StoryGroupData = null;
        // 获取故事组数据
        if(_GroupIDList == null)
        {
            this._bNoStory = true;	// 后面就不再检测了
            return;
        }

        // 查询是否存在该故事组
        foreach (int groupId in _GroupIDList)
        {
            Protostory_group protoData = Singleton<ProtoManager>.instance.ProtoStory_GroupMgrTabel.get(groupId);
            if (protoData.trigger_type == 3 && protoData.param_boxid == this.BoxID) 
            {
                this._StoryGroupData = protoData;
                break;
            }
        }
	}

    void OnTriggerEnter(Collider obj)
    {
        if (_bNoStory) return;
        if (obj.gameObject.tag == "Player" && !_bHasTriggered)
        {
            // When no group matches this box, _bHasTriggered stays false and each entry ends here.
            if (_StoryGroupData == null) return;
            // Set before the coroutine starts, so entries during the delay do not start a second
            // one.
            this._bHasTriggered = true;
            StartCoroutine(delayShowStory(this._StoryGroupData));
        }
    }

    IEnumerator delayShowStory(Protostory_group protoData)
    {
        yield return new WaitForSeconds(protoData.killMonster_delayTime);
        LuaManager._instance.CallMethodLua("SetGroupData", "panelStory", new object[] { protoData});
        Singleton<UIManager>.instance.showUIPanel("panelStory", 2, 11);
    }

}
