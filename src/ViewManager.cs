/*
 * Indexes a serialized list of ViewModel entries by ID, name, path and group when it starts, and
 * offers lookups that log a warning and return null for unknown keys. It also opens message boxes.
 * Through the event system, it routes each box's confirm or cancel event to a Lua method that the
 * caller named, via CallMethod. The event handlers are registered in OnEnable and removed in
 * OnDisable, so they act only while enabled. One pair of pending callback names is shared, so a
 * box opened before the previous one is answered replaces its callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("UI/ViewPresenter")]
public class ViewPresenter : BaseLua
{
    [SerializeField]
    private List<ViewModel> models = new List<ViewModel>();

    /// <summary>
    /// Holds one model per ID. Dictionary.Add throws ArgumentException on a repeated key, so IDs in
    /// models must be unique.
    /// </summary>
    private Dictionary<int, ViewModel> byIdGroup = new Dictionary<int, ViewModel>();
    /// <summary>
    /// Name, path and group keys map to lists in models order. Lookups hand back these lists
    /// themselves, so a caller changing one changes the index.
    /// </summary>
    private Dictionary<string, List<ViewModel>> byNameGroup = new Dictionary<string, List<ViewModel>>();
    private Dictionary<string, List<ViewModel>> byPathGroup = new Dictionary<string, List<ViewModel>>();
    private Dictionary<int, List<ViewModel>> byGroup = new Dictionary<int, List<ViewModel>>();

    public List<ViewModel> Models
    {
        get { return models; }
    }

    /// <summary>
    /// The setters replace a whole index. Group is not run again, so a replaced index is not
    /// refilled from models.
    /// </summary>
    public Dictionary<int, ViewModel> ByIdGroup
    {
        get
        {
            return byIdGroup;
        }
        set
        {
            byIdGroup = value;
        }
    }

    public Dictionary<string, List<ViewModel>> ByNameGroup
    {
        get
        {
            return byNameGroup;
        }
        set
        {
            byNameGroup = value;
        }
    }

    public Dictionary<string, List<ViewModel>> ByPathGroup
    {
        get
        {
            return byPathGroup;
        }
        set
        {
            byPathGroup = value;
        }
    }

    public Dictionary<int, List<ViewModel>> ByGroup
    {
        get
        {
            return byGroup;
        }
        set
        {
            byGroup = value;
        }
    }

    private void Start()
    {
        // The indexes are filled once, before base.Start runs, so later changes to models are not
        // indexed.
        Group();
        base.Start();
    }

    private void OnEnable()
    {
        Singleton<EventSystemManager>.instance.RegesterEvent("OnMessageBoxConfirm", OnMessageBoxConfirm);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnMessageBoxCancel", OnMessageBoxCancel);
    }
    private void OnDisable()
    {
        Singleton<EventSystemManager>.instance.RemoveEvent("OnMessageBoxConfirm", OnMessageBoxConfirm);
        Singleton<EventSystemManager>.instance.RemoveEvent("OnMessageBoxCancel", OnMessageBoxCancel);
    }

    void Group()
    {
        for (int i = 0; i < models.Count; i++)
        {
            int _id = models[i].ID;
            string _name = models[i].name;
            string _path = models[i].path;
            int _groupId = models[i].groupId;

            byIdGroup.Add(_id, models[i]);

            // A null name or path would make ContainsKey throw ArgumentNullException.
            if (!byNameGroup.ContainsKey(_name))
            {
                byNameGroup.Add(_name, new List<ViewModel>());
            }
            byNameGroup[_name].Add(models[i]);

            if (!byPathGroup.ContainsKey(_path))
            {
                byPathGroup.Add(_path, new List<ViewModel>());
            }
            byPathGroup[_path].Add(models[i]);
            
            if (!byGroup.ContainsKey(_groupId))
            {
                byGroup.Add(_groupId, new List<ViewModel>());
            }
            byGroup[_groupId].Add(models[i]);
        }
    }
    public ViewModel GetObjectById(int id)
    {
        if (byIdGroup.ContainsKey(id))
        {
            return byIdGroup[id];
        }
        else
        {
            Debug.LogWarning("ViewPresenter Error --> ID : " + id + " 未找到");
            return null;
        }
    }
    public List<ViewModel> GetObjectByName(string objName)
    {
        if (byNameGroup.ContainsKey(objName))
        {
            return byNameGroup[objName];
        }
        else
        {
            Debug.LogWarning("ViewPresenter Error --> Name : " + objName + " 未找到");
            return null;
        }
    }
    public List<ViewModel> GetObjectByPath(string objPath)
    {
        if (byPathGroup.ContainsKey(objPath))
        {
            return byPathGroup[objPath];
        }
        else
        {
            Debug.LogWarning("ViewPresenter Error --> Path : " + objPath + " 未找到");
            return null;
        }
    }

    public List<ViewModel> GetObjectByGroup(int groupID)
    {
        if (byGroup.ContainsKey(groupID))
        {
            return byGroup[groupID];
        }
        else
        {
            Debug.LogWarning("ViewPresenter Error --> groupID : " + groupID + " 未找到");
            return null;
        }
    }

    private string msgBox_confirmFunc = null;
    private string msgBox_cancelFunc = null;
    /// <summary>
    /// confirmFunc and cancelFunc are Lua method names kept until the box is answered. The other
    /// arguments go into the MessageInfo that is shown.
    /// </summary>
    public void ShowMessageBox(string id, string title, string content, int msgBoxType, string confiremName = null, string cancelName = null, string confirmFunc = null, string cancelFunc = null)
    {
        msgBox_confirmFunc = confirmFunc;
        msgBox_cancelFunc = cancelFunc;
        panelMessageBoxKb.ShowMessageBox(new panelMessageBoxKb.MessageInfo
        {
            messageID = id,
            title = title,
            content = content,
            buttonType = msgBoxType,
            confirmButtonName = confiremName,
            cancelButtonName = cancelName,
        });
    }

    private void OnMessageBoxCancel(object[] args)
    {
        if (!string.IsNullOrEmpty(msgBox_cancelFunc))
        {
            // The first event argument is read as the box's MessageInfo and passed to the Lua
            // method.
            CallMethod(msgBox_cancelFunc, new object[] { Util.GetArgs<panelMessageBoxKb.MessageInfo>(args, 0) });
        }
        // The cancel path clears both names, so the box's confirm callback is not kept for a later box.
        msgBox_cancelFunc = null;
        msgBox_confirmFunc = null;
    }

    private void OnMessageBoxConfirm(object[] args)
    {
        if (!string.IsNullOrEmpty(msgBox_confirmFunc))
        {
            CallMethod(msgBox_confirmFunc, new object[] { Util.GetArgs<panelMessageBoxKb.MessageInfo>(args, 0) });
        }
        // Both names are cleared after any answer, so each box fires at most one callback.
        msgBox_confirmFunc = null;
        msgBox_cancelFunc = null;
    }
}
/// <summary>
/// Serializable so that Unity can store and edit the models list on the component.
/// </summary>
[System.Serializable]
public class ViewModel
{
    public int ID;
    public string name = string.Empty;
    public string path = string.Empty;
    public int groupId;
    public string type;
    public GameObject uiObj;
}
