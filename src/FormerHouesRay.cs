/*
 * Drives the house screen: it builds the room's furniture when the panel awakes, turns taps on the
 * 3D view into hero selection through a raycast, moves the camera and a curtain prefab, spawns UI
 * effects, and fills a capped, wrapping list of house entries. Most visible reactions are handed
 * to functions of the Lua table panelFormerHoues through LuaManager, and Lua return values gate
 * several paths. lastheroid is the shared selection state: zero means no hero is in the head pose,
 * and every selecting path first puts the previous hero back to SHOW_IDLE. Awake runs before
 * Start, so furniture created from Awake does not update the level label, which Start looks up
 * later.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;
public class FormerHouesRay : MonoBehaviour {

    //射线长度
    private const float _RAY_LENGTH = 20f;
    /// <summary>
    /// Toggle for OnFinish: the first call sets it, the second clears it and also tears down the
    /// game through Lua.
    /// </summary>
    private bool finish;
    /// <summary>
    /// Toggle for OnHeroPlay: only every second call reaches the Lua HeroplayFinish callback.
    /// </summary>
    private bool playhero;
    /*传值ID*/
    private ulong lastheroid;
    /// <summary>
    /// Toggle for BagFinish: the bag panel is closed only on every second tween finish.
    /// </summary>
    private bool CloseBag;
    public GameObject Game_Rotion;
    private GameObject objectHero;
    /// <summary>
    /// Set by Player_Animation and polled by Update; cleared once the Lua follow-up has fired or by
    /// SetPlayerIdle.
    /// </summary>
    bool affter_equip = false;
    public Animator animator_chuangliang;
    private GameObject Chuanglian;
    /// <summary>
    /// Fitting-room player created by Generate_Hero; Update reads it only while affter_equip is
    /// true, so it may stay null until then.
    /// </summary>
    private PlayerController Contriller_;
    /// <summary>
    /// Rotated pivot whose forward vector gives the facing of the generated hero; MyCamera replaces
    /// it and OnDestroy removes it.
    /// </summary>
    private GameObject Ponit_For;
    private GameObject Camer;

    #region 房间使用模块
    /// <summary>
    /// Duration in seconds of one camera move run by Test_Game.
    /// </summary>
    private float time = 1f;
    #endregion

    #region 装饰物使用模块
    private List<msg_class.house> usedecorate = new List<msg_class.house>();
    /// <summary>
    /// Decoration table keyed by id, loaded in Awake before CreteModel reads it.
    /// </summary>
    private Dictionary<int, Protodecorate> decorates = new Dictionary<int, Protodecorate>();
    /// <summary>
    /// The four bottom icon colliders are switched off together by HeadStart and back on by
    /// HeadEnd.
    /// </summary>
    private BoxCollider2D AI;
    private BoxCollider2D FEI;
    private BoxCollider2D LV;
    private BoxCollider2D DUO;
    #endregion

    #region 亲密列表
    private List<msg_class.houseluange> luanges = new List<msg_class.houseluange>();
    /// <summary>
    /// When true, OnClickHero ignores every tap; LuangesInstance sets it and CloseRay changes it.
    /// </summary>
    private bool isCloseRay=false;
    #endregion
    /// <summary>
    /// Guards CreteModel so the room furniture is built at most once per instance.
    /// </summary>
    bool isCreat = false;
    private GameObject scence;
    private UILabel Dlevel;
    public GameObject ScrollView;
    public GameObject ParentObj;
    public GameObject GameItem;
    /// <summary>
    /// Current list container cloned from ParentObj; LuangesInstance destroys the old one before
    /// cloning a new one.
    /// </summary>
    private GameObject UiGril=null;
    private BaseLua _formerhoueslua;

    void Awake() {
        // The table must be loaded before CreteModel, which reads decorates through
        // CretaInDecorates.
        decorates = ioo.protoManager.ProtoDecorateMgrTable.get();
        CreteModel();
        _formerhoueslua = this.gameObject.transform.GetComponent<BaseLua>();
    }
    void Start() {

        // Cached here because HeadStart and HeadEnd toggle these colliders and would fail on null
        // references before Start.
        AI = transform.Find("Bottom_UIpanel/AI/AIIcon").GetComponent<BoxCollider2D>();
        FEI = transform.Find("Bottom_UIpanel/FEi/FEiIcon").GetComponent<BoxCollider2D>();
        LV = transform.Find("Bottom_UIpanel/LV/LVIcon").GetComponent<BoxCollider2D>();
        DUO = transform.Find("Bottom_UIpanel/DUO/DUOIcon").GetComponent<BoxCollider2D>();

        Camer = ioo.uiManager.mainCamera.gameObject;
        // Both handlers are static or shared events, so OnDestroy removes them again to stop calls
        // into a destroyed object.
        UICamera.onClick += OnClickHero;
        ioo.ChargeManager.ChargeEnd_Android += Open;
        if (Dlevel == null)
        {
            Dlevel = this.gameObject.transform.Find("Bottom_Left/Level_Songti_").GetComponent<UILabel>();
        }
    }
    void OnDestroy() {
        ioo.ChargeManager.ChargeEnd_Android -= Open;
        UICamera.onClick -= OnClickHero;
        if (Ponit_For != null) {
            Destroy(Ponit_For.gameObject);
        }
        // Resets the stored decoration type to -1 when the screen goes away, and then frees the
        // furniture assets.
        PlayerPrefs.SetInt("DecoratyType",-1);
        ioo.unitManager.ClearFurnitureAssets();
    }
    void Update() {
        // The && stops Contriller_ from being read while the flag is false; once the hero is back
        // in HERO__SELECT_IDLE the Lua follow-up runs once and the flag is cleared.
        if (affter_equip && Contriller_.state==PlayerState.HERO__SELECT_IDLE) {
          
            LuaManager._instance.CallMethodLua("Affter_paly", "panelFormerHoues");
            affter_equip=false;
        }
    }
    private void Open(string s)
    {
        // Called when the Android charge ends; the string argument is not used, and the decorate
        // panel is pushed onto the UI stack.
        ioo.uiManager.showUIPanel("panelHouseDecorate", UIManager.BACK_TYPE.STACK);
    }

   /// <summary>
   /// 世界转UI得到2D坐标
   /// </summary>
   /// <param name="point"></param>
   /// <returns></returns>
    public Vector3 WorldToUI(Vector3 point) {
        // The world point is first turned into screen pixels by the 3D main camera, then back into
        // world space by the NGUI camera that handled the current event.
        Vector3 vec = Camera.main.WorldToScreenPoint(point);      //世界转屏幕
        //NGUI中要注意使用正确的摄像机将屏幕坐标转换成NGUI中的UI世界坐标
        Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(vec);   //屏幕转UI世界
        pos.z = 0;                                                   //将z轴坐标归0
        return pos;
    }

    private void OnClickHero(GameObject go) {
        // Taps are dropped early in this order: rays closed, Lua NoRay returning 1, a LookBtn-
        // button, or one of the listed UI object names.
        if (isCloseRay) {
            return;
        }
        object[] noRay = LuaManager._instance.CallMethodLua("NoRay", "panelFormerHoues");
        string noRayStr = noRay[0].ToString();
        if (int.Parse(noRayStr) == 1)
        {
            return;
        }
        
        if (go.name.IndexOf("LookBtn-") > -1)       //如果是送礼以前的小黄条不触发射线
        {
            return;
        }
        if (go.name == "Gift" || go.name == "SurePraise" || go.name == "mengban" || go.name == "barter" || go.name == "bath" || go.name == "BtnDecorate" || go.name == "HouesListBtn" || go.name == "HouesLuange" || go.name == "DayArrange" || go.name == "Black" || go.name == "mengban1")
        {
            return;
        }
        // Only x and y of the last NGUI touch are used; ScreenPointToRay casts from the camera
        // through that pixel.
        Vector3 touch = new Vector3(UICamera.lastTouchPosition.x, UICamera.lastTouchPosition.y, 0);
        //生成一条射线
        Ray ray = ioo.uiManager.mainCamera.ScreenPointToRay(touch);

        //返回射线所产生的碰撞
        RaycastHit hit;

        //区分射线碰到的物体
        RaycastHit[] rayary = Physics.RaycastAll(ray, _RAY_LENGTH, LayerMask.GetMask("SuWuBox"));

        // A single hit on the SuWuBox layer is treated as a tap on empty space: Lua closes its
        // margin UI and any selected hero goes back to idle. Zero hits do nothing.
        if (rayary.Length == 1)
        {
            LuaManager._instance.CallMethodLua("OnClickMargin", "panelFormerHoues");
            if (lastheroid != 0)
            {
                UnitController player;
                Singleton<UnitManager>.instance.showPlayer.TryGetValue(lastheroid,out player);
                ((PlayerController)player).setShowPlayerState(PlayerState.SHOW_IDLE);
                lastheroid = 0;
            }

        }
        else if (rayary.Length > 1)
        {
            // With several hits, every hit carrying HeroBoxCollidrid resets the previous hero,
            // selects its own and notifies Lua, so the last such hit in the array ends up selected
            // and Lua receives one HeroID call per hero hit.
            for (int i = 0; i < rayary.Length; i++)
            {
                if (rayary[i].collider.gameObject.GetComponent<HeroBoxCollidrid>() == null)
                {  
                    continue;
                }
                if (lastheroid != 0)
                {
                    UnitController player;
                    Singleton<UnitManager>.instance.showPlayer.TryGetValue(lastheroid, out player);
                    ((PlayerController)player).setShowPlayerState(PlayerState.SHOW_IDLE);
                    lastheroid = 0;
                }
                ulong id = rayary[i].collider.gameObject.GetComponent<HeroBoxCollidrid>().hero_id;
                lastheroid = id;
                 UnitController player_break;
                Singleton<UnitManager>.instance.showPlayer.TryGetValue(lastheroid,out player_break);
                ((PlayerController)player_break).setShowPlayerState(PlayerState.SHOW_HEAD);

                LuaManager._instance.CallMethodLua("HeroID", "panelFormerHoues", id);
            }
        }
    }

    /// <summary>
    /// 点击空白处关闭羁绊
    /// </summary>
    public void Close()
    {
        // Same reset as the single-hit branch of OnClickHero, exposed for callers outside the
        // raycast.
        LuaManager._instance.CallMethodLua("OnClickMargin", "panelFormerHoues");
        if (lastheroid != 0)
        {
            UnitController player;
            Singleton<UnitManager>.instance.showPlayer.TryGetValue(lastheroid,out player);
            ((PlayerController)player).setShowPlayerState(PlayerState.SHOW_IDLE);
            lastheroid = 0;
        }
    }

    /// <summary>
    /// 点击头像query显示角色指定动作
    /// 人物页面调用，其他调用OnClickHero
    /// </summary>
    /// <param name="id"></param>
    public void OnClickHead(ulong id)
    {
        // The previously selected hero is always released first, even when the new id turns out
        // not to be shown.
        if (lastheroid!=0)
        {
            UnitController player;
            Singleton<UnitManager>.instance.showPlayer.TryGetValue(lastheroid,out player);
            ((PlayerController)player).setShowPlayerState(PlayerState.SHOW_IDLE);
            lastheroid = 0;
        }
        UnitController  playerH;
       // The id is stored, the head pose set and the Lua callback made only on a match.
       bool  found = Singleton<UnitManager>.instance.showPlayer.TryGetValue(id, out playerH);
       if (found)
       {
           lastheroid = id;
           ((PlayerController)playerH).setShowPlayerState(PlayerState.SHOW_HEAD);
           // Disables the four bottom icons while a hero is in the head pose; OnFinish turns them
           // back on through HeadEnd.
           HeadStart();
           LuaManager._instance.CallMethodLua("HeroID", "panelFormerHoues", id);
       }
    }
    private void HeadStart()
    {
        AI.enabled = false;
        FEI.enabled = false;
        LV.enabled = false;
        DUO.enabled = false;
    }
    private void HeadEnd()
    {
        AI.enabled = true;
        FEI.enabled = true;
        LV.enabled = true;
        DUO.enabled = true;
    }
    /// <summary>
    /// 让热量表上面的两个角色归位
    /// </summary>
    public void CloseHeroPlay() {
        // Lua Emptypos runs first, then the selected hero, if any, returns to idle and the
        // selection is cleared.
        LuaManager._instance.CallMethodLua("Emptypos", "panelFormerHoues");
        if (lastheroid != 0) {
            UnitController player;
            Singleton<UnitManager>.instance.showPlayer.TryGetValue(lastheroid,out player);
            ((PlayerController)player).setShowPlayerState(PlayerState.SHOW_IDLE);
            lastheroid = 0;
        }
    }

    /// <summary>
    /// 显示加热量成功的特效
    /// </summary>
    public void ShowEffectHeart()
    {
        GameObject prefab = ioo.efectManager.Get("Effect_UI_JieSuan_qinmiduUP_MAX");
        GameObject effect = Instantiate(prefab) as GameObject;
        effect.transform.parent = this.gameObject.transform;
        effect.transform.localScale = new Vector3(1,1,1);
        effect.transform.localPosition = new Vector3(0, 0, 0);
        // The effect is created inactive and shown only after the coroutine's delay, together with
        // the Lua heart icon update.
        effect.gameObject.SetActive(false);
        StartCoroutine(WaitEffectTime(0.5f, effect));
    }

    IEnumerator WaitEffectTime(float wait, GameObject obj)
    {
        // The delay is a fixed 0.2 seconds; the wait argument does not take part.
        yield return new WaitForSeconds(0.2f);
        LuaManager._instance.CallMethodLua("InimaitCloseIcon", "panelFormerHoues");                   //加心心的ICon
        obj.gameObject.SetActive(true);                     
    }

    /// <summary>
    /// 进入游戏后执行动画
    /// </summary>
    public void OnFinish()
    {
        // Each call runs Lua FinishGame; every second call also runs DestoryPlayGame and resets
        // the toggle, and every call re-enables the bottom icons.
        if (!finish)
        {
            LuaManager._instance.CallMethodLua("FinishGame", "panelFormerHoues", 0);             //进入游戏的动态和静态列表
            finish = true;
        }else
        {
            LuaManager._instance.CallMethodLua("FinishGame", "panelFormerHoues",0);

            LuaManager._instance.CallMethodLua("DestoryPlayGame", "panelFormerHoues");

            finish = false;
        }
        HeadEnd();
    }


    /// <summary>
    /// 玩偶主界面站起来
    /// </summary>
    public void OnHeroPlay()
    {
        // The first call only arms the toggle; the second calls Lua HeroplayFinish and disarms it.
        if (!playhero)
        {
            playhero = true;
        }
        else
        {                                       //运行玩偶游戏
            LuaManager._instance.CallMethodLua("HeroplayFinish", "panelFormerHoues");
            playhero = false;
        }
    }

    public void Nofelling() {
        LuaManager._instance.CallMethodLua("FinishNofelling", "panelFormerHoues");
    }

    public void inimatiomDown() {          // 上升的动画调用Lua
        LuaManager._instance.CallMethodLua("EndShowFontChenge", "panelFormerHoues");
    }

    public void AddLimition() {            //增加的动画
        LuaManager._instance.CallMethodLua("EndShowFontChenge", "panelFormerHoues");
    }


    /*背包调用服装*/
    public void BagAnimationFinish(GameObject obj)
    {
        // Registers BagFinish on the tween's onFinished, so the bag logic runs when that scale
        // tween ends.
        EventDelegate.Add(obj.GetComponent<TweenScale>().onFinished, BagFinish);
    }
    void BagFinish()
    {
        // Only every second finish closes the bag panel and its root; Lua BagTweenFinish runs on
        // every call.
        if (!CloseBag)
        {
            CloseBag = true;
        }
        else
        {
        
            ioo.uiManager.DestroyUIPanel("panelBag");
            ioo.uiManager.DestroyUIRootBag();
            object[] goflag=  LuaManager._instance.CallMethodLua("BuyPanelItem", "panelFormerHoues");
            string resultText = goflag[0].ToString();
            int result = int.Parse(resultText);
            // A Lua BuyPanelItem result of 2 closes the item description root and opens the buy
            // panel; other values do nothing more.
            if (result == 2)
            {
                ioo.uiManager.DestroyUIRootItemdescribe();
                ioo.uiManager.showUIPanel("panelBuyItem", UIManager.BACK_TYPE.STACK);
            }
            else {
            
            }
            CloseBag = false;
        }
        LuaManager._instance.CallMethodLua("BagTweenFinish", "panelFormerHoues");
    }

    /// <summary>
    /// 创建一个英雄
    /// </summary>
    /// <param name="id">配表ID</param>
    public void Generate_Hero(ulong id)
    {
        // The hero's own proto id picks a row of the create table, whose proto_id is the model
        // that gets spawned.
        int creat = ioo.protoManager.ProtoHeroCreateMgrTable.get(ioo.heroAttrManager.AllHeroData[id].protoid).proto_id;
        Vector3 creatPos = new Vector3(0.32f, 4.92f, 7.39f);
        Vector3 creatAngle = new Vector3(0, 164.0f, 0);
        // A fresh pivot rotated 164 degrees about Y supplies the forward vector used as the hero's
        // facing.
        GameObject Parent=  MyCamera(creatAngle);
       Contriller_ = ioo.unitManager.showFittingRoomPlayer(creatPos, Parent.transform.forward, creat,id);
    }

    /// <summary>
    /// 创建摄像机父物体
    /// </summary>
    /// <param name="creatAngle"></param>
    /// <returns></returns>
    public GameObject MyCamera(Vector3 creatAngle)
    {
        // Only one pivot exists at a time: an old one is destroyed and replaced before the new
        // rotation is applied.
        if (Ponit_For == null)
        {
            Ponit_For = new GameObject();
            Ponit_For.transform.eulerAngles = new Vector3(creatAngle.x, creatAngle.y, creatAngle.z);
        }
        else {
            Destroy(Ponit_For.gameObject);
            Ponit_For = null;
            Ponit_For = new GameObject();
            Ponit_For.transform.rotation = new Quaternion(0,0,0,1);
            Ponit_For.transform.rotation = Quaternion.Euler(creatAngle.x, creatAngle.y, creatAngle.z);
        }
        return Ponit_For;
    }
    /// <summary>
    /// 英雄旋转绑定
    /// </summary>
    /// <param name="id">目标</param>
   public  void  Hero_Revolution(ulong id) {
        // The indexer throws if id is not among the shown players, so the hero must already be
        // spawned.
        objectHero = ioo.unitManager.showPlayer[id].gameObject;
        Game_Rotion.gameObject.GetComponent<SpinWithMouse>().target=objectHero.gameObject.transform;
        Game_Rotion.gameObject.SetActive(true);
   }
   /// <summary>
   /// 根据英雄ID返回表情ID
   /// </summary>
   /// <param name="id"></param>
   /// <param name="face"></param>
   /// <returns></returns>
 public  int  RetrunFace(int id,int face) {
     int temp =0;
     // Ids 1 to 4 select the matching face column of the face row; any other id returns 0.
     if (id == 1)
     {
         temp = ioo.protoManager.ProtoSendFace.get(face).face_hero1;
     }
     else if (id == 2)
     {
         temp = ioo.protoManager.ProtoSendFace.get(face).face_hero2;
     }
     else if (id == 3)
     {
         temp = ioo.protoManager.ProtoSendFace.get(face).face_hero3;
     }
     else if (id == 4)
     {
         temp = ioo.protoManager.ProtoSendFace.get(face).face_hero4;
     }
     return temp;
 }
 /// <summary>
 /// 送礼后执行的表情（返回的是随机表情的范围）
 /// </summary>
 /// <param name="giftid"></param>
 /// <param name="porple_id"></param>
 /// <returns></returns>
 public List<int> SendGiftAfterFace(int giftid,int porple_id)
 {
     List<int> temp = new List<int>();
     Protogift currgift = ioo.protoManager.ProtoGift.get(giftid);
     // People 1 to 4 select the gift's matching after-send face group; any other id leaves the
     // empty list.
     if (porple_id == 1)
     {
         temp = ioo.protoManager.ProtoFaceRandom.get(currgift.sendafter_hero1_face).random_value;
     }
     else if (porple_id == 2)
     {
         temp = ioo.protoManager.ProtoFaceRandom.get(currgift.sendafter_hero2_face).random_value;
     }
     else if (porple_id == 3)
     {
         temp = ioo.protoManager.ProtoFaceRandom.get(currgift.sendafter_hero3_face).random_value;
     }
     else if (porple_id == 4)
     {
         temp = ioo.protoManager.ProtoFaceRandom.get(currgift.sendafter_hero4_face).random_value;
     }
     return temp;
 }
 /// <summary>
 /// 升积分表情(返回的是随机表情的范围)
 /// </summary>
 /// <param name="id"></param>
 /// <param name="giftid"></param>
 /// <returns></returns>
 public  List<int> boostGift(int id, int giftid)
 {
     List<int> temp = new List<int>();
     Protogift currgift = ioo.protoManager.ProtoGift.get(giftid);
     // Ids 1 to 4 select the gift's matching intimacy face group; any other id leaves the empty
     // list.
     if (id == 1)
     {
         temp = ioo.protoManager.ProtoFaceRandom.get(currgift.intimate_hero1_face).random_value;
     }
     else if (id == 2)
     {
         temp = ioo.protoManager.ProtoFaceRandom.get(currgift.intimate_hero2_face).random_value;
     }
     else if (id == 3)
     {
         temp = ioo.protoManager.ProtoFaceRandom.get(currgift.intimate_hero3_face).random_value;
     }
     else if (id == 4)
     {
         temp = ioo.protoManager.ProtoFaceRandom.get(currgift.intimate_hero4_face).random_value;
     }
     return temp;
 }

 /// <summary>
 /// 表情随机表情
 /// </summary>
 /// <param name="face_id"></param>
 /// <returns></returns>
 public int RankFack(List<int> face_id) {
     // The integer Random.Range excludes its upper bound, so the +1 makes the last element
     // reachable: for [3, 7] the result is any of 3 to 7, and only the first and last elements
     // matter.
     int rankFace = UnityEngine.Random.Range(face_id[0], face_id[face_id.Count - 1]+1);
     return rankFace;
 }
 /// <summary>
 /// 返回实例效果
 /// </summary>
 /// <param name="EFFECT_HERO_EXP_ICON"></param>
 /// <param name="trans"></param>
 /// <returns></returns>
 public GameObject InstanceEffect(string EFFECT_HERO_EXP_ICON, GameObject trans)
 {
     GameObject prefab = ioo.uiManager.GetEffectUIResource(EFFECT_HERO_EXP_ICON);
     GameObject effect = Instantiate(prefab) as GameObject;
     // Parented under trans with zero local position and unit scale, so the effect sits exactly on
     // that object.
     effect.transform.parent = trans.transform;
     effect.transform.localPosition = Vector3.zero;
     effect.transform.localScale = Vector3.one;

     return effect;
 }
 /// <summary>
 /// 立即销毁物体
 /// </summary>
 /// <param name="obj"></param>
 public  void DestoryGame(GameObject obj) {
     if (obj != null)
     {
         DestroyImmediate(obj.gameObject);
         obj = null;
     }
     else { 
     
     }
 }
 /// <summary>
 /// 实例窗帘的方法
 /// </summary>
 public  void InstanChuangliang() {
     // Narrows the main camera to 40 degrees before the curtain is placed in front of it.
     ioo.uiManager.mainCamera.GetComponent<Camera>().fieldOfView =40;

     GameObject obj = ioo.uiManager.GetMarterResource("Scene_X07_chuanglian_prefab");
     obj = Instantiate(obj) as GameObject;
     // The curtain becomes a child of the main camera, so it follows the camera moves made by
     // Test_Game.
     obj.transform.parent = ioo.uiManager.mainCamera.transform;
     obj.transform.localPosition=new Vector3(-0.05f,-1, 1.7f);
     obj.transform.forward = -Camera.main.transform.forward;
     obj.transform.localScale = new Vector3(1, 1, 1);
     Chuanglian = obj;
     // Kept for playAnimation and ResetChuanglianAnimation, which need InstanChuangliang to have
     // run first.
     animator_chuangliang = obj.GetComponent<Animator>();
 }
 /// <summary>
 /// 停止窗帘位移的方法
 /// </summary>
 public void StopMoveCamera_Coroutine() {
     // Stopping by name works because the coroutine is always started with its string name.
     StopCoroutine("Test_Game");
 }
 public  void MoveCamer() {
     Vector3 src = new Vector3(1.55f, 5.96f, 4.89f);
     Vector3 creat = new Vector3(3.04f, -23.918f, -1.24f);
     // Any running move is stopped first, so only one camera move runs at a time; data[0] is the
     // target position and data[1] the Euler angles.
     StopCoroutine("Test_Game");
     Vector3[] game = new Vector3[2] { src, creat };
     StartCoroutine("Test_Game", game);
 }
 public void zuihokaishi() {
     Vector3 src = new Vector3(1.65f, 5.96f, 4.66f);
     Vector3 creat = new Vector3(3.24f, -11.3f, -0.547f);
     StopCoroutine("Test_Game");
     Vector3[] game = new Vector3[2] { src, creat };
     StartCoroutine("Test_Game", game);
 }
 IEnumerator Test_Game(Vector3[] data)
 {
     float tempTime = 0;
     // The move starts from wherever the camera is now, not from the src vector built by the
     // caller.
     Vector3 src = Camer.transform.position;

     while (true)
     {
         tempTime = tempTime + Time.deltaTime;
         // Example with time 1: after 0.5 seconds t is 0.5 and the camera is halfway; once the
         // elapsed time passes 1 the loop ends without a further step.
         if (tempTime > time)
         {
             break;
         }
         Move_Game(tempTime / time, src, data[0], data[1]);
         yield return new WaitForSeconds(Time.deltaTime);
     }
 }

 public void Move_Game(float t, Vector3 src, Vector3 target, Vector3 creatAngle)
 {
     // Linear blend: t of 0 gives src, t of 1 gives target; the rotation is set to the fixed
     // angles on every step rather than blended.
     Camer.transform.position = src * (1 - t) + t * target;
     Camer.transform.rotation = Quaternion.Euler(creatAngle.x, creatAngle.y, creatAngle.z);
 }

 public void DestoryChuanglian() {
     if (Chuanglian != null)
     {
         Destroy(Chuanglian.gameObject);
     }
 }
 public  void RefreshHero()
 {
     // Every still-existing entry of the UI manager's hero collider list is destroyed before the
     // rotation binding is cleared.
     for (int i = 0; i < ioo.uiManager.BoxCollidrid.Count; i++)
     {
         if (ioo.uiManager.BoxCollidrid[i] != null && ioo.uiManager.BoxCollidrid[i].gameObject != null)
         {
             Destroy(ioo.uiManager.BoxCollidrid[i].gameObject);
         }
     }
     Game_Rotion.gameObject.GetComponent<SpinWithMouse>().target = null;
     Game_Rotion.gameObject.SetActive(false);

    ioo.uiManager.ComerFormerHoues();
 }
 /// <summary>
 /// 玩家播放窗帘动画
 /// </summary>
 public void Player_Animation() {
     // Starts the curtain state and skill effect 484, then arms affter_equip so Update calls Lua
     // once the hero is idle again.
     Contriller_.setShowPlayerState(PlayerState.HERO__SELECT_CHUANGLIANG);
     Contriller_.fighter.playeSkillEffect(Contriller_,484);
     affter_equip = true;
 }
 public void SetPlayerIdle() { 
 // The flag is cleared before the state change, so Update never fires the follow-up for this
 // return to idle.
 affter_equip=false;
 Contriller_.setShowPlayerState(PlayerState.HERO__SELECT_IDLE);
 }
 /// <summary>
 /// gril调用动画
 /// </summary>
 /// <param name="anitor_name"></param>
 public void playAnimation(string anitor_name)
 {
     animator_chuangliang.SetTrigger(anitor_name);
 }
 public  void ResetChuanglianAnimation()
 {
     // Both triggers are cleared so a pending one does not fire after the curtain is forced back
     // to the open clip.
     animator_chuangliang.ResetTrigger("open");
     animator_chuangliang.ResetTrigger("close");
     animator_chuangliang.Play("Scene_X07_chuanglian_open");
 }
 private bool anim_succeed=false;
 /// <summary>
 /// 升级动画完成
 /// </summary>
 public void Animation_SucceedFinish()
 {
     // Lua Effect_instance runs only on every second call; the call between just resets the
     // toggle.
     if (!anim_succeed)
     {
         LuaManager._instance.CallMethodLua("Effect_instance", "panelFormerHoues");
         anim_succeed = true;
     }
     else {
         anim_succeed = false;
     }
 }

 public void CloseRay(bool isClose)
 {
     isCloseRay = isClose;
 }
 #region 发消息
 /// <summary>
 /// 每日刷新房屋模型
 /// </summary>
 void SentMessage()
 {
     msg_class.role_house_init_c2s.Data sd = new msg_class.role_house_init_c2s.Data();
     ioo.networkManager.Send(sd.msgid, sd);

 }
 #endregion
 private bool palylookme = false;
 #region 创建模型
 void CreteModel()
 {
     // The guard makes repeated calls return at once, so furniture is never built twice.
     if (isCreat)
     {
         return;
     }
     isCreat = true;

     usedecorate = ioo.improveManager.usedecorate;
     scence = GameObject.Find("Scene_X07(Clone)");
     string s =LuaManager._instance.CallMethodLua("GetType", "panelFormerHoues")[0].ToString();
     // When Lua GetType returns 3, the room is built from the improve manager's OtherUseDecorate
     // list instead of usedecorate.
     if (int.Parse(s) == 3)
     {
         UseHave(ioo.improveManager.OtherUseDecorate);
     }
     else
     {
         UseHave();
     }

 }
 #region 在使用的模型
 /// <summary>
 /// 在使用
 /// </summary>
 public void UseHave()
 {
     // With nothing in use only the default decorations are built; otherwise the in-use items come
     // first, then the defaults whose type is not taken.
     if (usedecorate.Count == 0 || usedecorate == null)
     {                      //如果在使用的是空就创建Type为1的默认不移动不删除的封面
         CretaInDecorates(usedecorate);
     }
     else
     {
         CreateInUse(usedecorate);
         CretaInDecorates(usedecorate);
     }
 }

 public void UseHave(List<msg_class.house> UseDecorate)
 {
     // Same rule as the parameterless overload, applied to the list passed in.
     if (UseDecorate.Count == 0 || UseDecorate == null)
     {
         CretaInDecorates(UseDecorate);
     }
     else
     {
         CreateInUse(UseDecorate);
         CretaInDecorates(UseDecorate);
     }
 }
 #endregion
 #region 背包中有在使用的

 private List<Protodecorate> ChangeList(Dictionary<int, Protodecorate> dic)
 {
     List<Protodecorate> temp = new List<Protodecorate>();
     foreach (Protodecorate de in dic.Values)
     {
         temp.Add(de);
     }
     return temp;
 }

 /// <summary>
 /// 不显示的创建
 /// </summary>
 /// <param name="usedecorate"></param>
 private void CretaInDecorates(List<msg_class.house> usedecorate)
 {
     // The parameter shadows the field of the same name, so the list passed in is what gets
     // compared.
     List<Protodecorate> temp = ChangeList(decorates);
     for (int i = 0; i < temp.Count; i++)
     {
         // Only entries with show equal to 1 are candidates for the default set.
         if (temp[i].show == 1)
         {    //如果是走两步不显示的装饰品 
             //与在使用的比较是在使用的创建，不是的就不创建。
             if (usedecorate.Count == 0 || usedecorate == null)
             {
                 Show(temp[i],false);
             }
             else
             {
                 // count reaches the list size only when no in-use house matches this type.
                 // Example: in-use typeids 2 and 5, candidate type 3 gives count 2 and is built;
                 // type 5 breaks at count 1 and is skipped.
                 int count = 0;
                 foreach (msg_class.house house in usedecorate)
                 {
                     if ((long)house.typeid == temp[i].type)
                     {
                         break;
                     }
                     else
                     {
                         count++;
                     }
                 }
                 if (count >= usedecorate.Count)
                 {
                     Show(temp[i],false);
                 }

             }
         }
     }
 }

 /// <summary>
 /// 创建在使用的
 /// </summary>
 private void CreateInUse(List<msg_class.house> usedecorate)
 {
     foreach (msg_class.house house in usedecorate)
     {
         // Every decoration id in each house's zsidlist is looked up and created without the show
         // effect.
         foreach (int zs in house.zsidlist)
         {
             Protodecorate temp = ioo.protoManager.ProtoDecorateMgrTable.get(zs);
             Show(temp,false);
         }
     }
 }
 #endregion
 #endregion
 #region 反映模型修改
 public void Change(Protodecorate de, Protodecorate decorate)
 {
  
     // The old model is found by its clone name and destroyed before the new one is created with
     // its show effect.
     DestroyModel(de);
     Show(decorate,true);
 }
 private void DestroyModel(Protodecorate de) {
     GameObject temp = GameObject.Find(de.prefab + "(Clone)");
     if (temp != null)
     {
         Destroy(temp);
         ioo.unitManager.ClearFurnitureAssets(de.prefab);
     }
 }
 /// <summary>
 /// 显示模型
 /// </summary>
 /// <param name="decorate"></param>
 /// <param name="isShowEffect"></param>
 public void Show(Protodecorate decorate,bool isShowEffect)
 {
     if (Dlevel != null) {
         // Refreshes the level label on each creation when it has already been found in Start.
         Dlevel.text = ioo.improveManager.level+"";
     }
     ioo.unitManager.CreateFurniture(decorate.id, isShowEffect);
 }

 private IEnumerator CreateModel(int id)
 {
     // Waits one frame before creating the furniture.
     yield return 0;
     ioo.unitManager.CreateFurniture(id, false);
 }

 /// <summary>
 /// 销毁已创建的模型
 /// </summary>
 public void DestroyAllModel() {
     // Each child name must contain (Clone); the text before it is taken as the asset name to
     // free. Destroy is deferred, so iterating the children while destroying them is allowed.
     foreach (Transform child in scence.gameObject.transform.Find("buyitem"))
     {
         Destroy(child.gameObject);
         int sub = child.name.IndexOf("(Clone)");
         string name = child.name.Substring(0, sub);
         ioo.unitManager.ClearFurnitureAssets(name);
     }
 }
 #endregion
 /// <summary>
 /// 亲密列表的实例化
 /// </summary>
 public void LuangesInstance()
 {
     // Taps on the 3D view stay ignored while the list is open, until CloseRay turns them back on.
     isCloseRay = true;
     if (UiGril != null) {
         NGUITools.Destroy(UiGril);
         UiGril = null;
     }
     UiGril = Instantiate(ParentObj.gameObject) as GameObject;
     UiGril.transform.parent = ScrollView.transform;
     UiGril.transform.localPosition = Vector3.zero;
     UiGril.transform.localScale = Vector3.one;

     luanges = ioo.improveManager.HouseLuanges;
     int count = luanges.Count;
     // An empty list shows the Lua no-result icon and builds no rows.
     if (count == 0)
     {
         LuaManager._instance.CallMethodLua("ShowNoLuange", "panelFormerHoues");             //显示搜索失败ICon
         return;
     }
     // At most six rows are instantiated; with more entries the wrap content reuses those rows
     // while scrolling.
     if (count > 6)
     {
         count = 6;
     }
     ShowLuanges(count);
 }
 private  void ShowLuanges(int count)
 {

     for (int i = 0; i < count; i++)
     {
         GameObject row = Instantiate(GameItem) as GameObject;
         row.gameObject.SetActive(true);
         row.transform.parent = UiGril.transform;  //设置父物体
         row.transform.localPosition = Vector3.zero;
         row.transform.localScale = Vector3.one;


         GameObject head = row.transform.Find("LookHouse").gameObject;
         GameObject Delete = row.transform.Find("Delete").gameObject;

         // Both buttons of a row are registered with the panel's BaseLua so their clicks reach
         // Lua.
         _formerhoueslua.AddClickObj(head.gameObject);
         _formerhoueslua.AddClickObj(Delete.gameObject);

         SetItme(i, row);         //item实例
     }
     UiGril.transform.GetComponent<UIWrapContent>().SortAlphabetically();
     // UIWrapContent counts real indices down from zero, so for ten entries minIndex is -9 and
     // rows 0 to -9 are allowed.
     if (luanges.Count == 1)                  //如果个数为1的时候原始坐标是1，否则其他为负数
     {
         UiGril.transform.GetComponent<UIWrapContent>().minIndex = 1;
     }
     else
     {
         UiGril.transform.GetComponent<UIWrapContent>().minIndex = -(luanges.Count - 1);
     }

     // Four entries or fewer disable scrolling; more enable it.
     if (luanges.Count <= 4)               //少于4个的时候判断如果滑动就弹会来
     {
         UiGril.gameObject.transform.parent.transform.GetComponent<UIScrollView>().enabled = false;
     }
     else
     {          //如果大于两行的时候才会有滑动条
         UiGril.gameObject.transform.parent.transform.GetComponent<UIScrollView>().enabled = true;
     }

     //保证一定在有滚动条的前提下才执行，如果低于6个就不调用
     if (luanges.Count > 6)
     {
         // The handler is only needed when there are more entries than the six rows.
         UiGril.transform.GetComponent<UIWrapContent>().onInitializeItem += ContentItemInitialize;
     }
 }
 /// <summary>
 /// 当滚动条滑动的时候会调
 /// </summary>
 /// <param name="row"></param>
 /// <param name="wrapIndex"></param>
 /// <param name="realIndex"></param>
 public void ContentItemInitialize(GameObject row, int wrapIndex, int realIndex)
 {
     // realIndex runs from 0 down to minIndex, so negating it gives the list index: realIndex -3
     // fills entry 3.
     int index = -realIndex;
     SetItme(index, row);
 }

 private void SetItme(int index,GameObject row)
 {
     // Indices past the end are skipped, leaving the row unchanged.
     if (index >= luanges.Count)
     {
         return;
     }
     msg_class.houseluange luange = luanges[index];
     LuaManager._instance.CallMethodLua("SetItem", "panelFormerHoues",luange, row);
 }
 /// <summary>
 /// 删除亲密列表
 /// </summary>
 /// <param name="roleid"></param>
 public void DeleteLuange(long roleid)
 {
     // Removes matching entries straight from the improve manager's list and then rebuilds the
     // view from it.
     for (int i = 0; i < ioo.improveManager.HouseLuanges.Count; i++)
     {
         if (ioo.improveManager.HouseLuanges[i].roleid == roleid)
         {
             ioo.improveManager.HouseLuanges.Remove(ioo.improveManager.HouseLuanges[i]);
         }
     }
     LuangesInstance();
     // A waiting panel, if open, is closed once the list is rebuilt.
     if (ioo.uiManager.getUIPanelState("panelWaiting"))
     {
         Singleton<UIManager>.instance.DestroyUIPanel("panelWaiting");
     }
 }

 /// <summary>
 /// 获取赞美列表名称
 /// </summary>
 /// <param name="roleid"></param>
 /// <returns></returns>
 public string GetRoleName(long roleid)
 {
     // Searches the list from the last LuangesInstance and returns null when no entry has this
     // role id.
     foreach (msg_class.houseluange luange in luanges)
     {
         if (luange.roleid == roleid)
         {
             return luange.rolename;
         }
     }
     return null;
 }

 public void ChangePraise()
 {
     ioo.improveManager.ChangeUsePraise();
 }
}
