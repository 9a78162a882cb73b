/*
 * Shows one buff's icon and its countdown. SetData copies the buff's records: it hides the
 * countdown when the total time is 0 and loads the atlas and sprite from a two-entry icon list.
 * Start subscribes to static BuffData events and OnDestroy unsubscribes, so destroyed icons get no
 * further calls. Each handler checks the group and buff ID, so only the matching icon updates, or
 * asks panelFightFunction to reposition the buff grid when its buff ends.
 */
using UnityEngine;

public class BuffIcon : MonoBehaviour {

    public UISprite Icon;
    public UILabel CDLabel;

    public int BuffGroupID;
    public Protobuff ProtoBuffData;
    public Protobuff_asset BuffAssetData;

    private float cd_total;

    public void SetData(BuffData mdata)
    {
        BuffGroupID = mdata.BuffGroupID;
        ProtoBuffData = mdata.ProtoBuffData;
        BuffAssetData = mdata.ProtoBuffAssetData;
        cd_total = mdata.endCondition_totalTimeValue;

        //set CD
        if (cd_total == 0)
        {
            //not show cd !!
            CDLabel.gameObject.SetActive(false);
        }
        else
        {
            CDLabel.text = ((int)cd_total).ToString();
        }

        //set sprite
        if (BuffAssetData.icon.Count == 2)
        {
            this.Icon.atlas = ioo.uiManager.GetAtlasResource(BuffAssetData.icon[0]);
            this.Icon.spriteName = BuffAssetData.icon[1];
            Icon.MakePixelPerfect();
        }
        
    }

    void Start()
    {
        BuffData.BuffEnd_TimeCountDown += refreshBuffCD;
        BuffData.BuffEndFunc += destroyBuffIcon;
    }

    void OnDestroy()
    {
        
        BuffData.BuffEnd_TimeCountDown -= refreshBuffCD;
        BuffData.BuffEndFunc -= destroyBuffIcon;
    }

    /// <summary>
    /// Handlers read ProtoBuffData, so SetData must run before any of these events fire.
    /// </summary>
    void refreshBuffCD(int buffGroupID, int buffID, int cdValue)
    {
        if (buffGroupID == BuffGroupID && ProtoBuffData.id == buffID)
        {
                CDLabel.text = cdValue.ToString();
        }
    }

    void destroyBuffIcon(int buffGroupID, int buffID)
    {
        if (buffGroupID == BuffGroupID && ProtoBuffData.id == buffID)
        {
            Singleton<panelFightFunction>.instance.Reposition_BuffUIGrid(this);
        }
    }
    #region DEL SCENE

    public void Destroy()
    {
        NGUITools.Destroy(gameObject);
    }
    #endregion
}
