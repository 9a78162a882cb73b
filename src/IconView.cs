/*
 * Shows one item as an icon. Set stores the item, its count and its level. For a non-null item it
 * then sets up an optional CallTip tooltip, hands icon drawing to a Lua function, and lays out
 * grade stars. The Lua class and function names come from inspector fields. OnEnable fills the
 * level and count labels from named children, and ExecuteInEditMode makes that lookup run in the
 * editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu ("UI/IconView")]
public class IconView : MonoBehaviour
{
    /// <summary>
    /// Cast to int and copied into CallTip.layer by SetTip.
    /// </summary>
    public enum UILayer
    {
        UIParentIsNull = 0,//存在父物体
        UIMainPanel = 1,//主面板
        UISecondPanel = 2,//二级面板
        UIThirdPanel = 3,//三级面板
        UIFourthPanel = 4,//四级面板
        UIFifthPanel = 5,//五级面板
        UIGlobalPanel = 6,//全局面板
    }

    /// <summary>
    /// When false, SetTip adds neither a CallTip nor a collider.
    /// </summary>
    public bool setTip = false;
    public bool isSetRenderQueue = false;

    public UILabel level;
    public UILabel count;

    //道具数据
    private ProtoItemInfo itemData;
    private int itemNumber = 1;
    private int itemNumberLevel = 1;

    /// <summary>
    /// Index 0 is the star container that is shown or hidden. Index 1 carries the UISprite whose
    /// atlas, position and sprite name SetStars sets.
    /// </summary>
    public UnityEngine.GameObject[] starList;

    public string LuaClassName = "LuaFunctions";
    public string LuaFunctionName = "SetItemInfoProtoID";

    public int renderQueueValue = 3000;

    public int tipDepth = 42;

    public UILayer tipLayer = UILayer.UISecondPanel;

    public UIFont LevelFont
    {
        get { return level ? level.bitmapFont : null; }
        set { if (level) level.bitmapFont = value; }
    }

    public UIFont CountFont
    {
        get { return count ? count.bitmapFont : null; }
        set { if (count) count.bitmapFont = value; }
    }

    public ProtoItemInfo ItemData
    {
        set { itemData = value; }
        get { return itemData; }
    }

    public int ItemNumber
    {
        set { itemNumber = value; }
        get { return itemNumber; }
    }

    public int ItemNumberLevel
    {
        set { itemNumberLevel = value; }
        get { return itemNumberLevel; }
    }


    public void OnEnable()
    {
        // Runs only while level is unset, and then also replaces count whenever a child named Num
        // exists.
        if (level == null)
        {
            Transform numTran = transform.Find("Num");
            Transform levelTran = transform.Find("LevelLabel");
            if (numTran) count = numTran.GetComponent<UILabel>();
            if (levelTran) level = levelTran.GetComponent<UILabel>();
        }
    }

    public void Set(ProtoItemInfo data, int number, int level)
    {
        itemData = data;
		// Counts of zero or below are shown as 1, and a level of zero or below falls back to the
		// item's own level; a null item keeps the given level, and the work below is skipped.
		itemNumber = number <= 0 ? 1 : number;
		itemNumberLevel = level <= 0 && data != null ? data.itemLevel : level;
        if (itemData != null)
        {	
			SetTip();            
            SetIcon();
            if(itemData.grade == 0)
            {
              starList[0].SetActive(false);
            }
            else
            {
                SetStars(itemData.grade);
            }   
        }
    }

    private void SetTip()
    {
        if (setTip)
        {
            CallTip item_tip = this.GetComponent<CallTip>();
            if (item_tip == null)
                item_tip = base.gameObject.AddComponent<CallTip>();

            // NGUI delivers input only to objects with a collider, so one sized to the widgets is
            // added when neither a 3D nor a 2D collider exists.
            if (collider == null && collider2D == null)
            {
                NGUITools.AddWidgetCollider(gameObject);
            }

            item_tip.ItemID = itemData.id;
            item_tip.ItemLevel = itemNumberLevel;
            item_tip.depth = tipDepth;
            item_tip.isSetRenderQueue = isSetRenderQueue;
			item_tip.renderQueueValue = renderQueueValue;
            item_tip.layer = (int)tipLayer;
            item_tip.bShowTip = true;
        }
    }

    private void SetIcon()
    {
		// The Lua function receives its arguments in this order: item, this game object, count,
		// level.
		LuaManager._instance.CallMethodLua(LuaFunctionName, LuaClassName, new object[] {itemData,this.gameObject,itemNumber,itemNumberLevel});
    }

    private void SetStars(int grade)
    {
        // The atlas is assigned before the grade check, so grade 1 still sets it.
        starList[1].GetComponent<UISprite>().atlas = ioo.uiManager.GetAtlasResource("Atlas_Icon_F");
        if (grade == 0 ||grade == 1)
        {
            starList[0].SetActive(false);
            return;
        }
        else if (grade == 2)
        {
            // The x offset falls by 10 per grade: 2 gives 38, 3 gives 28, and so on down to 6 at
            // 0. Larger grades keep whatever position the sprite already had.
            starList[1].transform.localPosition = new Vector3(38f, 0, 0);
        }
        else if (grade == 3)
        {
            starList[1].transform.localPosition = new Vector3(28f, 0, 0);
        }
        else if (grade == 4)
        {
            starList[1].transform.localPosition = new Vector3(18f, 0, 0);
        }
        else if (grade == 5)
        {
            starList[1].transform.localPosition = new Vector3(8f, 0, 0);
        }
        else if (grade == 6)
        {
            starList[1].transform.localPosition = new Vector3(0f, 0, 0);
        }
        starList[0].SetActive(true);
        // Grade 2 uses the plain star sprite. Other grades append grade minus 2, so grade 5 gives
        // Icon_Level_Star_3.
        if (grade == 2)
            starList[1].GetComponent<UISprite>().spriteName = "Icon_Level_Star";
        else
            starList[1].GetComponent<UISprite>().spriteName = "Icon_Level_Star_" + (grade - 2);
    }
}
