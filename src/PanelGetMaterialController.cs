/*
 * Runs a looping item wheel and awards the item under the pointer when the wheel stops. Two
 * strips, lastFiveItem and itemsList, slide left each frame and jump ahead of each other, so the
 * row appears endless. Holding the stop button raises the speed. Releasing it after more than a
 * second slows the wheel to zero. StopItemListMove then finds the item left of the pointer,
 * applies it as a value or puts it in the bag or box, and starts a two-second timer. When the
 * timer ends, Update opens the receive panel and destroys this one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 拿取材料界面
/// </summary>
public class PanelGetMaterialController : MonoBehaviour {
    public float startSpeed = 1f;   //初始速度
    public float MoveSpeed = 5f;    //最大速度
    public float cutSpeed = 0.005f; //减少速度
    public float limitMin = 1f;
    public float limitMax = 5f;

    /// <summary>
    /// Spacing of one item in local units. All strip lengths and thresholds are multiples of it.
    /// </summary>
    private float itemWidth =119.2f;
    /// <summary>
    /// Strip that is five items wide. It leapfrogs with itemsList to close the loop.
    /// </summary>
    public GameObject lastFiveItem; //最后5个物品
    public List<GameObject> objList = new List<GameObject>();  //物品集合

    public GameObject itemsList;    //物品容器
    public GameObject item;         //物品
    public GameObject zhizhen;      //指針
    public GameObject onUpEffect;   //加速图标
    private bool isStop = false;    //是否停止

    public bool isOnClickStopBtn = false;   //是否点击减速
    public bool isOnPressStopBtn = false;   //是否按下减速
    public bool isOnUpStopBtn = false;   //是否开始减速

    public GameObject closeBtn; //关闭
    float cutDownTime = 0;
    /// <summary>
    /// Total item count. itemsList is treated as spanning allListCount - 5 items.
    /// </summary>
    public int allListCount = 0;    //物品总数量

    float playEffectTime = 0;
    public bool isPlayGetEffect = false;

    /// <summary>
    /// Seconds the stop button has been held. Release decides from this value whether to
    /// decelerate.
    /// </summary>
    public float onPressTime = 0;
    string getItemId;

    void Start() {
     
    }
    void Update() {
        // Uses unscaled time, so the two-second wait runs even when timeScale is 0, and it runs
        // before the isStop return, so it still counts after selection.
        if (isPlayGetEffect) {
            playEffectTime += Time.unscaledDeltaTime;
            if (playEffectTime >= 2) {
                Singleton<UIManager>.instance.showUIPanel("panelReceiveItemKB", 4, 11);
                LuaManager._instance.CallMethodLua("SetCompositeID", "panelReceiveItemKB", new object[]{ getItemId});
                Singleton<UIManager>.instance.DestroyUIPanel("panelGetMaterialKB");
                isPlayGetEffect = false;
                playEffectTime = 0;
            }
        }

        // Once an item is chosen, the wheel stops moving and the speed stops changing.
        if (isStop) return;
        if (isOnPressStopBtn) {
            onPressTime += Time.deltaTime;
            // Adds 10 units per second while the hold lasts up to limitMax seconds. A five-second
            // hold starting from 1 reaches 51.
            if (onPressTime <= limitMax) {
                startSpeed += Time.deltaTime * 10;
            } 
        }
        if (isOnUpStopBtn) {
            // A hold over one second shows the icon and slows the wheel by 7 per second, so 51
            // takes about 7.3 s to reach 0. A shorter hold resets the speed to MoveSpeed and
            // clears the hold time, so a tap does not stop the wheel.
            if (onPressTime > 1) {
                if (!onUpEffect.activeSelf) {
                    onUpEffect.SetActive(true);
                }
                if (startSpeed > 0) {
                    startSpeed -= Time.deltaTime * 7;
                } else {
                    startSpeed = 0;
                }
            } else {
                startSpeed = MoveSpeed;
                onPressTime = 0;
            }
        }
        // speed is an offset per frame in local units. It is not scaled by deltaTime.
        MoveItemList(startSpeed);   //物品列表循环播放
        StopItemListMove();         //停止物品移动
    }
    /// <summary>
    /// Raises startSpeed by 0.2 per call while it is below MoveSpeed, so it can overshoot by up to
    /// 0.2: 4.9 becomes 5.1.
    /// </summary>
    void RefreshMoveSpeed() {
        if (startSpeed < MoveSpeed) {
            startSpeed += 0.2f;
        }
    }
    /// <summary>
    /// 播放物品列表循环播放
    /// </summary>
    /// <param name="speed"></param>
    void MoveItemList(float speed) {
        // Each strip moves left until it passes its own threshold. Then it is placed right after
        // the other strip. With allListCount 20, itemsList wraps past -1788 and lastFiveItem wraps
        // past -596.
        if (lastFiveItem.transform.localPosition.x >= -(itemWidth*5)) {
            lastFiveItem.transform.localPosition = new Vector3(lastFiveItem.transform.localPosition.x - speed, lastFiveItem.transform.localPosition.y, lastFiveItem.transform.localPosition.z);
            if (itemsList.transform.localPosition.x < -(itemWidth*(allListCount-5))) {
                // Places itemsList 596 units (five items) to the right of lastFiveItem. If
                // lastFiveItem is at -100, itemsList goes to 496.
                float x = (itemWidth*5) + lastFiveItem.transform.localPosition.x;
                itemsList.transform.localPosition = new Vector3(x, itemsList.transform.localPosition.y, itemsList.transform.localPosition.z);
            }
        } else {
            // Places lastFiveItem (allListCount - 5) items to the right of itemsList.
            float x = (itemWidth*(allListCount - 5)) + itemsList.transform.localPosition.x;
            lastFiveItem.transform.localPosition = new Vector3(x, lastFiveItem.transform.localPosition.y, lastFiveItem.transform.localPosition.z);
        }

        if (itemsList.transform.localPosition.x >= -(itemWidth*(allListCount - 5))) {
            itemsList.transform.localPosition = new Vector3(itemsList.transform.localPosition.x - speed, itemsList.transform.localPosition.y, itemsList.transform.localPosition.z);
            if (lastFiveItem.transform.localPosition.x < -(itemWidth*5)) {
                float x = (itemWidth*(allListCount - 5)) + itemsList.transform.localPosition.x;
                lastFiveItem.transform.localPosition = new Vector3(x, lastFiveItem.transform.localPosition.y, lastFiveItem.transform.localPosition.z);
            }
        } else {
            float x = (itemWidth*5) + lastFiveItem.transform.localPosition.x;
            itemsList.transform.localPosition = new Vector3(x, itemsList.transform.localPosition.y, itemsList.transform.localPosition.z);
        }
    }
    /// <summary>
    /// 停止物品移动
    /// </summary>
    void StopItemListMove() {
        // Runs every frame while the speed is at or below zero, not only on the first such frame.
        if (startSpeed <= 0) {
            for (int i = 0; i < objList.Count; i++) {
                // The last item pairs with item 0, so the gap where the loop wraps is also
                // checked.
                int next = i + 1;
                if (i == objList.Count - 1) {
                    next = 0;
                }
                // A pointer strictly between item i and the next one selects item i. This uses
                // world x, while the strips move in local x.
                if (zhizhen.transform.position.x > objList[i].transform.position.x) {
                    if (zhizhen.transform.position.x < objList[next].transform.position.x) {
                        LuaManager._instance.CallMethodLua("CloseOnClickEffect", "panelGetMaterialKB", new object[0]);

                        GameObject tempEffect = ioo.efectManager.GetInstance("Effect_UI_panelGetMaterialKB");
                        tempEffect.transform.parent = objList[i].transform;
                        tempEffect.transform.localPosition = new Vector3(78, 0, 0);
                        tempEffect.transform.localEulerAngles = new Vector3(0, 0, 0);
                        tempEffect.transform.localScale = new Vector3(1, 1, 1);
                        onUpEffect.SetActive(false);
                        // A name like "a:n" gives the value n to panelFight. Any other name is
                        // parsed as an item id. int.Parse throws FormatException on text that is
                        // not a number.
                        if( objList[i].name.Split(new char[] { ':' }).Length > 1)
                        {
                            string[] objInfo = objList[i].name.Split(new char[] { ':' });
                            int value = int.Parse(objInfo[1]);
                            Singleton<panelFight>.instance.SetInsValue(value);
                            Singleton<panelFight>.instance.insValue.text = ioo.dataManager.playerAttr.CurrentInsValue.ToString();
                            getItemId = objList[i].name;
                            isPlayGetEffect = true;
                        } else
                        {
                            int itemId = int.Parse(objList[i].name);
                            getItemId = objList[i].name;
                            ProtoitemMessage proItem = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(itemId);

                            // The bag is tried first and the box only if the bag cannot hold the
                            // item. With bagSupportWeight 18, itemweight 3 and a bag total of 20,
                            // 21 > 20, so the item goes to the box if the box has room.
                            bool isPutInBag = PlayerAnimController.instance.bagSupportWeight + proItem.itemweight <= Singleton<BagManager>.instance.GetAllBagWeight();
                            bool isPutInBox = Singleton<BagManager>.instance.boxWeight + proItem.itemweight <= Singleton<BagManager>.instance.mostBoxWeight;

                            if (isPutInBag || isPutInBox)
                            {
                                if (isPutInBag)
                                {
                                    Singleton<BagManager>.instance.PutInBag(itemId, 1);
                                }
                                else
                                {
                                    Singleton<BagManager>.instance.PutInBox(itemId);
                                }

                                isPlayGetEffect = true;
                            }
                            else
                            {
                                // If neither the bag nor the box fits, the close button is shown
                                // and no reward timer starts.
                                closeBtn.SetActive(true);
                            }
                        }

                        // Freezes all further movement in Update. continue skips the exact-edge
                        // nudge below for this item.
                        isStop = true;
                        continue;
                    }
                }
                // A pointer exactly on an item edge matches no gap, so the strips shift by 0.5 and
                // a later frame can find it strictly between two items.
                if (zhizhen.transform.position.x == objList[i].transform.position.x ||
                    zhizhen.transform.position.x == objList[next].transform.position.x) {
                    MoveItemList(0.5f);
                }
            }
            // Clears the release flag so the deceleration branch in Update stops running.
            isOnUpStopBtn = false;
        }
    }
    /// <summary>
    /// 点击关闭按键
    /// </summary>
    public void OnClosePanel() {
        // Hides the joystick bag button and raises the failure event for whatever listens to it.
        panelJoystick.instance.openBagBtn.SetActive(false);
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnCloseGetMaterialFail", new object[0]);
    }
}
