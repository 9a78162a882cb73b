/*
 * Fills a scroll view with the VIP effects of one VIP level. Awake loads the VIP table. Instance
 * tears down the previous grid, keeps the level's effects whose show value is 2 (at most 16 are
 * displayed), builds one row container per row under a fresh grid, and registers itemInitialize
 * with the grid's UIWrapContent. When a row wraps, itemInitialize maps it to effect indexes, and
 * setItem asks Lua SetItem on panelVipWelfare to fill each cell. CopyItem and DestroyObj add and
 * remove a single scaled-in item copy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VIPWelfareScrollView : MonoBehaviour {

	public GameObject ItemGridInstance;  //格子的预制体
	public GameObject Game;              //小关卡预制体
    public GameObject TargetScrollView;  //滚动条
    public GameObject Empty;

    public List<GameObject> _listItemGame = new List<GameObject>();

    private int MaxGame = 0;
    private BaseLua _targetLua;

    GameObject _itemGrid;

    private List<int> ALLVipInfo = new List<int>();

    //当前显示信息
    private Dictionary<int, Protovip> ShowVIPInfo = new Dictionary<int, Protovip>();

    //当前VIP拥有效果
    private List<int> MyNowingVipInfo = new List<int>();

    //当前vip奖励
    private List<int> reward_item = new List<int>();

    private GameObject itemObj;

    //列数
    private int col = 1;
	
	private void Awake()
    {
        _targetLua = this.gameObject.GetComponent<BaseLua>();

        ShowVIPInfo = ioo.protoManager.protoVip.get();//load
    }
    
    private Protovip MyVIP(int id)
    {
        // The dictionary indexer throws KeyNotFoundException for an unknown VIP id.
        return ShowVIPInfo[id];
    }
    
    public void Instance(int ID) 
    {
        MyNowingVipInfo.Clear();
        resetMailState();

        List<int> allVipeffect = MyVIP(ID).effectlist;

        for (int i = 0; i < allVipeffect.Count; i++)
        {
            Protovipeffect Effect = ioo.protoManager.Portovipeffect.get(allVipeffect[i]);

            if (Effect.show == 2)
            {
                MyNowingVipInfo.Add(allVipeffect[i]);
            }
        }

        reward_item = MyVIP(ID).reward_item;

        // resetMailState has already destroyed the old grid, so a level with no shown effects
        // leaves the view empty.
        if (MyNowingVipInfo.Count <= 0) return;

        if (MyNowingVipInfo.Count >= 16) 
        {
            MaxGame = 16;//暂时只显示16个
        }
        else if (MyNowingVipInfo.Count < 16)
        {
            MaxGame = MyNowingVipInfo.Count;
        }
        
        // Rows are the ceiling of MaxGame / col. With col 3 and 7 items, 7 % 3 = 1, so 1 + 2 = 3
        // rows. With col at 1, rows equal MaxGame.
        int num = MaxGame % col;

        if (num == 0)
        {
            num = MaxGame / col;
        }
	    else 
	    {
            num = 1 + MaxGame / col;
	    }
        //生成格子预制体并且给她绑到滚动条
        _itemGrid = Instantiate(ItemGridInstance) as GameObject;
        _itemGrid.transform.parent = TargetScrollView.gameObject.transform;
        _itemGrid.transform.localScale = Vector3.one;
        _itemGrid.transform.localPosition = ItemGridInstance.transform.localPosition;
        _itemGrid.gameObject.SetActive(true);
        // At least two rows are built, so a single effect gets an extra row whose cells setItem
        // hides.
        if (num == 1)
        {
            num++;
        }
        // Scrolling is enabled only above seven rows.
        if (num > 7)
        {
            //加滑动组件
            TargetScrollView.GetComponent<UIScrollView>().enabled = true;
        }
        else
        {
            //减滑动组件
            TargetScrollView.GetComponent<UIScrollView>().enabled = false;
        }
        //有几行就有几个格子
        for (int i = 1; i <= num; i++)
        {
            GameObject Mk = Instantiate(Empty) as GameObject;
            Mk.transform.parent = _itemGrid.transform;
            Mk.transform.localScale = new Vector3(1, 1, 1);
            Mk.name = "Mk_" + i;
            _listItemGame.Insert(i - 1, Mk);
            Mk.gameObject.SetActive(true);
            Mk.transform.localPosition = new Vector3(0, 0, 0);
        }

        //每行有几个小游戏就有几列   
        for (int i = 1; i <= MaxGame; i++)
        {

            GameObject item = Instantiate(Game) as GameObject;
            // Item i (1-based) goes to row (i - 1) / col. With col 3, items 1 to 3 land in row 0
            // and item 4 in row 1.
            int Row = i / col;//行
            int Col = i % col;//列
            if (Col == 0)
            {
                Row = Row - 1;
                Col = col;
            }
            item.name = "item_" + i;
            item.transform.parent = _listItemGame[Row].transform;
            _listItemGame[Row].gameObject.GetComponent<UIGrid>().Reposition();
            item.transform.localScale = new Vector3(1, 1, 1);
            item.gameObject.SetActive(true);
        }

        if (_listItemGame.Count <= 1)
        {
            for (int i = 0; i < _listItemGame.Count; i++)
            {
                _listItemGame[i].gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
        }

        // Unlike num, this count uses every shown effect rather than the 16-item cap, and it has
        // no two-row minimum. minIndex lets realIndex run from 0 down to -(hangCount - 1).
        int hangCount = 0;
        if (MyNowingVipInfo.Count % col != 0)
        {
            hangCount = MyNowingVipInfo.Count / col + 1;
        }
        else
        {
            hangCount = MyNowingVipInfo.Count / col;
        }

        _itemGrid.GetComponent<UIWrapContent>().SortAlphabetically();
        _itemGrid.GetComponent<UIWrapContent>().minIndex = -(hangCount - 1);
        // Removed again in resetMailState before the grid is destroyed, so the handler never
        // stacks.
        _itemGrid.GetComponent<UIWrapContent>().onInitializeItem += itemInitialize;
        _itemGrid.GetComponent<UIGrid>().Reposition();
        //更新滚动条
        TargetScrollView.GetComponent<UIScrollView>().ResetPosition();
      
    }

    void itemInitialize(GameObject obj, int wrapIndex, int realIndex)
    {
        int hang = -realIndex;

        for (int i = 0; i < obj.transform.childCount; i++)
        {
            GameObject target = obj.transform.GetChild(i).gameObject;
            // realIndex 0, -1, -2 maps to rows 0, 1, 2, and cells get 1-based indexes. For
            // example, col 1 and realIndex -2 give index 3, which is read as MyNowingVipInfo[2].
            int index = hang * col + 1 + i; ;

            setItem(index, target);
        }
    }

    void setItem(int index, GameObject obj)
    {
        obj.SetActive(true);
        obj.name = "Item_" + index;
        index -= 1;
        // Cells past the last shown effect are hidden.
        if (index >= MyNowingVipInfo.Count)
        {
            obj.SetActive(false);
        }
        else
        {
            Protovipeffect Effect = ioo.protoManager.Portovipeffect.get(MyNowingVipInfo[index]);
            LuaManager._instance.CallMethodLua("SetItem", "panelVipWelfare", new object[] { Effect, obj });
        }
    }
    //重置滑动框
    void resetMailState()
    {
        if (_itemGrid != null)
        {
            _itemGrid.GetComponent<UIWrapContent>().onInitializeItem -= itemInitialize;
        }
        // The coroutine resets the clip offset and position 0.3 s later, after the new grid has
        // been built.
        StartCoroutine(SetViction());

        NGUITools.Destroy(_itemGrid);
        _listItemGame.Clear();
    }

    IEnumerator SetViction()
    {
        yield return new WaitForSeconds(0.3f);
        TargetScrollView.gameObject.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);

        TargetScrollView.gameObject.transform.localPosition = new Vector3(0, 0, 0); 
    }

    /// <summary>
    /// Copies obj under ObjParent at y -66, shows its Effect_UI_Icon_new child, enables its
    /// collider and registers it for Lua clicks. The copy then scales from zero to full size over
    /// 0.5 s, and only the latest copy is kept in itemObj.
    /// </summary>
    public void CopyItem(GameObject obj, GameObject ObjParent)
    {
        GameObject _item = Instantiate(obj) as GameObject;
        itemObj = _item;
        _item.transform.parent = ObjParent.transform;
        _item.transform.localScale = Vector3.one;
        _item.transform.localPosition = new Vector3(0, -66, 0);
        _item.gameObject.transform.Find("Effect_UI_Icon_new").gameObject.SetActive(true);
        _item.name = "Item";
        _item.gameObject.GetComponent<BoxCollider2D>().enabled = true;
        _targetLua.AddClickObj(_item.gameObject);
        TweenScale scale = _item.AddComponent<TweenScale>();
        scale.from = new Vector3(0, 0, 0);
        scale.to = new Vector3(1, 1, 1);
        scale.style = UITweener.Style.Once;
        scale.duration = 0.5f;     
    }

    /// <summary>
    /// Destroys only the copy made by the latest CopyItem call.
    /// </summary>
    public void DestroyObj()
    {
        Destroy(itemObj.gameObject);
    }
}
