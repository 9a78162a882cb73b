/*
 * Runs the scene-change loading panel. On Start it picks a random background and a random tip from
 * the language table. While the panel is enabled it listens to SceneManager.onSceneOver, which
 * routes the camera or chapter and usually raises _bLoadSceneOver. Update consumes that flag once
 * and starts sceneLoadEndFunctions. That coroutine either goes to the main scene or runs
 * fight-scene setup spread over several frames, then resets the load percentage and destroys the
 * "panelChangeScene_1" UI panel. Loading textures are unloaded on destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanelChangeScene : MonoBehaviour
{
	//单例
	private static PanelChangeScene _instance;
	public static PanelChangeScene instance
	{
		get
		{
			return _instance;
		}
	}

	/// <summary>
	/// Set by MainSceneLoadOver and cleared by Update, so each scene-over starts the end sequence
	/// once.
	/// </summary>
	private bool _bLoadSceneOver;
	[HideInInspector] public bool bCancelChangeScene = false;

	public UITexture Background;

	public UILabel TipLabel;

	public List<UISprite> ListPublicSprite = new List<UISprite>();
	/// <summary>
	/// Inclusive range of language ids for tips.
	/// </summary>
	public int TipIDStart = 10862;
	public int TipIDEnd = 10879;

	/// <summary>
	/// 背景图名字List
	/// </summary>
	public List<string> List_BG_Names = new List<string>();

	#region 启动、初始化功能
	void Awake()
	{
		_instance = this;
	}

	void Start()
	{
		this.init();
	}


	/**
	 * 加载场景切换的ui图片
	 */
	private void init()
	{
		
		foreach (UISprite sprite in ListPublicSprite)
		{
			sprite.atlas = ioo.uiManager.GetAtlasResource("Atlas_Public_F");
		}
		// With no names listed, the background texture is left as assigned.
		if (List_BG_Names.Count > 0)
		{
			//获取随机值用于获取不同名字的图片 
			int nRandom = UnityEngine.Random.Range(0, List_BG_Names.Count);
			//随机获取背景图名字
			string strBgName = List_BG_Names[nRandom];

			Background.mainTexture = ioo.uiManager.GetLoadingTextureRes(strBgName);
		}	
		// Integer Random.Range excludes its maximum, so the + 1 lets TipIDEnd (10879) be picked as
		// well.
		int nRandomNum = UnityEngine.Random.Range(TipIDStart, TipIDEnd + 1);
		string strTip = TipLabel.text;
		// Replaces every "num" in the label's existing text with the tip. Text without "num" is
		// left unchanged.
		strTip = strTip.Replace("num", ioo.protoManager.ProtoLanguageMgrTable.get(nRandomNum).character);
		TipLabel.text = strTip;

	}

	void OnDestroy()
	{
		ioo.uiManager.UnloadLoadingTextureRes(false);
	}

	void OnEnable()
	{
		// The subscription is paired with the removal in OnDisable, so sceneOver only runs while
		// this panel is enabled.
		SceneManager.onSceneOver += this.sceneOver;
	}

	void OnDisable()
	{
		SceneManager.onSceneOver -= this.sceneOver;
	}

	void sceneOver(int sceneID, int boxID)
	{
		//这句是去场景变化时创建的UI是确保进游戏主场景的UI会被显示不会被隐藏
		if (ioo.uiManager.isMainGo || ioo.uiManager.isShowActivity)
		{
			if (sceneID == ioo.LoginClass.mainSceneID)
			{
				// Returning here skips MainSceneLoadOver, so this path never starts
				// sceneLoadEndFunctions.
				Singleton<UIManager>.instance.CameraMoveToMainScene();
				return;
			}
		}

		if(ioo.uiManager.bGoToChapter && sceneID == ioo.LoginClass.mainSceneID)
		{
			Singleton<UIManager>.instance.EnterSelectChapter(ioo.uiManager.CurChapterId);
			Singleton<UIManager>.instance.PlayMainAudio();

		}
		else if (!ioo.uiManager.bGotoSelectLevel && ioo.uiManager.changeSceneToMainPanel)
		{
			Singleton<UIManager>.instance.CameraMoveToMainScene();
		}


	// Every scene except 90101 raises the flag that Update turns into the end sequence.
	if(sceneID != 90101)
		{
			MainSceneLoadOver();
		}


	}

	public void MainSceneLoadOver()
	{
		_bLoadSceneOver = true;
	}
	#endregion

	#region 每帧检测、运行时功能
	void Update()
	{
		float percent = Singleton<SceneManager>.instance.GetPercentage;

		if (_bLoadSceneOver)
		{
			// The flag is cleared before starting the coroutine, so later frames do not start it
			// again.
			_bLoadSceneOver = false;
            Singleton<UIManager>.instance.bHideResLoadingPanel = false;
			StartCoroutine(sceneLoadEndFunctions());
		}
	}

	IEnumerator sceneLoadEndFunctions()
	{
		// StartCoroutine runs code until the first yield. The main-panel branch has no yield, so
		// it finishes during that call. The other branch spreads panel destruction, player cleanup
		// and hint-holder creation across separate frames before marking the fight scene and
		// calling Lua.
		if(Singleton<UIManager>.instance.changeSceneToMainPanel)
		{
			ioo.uiManager.GoToMainScene();
		}
		else
		{

		yield return 0;
		Singleton<UIManager>.instance.DestroyUIPanel("panelInfoTitle");
		yield return 0;
		yield return 0;
		Singleton<UnitManager>.instance.DestroyShowPlayer();
		yield return 0;
		yield return 0;
		Singleton<UIManager>.instance.AddHintLabelHolder();
		yield return 0;
		ioo.uiManager.BAtFightScene = true;

		LuaManager._instance.CallMethodLua("CheckSceneInGuide", "panelNewbieGuide", new object[]{});
		}
		// Runs on both branches, resetting the shared load percentage before the panel is
		// destroyed.
		Singleton<SceneManager>.instance.ResetPercent();

		Singleton<UIManager>.instance.DestroyUIPanel("panelChangeScene_1");

	}


	/// <summary>
	/// Scene 10101 opens "panelNewHand" with mode 2, and 80102 to 80104 open it with mode 1. Each
	/// first calls the Lua TypeInfo function with 0, and other ids do nothing.
	/// </summary>
	void NewComerguidle(int currentSceneId)
	{
		Debug.Log("#############" + currentSceneId);
		if(currentSceneId == 10101)
		{
			Debug.Log("currentSceneId" + currentSceneId);
			LuaManager._instance.CallMethodLua("TypeInfo","panelNewHand",new object[] {0}) ;
			ioo.uiManager.showNewcomerPanel("panelNewHand", 2);

		}
		else if(currentSceneId == 80102)
		{
			LuaManager._instance.CallMethodLua("TypeInfo","panelNewHand",new object[] {0}) ;
			ioo.uiManager.showNewcomerPanel("panelNewHand", 1);
		}
		else if(currentSceneId == 80103)
		{
			LuaManager._instance.CallMethodLua("TypeInfo","panelNewHand",new object[] {0}) ;
			ioo.uiManager.showNewcomerPanel("panelNewHand", 1);
		}
		else if(currentSceneId == 80104)
		{
			LuaManager._instance.CallMethodLua("TypeInfo","panelNewHand",new object[] {0}) ;
			ioo.uiManager.showNewcomerPanel("panelNewHand", 1);
		}

	}
	#endregion
}
