/*
 * Shows a collection, record or title notice. SetData picks which label to show from a type of 1,
 * 2 or 3, fills it from the prototype tables, then Play restarts every tween from its start. Death
 * waits 0.5 seconds before calling DestroyObj. DestroyObj then either closes the panel or shows
 * the last entry queued in AchieveManager.AnimationList, removes that type from the queue, and
 * plays again.
 */
using UnityEngine;

public class BookAnimation : MonoBehaviour 
{
	public UITweener[] tween;
	[HideInInspector]
	public float tweenFactor;
	[HideInInspector]private static BookAnimation _instance;
	
    public UILabel titleLab;
    public UILabel collectLab;
    public UILabel recordLab;
	public bool isPlay = false;

	public static BookAnimation instance
	{
		get{return _instance;}
	}
	void Start () 
    {

	}
    public void SetData(int type, int id)
    {
        string labText = string.Empty;
        // Type 1 shows the collected object's name, type 2 shows only the record label, and type 3
        // shows the player's current title.
        if (type == 1)
        {
            titleLab.gameObject.SetActive(false);
            recordLab.gameObject.SetActive(false);

            ProtoCollectInfo cInfo = ioo.protoManager.ProtoCollectInfoMgrTable.get(id);
            int _tabType = cInfo.tabtype;
            int _itemID = cInfo.itemid;
            
            // Tab type 1 entries point to an index record whose show field is an NPC ID, so the
            // label shows the NPC's name; other tab types show the item's name.
            if (_tabType == 1)
            {
                ProtoCollectInfo_index ciInfo = ioo.protoManager.ProtoCollectInfo_indexMgrTable.get(_itemID);
                _itemID = ciInfo.show;
                labText = ioo.protoManager.ProtoNpcMgrTable.get(_itemID).name;
            }
            else
                labText = ioo.protoManager.ProtoItemInfoMgrTable.get(_itemID).name;

            collectLab.gameObject.SetActive(true);
            collectLab.text = labText;

        }
        else if (type == 2)
        {
            recordLab.gameObject.SetActive(true);
            titleLab.gameObject.SetActive(false);
            collectLab.gameObject.SetActive(false);
        }
        else if (type == 3)
        {
            collectLab.gameObject.SetActive(false);
            recordLab.gameObject.SetActive(false);
            msg_class.illustrations_schedule_init_s2c.Data scheduleInfo = ioo.AchieveManager.ScheduleInfo;
            // When titleid is 0 the title label is shown empty.
            if (scheduleInfo.titleid != 0)
            {
                ProtoDesignation pDesignation = ioo.protoManager.ProtoDesignationMgrTable.get((int)ioo.AchieveManager.ScheduleInfo.titleid);
                labText = ioo.protoManager.ProtoLanguageMgrTable.get(pDesignation.textid).character;
            }

            titleLab.text = labText;
            titleLab.gameObject.SetActive(true);
        }
        Play();
    }
	public void Play()
	{
		for(int i=0;i<tween.Length;i++)
		{
			// Puts each position or scale tween back at its from value with factor 0, so every
			// play starts from the beginning.
			if(tween[i] is TweenPosition)tween[i].transform.position = ((TweenPosition)tween[i]).from;
			else if(tween[i] is TweenScale)tween[i].transform.localScale = ((TweenScale)tween[i]).from;
			tween[i].tweenFactor = 0;
			tween[i].PlayForward();
		}
		isPlay = true;
	}
    
    public void Death()
    {
        // Invoke looks the method up by name, so renaming DestroyObj breaks this call.
        Invoke("DestroyObj", 0.5f);
    }

    void DestroyObj()
    {
        //destory when no huode
        int count = ioo.AchieveManager.AnimationList.Count;
        // With one entry or none left (index 0 or less) the panel closes. With 3 entries, entry 2
        // is shown next.
        int index = count - 1;
        if (index <= 0)
        {
            ioo.uiManager.DestroyUIPanel("panelBookAnimation");
            return;
        }
        int type = ioo.AchieveManager.AnimationList[index]._type;
        int id = ioo.AchieveManager.AnimationList[index]._id;
        this.SetData(type, id);

        // Removes shown entries by type, so the queue shrinks before the next Death call.
        ioo.AchieveManager.ClearAnimationList(type);

        int count2 = ioo.AchieveManager.AnimationList.Count;
    }
}
