/*
 * Builds an NGUI scroll list of arena records. InstanceItem destroys any earlier grid, clones a
 * new grid under the scroll view, creates up to eight item clones and registers each item's
 * LookBtn with the BaseLua found in Start, so Start must run first. setItem reads
 * ArenaManager.RecordList and passes each record to the Lua SetItem function. UIWrapContent reuses
 * the items through itemInitialize.
 */
using UnityEngine;


public class ArenaScrollView: MonoBehaviour
{
    public GameObject objGame;
    GameObject _itemGrid;//子节点的父节点
    public GameObject ItemGridInstance;//子节点的gameobject
    public GameObject TargetScrollView;
    private int dataCount = 0;

    private BaseLua _targetLua;


    /// <summary>
    /// Replaced by every InstanceItem call, so the starting value is never used.
    /// </summary>
    private int MaxGame = 9;

    // Use this for initialization
    void Start()
    {
        _targetLua = gameObject.GetComponent<BaseLua>();
    }

    /// <summary>
    /// 初始化项
    /// 传所有的数量
    /// </summary>
    /// <param name="allCount"></param>
    public void InstanceItem(int allCount)
    {

        //初始化偏移值
        TargetScrollView.gameObject.transform.localPosition = new Vector3(0, 0, 0);
        TargetScrollView.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;



        resetState();
        dataCount = allCount;

        // Caps the items built, e.g. 20 records build 8 reused items, while 3 records build 3.
        if (allCount > 8)
        {
            MaxGame = 8;
        }
        else
        {
            MaxGame = allCount;
        }
        

        _itemGrid = Instantiate(ItemGridInstance) as GameObject;
        _itemGrid.transform.parent = TargetScrollView.gameObject.transform;
        _itemGrid.transform.localScale = Vector3.one;
        _itemGrid.transform.localPosition = ItemGridInstance.transform.localPosition;

        _itemGrid.gameObject.SetActive(true);

        //如果全部个数不够最大的个数，则不开启
        _itemGrid.GetComponent<UIWrapContent>().enabled = !(allCount <= 8);
        for (int i = 1; i <= MaxGame; i++)
        {
            GameObject item = Instantiate(objGame) as GameObject;
            item.transform.parent = _itemGrid.transform;

            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;

            var btn = item.transform.Find("LookBtn").gameObject;
            _targetLua.AddClickObj(btn.gameObject);


            //如果没有8个的话，则创建的时候直接赋值，每个子节点创建的时候先放一个初始化索引
            if (MaxGame <= 8)
            {
                setItem(i-1, item);
            }
        
        }

        //把上限打开
        _itemGrid.GetComponent<UIWrapContent>().enabled = true;

        //当次数不超过5次时关闭滑动
        if (allCount <= 5)
        {
            // Five or fewer records turn scrolling off.
            TargetScrollView.gameObject.GetComponent<UIScrollView>().enabled = false;
            
        }
        else
        {
            TargetScrollView.gameObject.GetComponent<UIScrollView>().enabled = true;
        }

        _itemGrid.GetComponent<UIWrapContent>().SortAlphabetically();
        // Real indices run downward from zero, so 12 records give minIndex -11, covering records 0
        // to 11.
        _itemGrid.GetComponent<UIWrapContent>().minIndex = -(allCount - 1);
        _itemGrid.GetComponent<UIWrapContent>().onInitializeItem += itemInitialize

        ;

    }





    void itemInitialize(GameObject obj, int wrapIndex, int realIndex)
    {
        
        // Negates the wrap index back to a record index, e.g. -3 gives record 3.
        int index = -realIndex;

        setItem(index, obj);

    }

    void setItem(int index, GameObject obj)
    {
        obj.gameObject.SetActive(true);

        // Items past the record count are hidden, while the rest are named by index and filled by
        // Lua.
        if (index > dataCount)
        {
            obj.SetActive(false);
        }
        else
        {
            if (index <= dataCount)
            {
                msg_class.arena_record rs = ioo.ArenaManager.RecordList[index];
                obj.gameObject.name = "Item-" + index.ToString();

                LuaManager._instance.CallMethodLua("SetItem", "panelReport", obj,rs);

            }
        }
    }




    /// <summary>
    /// 节点消失之前的数据重置
    /// </summary>
    void resetState()
    {
        if (_itemGrid != null)
        {
            // On the first call _itemGrid is null, so there is nothing to detach or destroy yet.
            _itemGrid.GetComponent<UIWrapContent>().onInitializeItem -= itemInitialize;
        }

        NGUITools.Destroy(_itemGrid);
    }
}
