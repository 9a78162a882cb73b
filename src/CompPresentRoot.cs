/*
 * Runs a character's visible presentation: animator control for the body and an optional weapon
 * animator, plus material effects on every skinned mesh under the object. init finds the shadow
 * child and builds MeshRenderList; the effect methods need that list to be filled first. Each list
 * entry pairs a renderer with its own material and a rim-light effect material. Flash, death fade
 * and the pulsing weak effect are coroutines that swap the renderer onto the effect material, and
 * the per-frame Upda* methods then drive its shader floats. The bool-parameter methods remember
 * the last bool they set, so the next action can clear it first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One skinned mesh's effect record: the renderer, its own material to restore, the rim-light
/// effect material, and the renderer's own _RimWidth value to put back after an effect.
/// </summary>
public class MeshRenderInfo
{
	public SkinnedMeshRenderer render;
	public Material matOrgin;
	public Material matEffect;
	public float paramValue;
}

/// <summary>
/// 展示组件根节点
/// </summary>
public class CompPresentRoot : MonoBehaviour
{
	/// <summary>
	/// 高亮溶解速度
	/// </summary>
	private const float _HL_SPEED = 10;

	/// <summary>
	/// 死亡时淡出速度
	/// </summary>
	private const float _DEAD_SPEED = 2;

	/// <summary>
	/// 高亮效果切换时间
	/// </summary>
	private const float _HL_SWITCHTIME = 0.2f;

	/// <summary>
	/// 死亡淡出时间
	/// </summary>
	private const float _DEAD_SHITCHTIME = 1f;

	/// <summary>
	/// 要变化的参数
	/// </summary>
	private const string CHANGED_PARAM_NAME = "_RimWidth";
	/// <summary>
	/// 怪物死亡消失时间
	/// </summary>
	private const float _DEAD_SPEED_NEW = 3;


	private Animator _anim;					//动画组件指针
	public Animator weaponAnim;					//动画组件指针
	/// <summary>
	/// Name of the bool parameter last set to true; the play methods set it back to false before
	/// starting another action.
	/// </summary>
	private string _lastAnimatorBoolName;	//最后一个激活的ANIMATOR动作参数;
	public string currAni;
	
	public GameObject easyShadowObj;		//影子实例
	private string easyShadowName = "EasyShadow";

	public bool inDeathFading = false;
	public bool inHighLight = false;

	/// <summary>
	/// Shared by all renderers. Zeroed whenever initEffectMaterial runs, and raised each frame by
	/// UpdataHighLight.
	/// </summary>
	private float _curHighLightValue = 0f;
	/// <summary>
	/// Shared by all renderers. Zeroed by initEffectMaterial and lowered each frame by
	/// UpdataDeadEffect.
	/// </summary>
	public float curDeadValue = 0;
	/// <summary>
	/// Sample time on the death alpha curve; zeroed by initEffectMaterial and advanced by
	/// UpdateDeadEffect_New.
	/// </summary>
	public float curDeadValue_New = 0;

	public List<MeshRenderInfo> MeshRenderList = new List<MeshRenderInfo>();

	/// <summary>
	/// Direction of the weak-effect rim pulse: true while _RimWidth grows and false while it
	/// shrinks. One flag is shared by every material.
	/// </summary>
	public bool bRimEffectPositiveOrNegative = true;

	/// <summary>
	/// 动画组件指针
	/// </summary>
	public Animator anim { set { _anim = value; } get { return _anim; } }

	/// <summary>
	/// 最后一个激活的ANIMATOR动作参数
	/// </summary>
	public string lastAnimatorBoolName { get { return _lastAnimatorBoolName; } }

	// Use this for initialization
	void Start()
	{
	}

	/// <summary>
	/// Rebuilds the list from every SkinnedMeshRenderer in the children, including inactive ones.
	/// Each effect material uses the rim-light shader and gets the renderer's main texture and a
	/// black colour. Reading .material gives the renderer its own instance, and that instance is
	/// what gets restored later. Only materials that have _RimWidth record its value; otherwise
	/// paramValue stays 0.
	/// </summary>
	public void initMeshRenderList()
	{
		MeshRenderList.Clear();
		SkinnedMeshRenderer[] checkMeshAry = transform.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		Shader shader = Shader.Find("MyToon/base_Alpha_RimLight");
		for(int i = 0;i < checkMeshAry.Length;i++)
		{
			MeshRenderInfo info = new MeshRenderInfo();
			Material matt = new Material(shader);
			// If a renderer has no shared material, the method returns here, so that renderer and
			// every later one are left out of the list.
			if(checkMeshAry[i].sharedMaterial == null)
			{
				return;
			}
			matt.SetTexture( "_MainTex", checkMeshAry[i].sharedMaterial.mainTexture );
			matt.SetColor("_Color", new Color(0f, 0f, 0f, 1f));
			info.render = checkMeshAry[i];
			info.matOrgin = checkMeshAry[i].material;
			info.matEffect = initEffectMaterial(matt);
			if(checkMeshAry[i].material.HasProperty(CHANGED_PARAM_NAME))
			{
				info.paramValue = checkMeshAry[i].material.GetFloat(CHANGED_PARAM_NAME);  
			}
			MeshRenderList.Add(info);
		}
	}
	public virtual void init()
	{
		Transform obj = this.transform.FindChild(easyShadowName);
		if (obj != null)
		{
			easyShadowObj = obj.gameObject;
		}else{
			string selfName = easyShadowName+"(Clone)";
			obj = this.transform.FindChild(selfName);
			if (obj != null)
			{
				easyShadowObj = obj.gameObject;
			}
		}
		initMeshRenderList();

	}
	 
	/// <summary>
	/// 初始化渲染特效UVAnimationEffect需要的shader
	/// </summary>
	private Material initEffectMaterial(Material mat, Material matOri = null)
	{
		if (matOri != null)
		{
			mat.SetColor("_Color", matOri.color);
		}
		mat.SetColor("_RimColor", new Color(1,1,1,1));
		mat.SetFloat("_Alpha", 1);
		mat.SetFloat(CHANGED_PARAM_NAME, 0);  
		mat.SetFloat("_Power", 0.59f);  
		_curHighLightValue = 0;
		curDeadValue = 0;
		curDeadValue_New = 0;
		return mat;
	}

	/// <summary>
	/// Moves the material's _RimWidth one frame along a ping-pong between about 1.1 and 1.5, at 1.6
	/// units per second, and sets a blue rim. The first time, the effect material still has the 0
	/// set in initMeshRenderList, so the value rises. At 60 fps it gains about 0.027 per frame and
	/// takes roughly 0.94 s to reach 1.5. It then falls back to 1.1 and turns again.
	/// </summary>
	private Material initAstheniaEffectMaterial(Material mat)
	{
		mat.SetColor("_RimColor", new Color(0f/255,59f/255,126f/255,1));
		mat.SetFloat("_Alpha", 1);
		mat.SetFloat("_Power", 0.59f); 

		float parameValue = mat.GetFloat(CHANGED_PARAM_NAME);
		if(parameValue >= 1.5f)
		{
			bRimEffectPositiveOrNegative = false;
		}
		else if(parameValue <= 1.1f)
		{
			bRimEffectPositiveOrNegative = true;
		}

		if(bRimEffectPositiveOrNegative)
		{
			parameValue += Time.deltaTime * 1.6f;
		}
		else
		{
			parameValue -= Time.deltaTime * 1.6f;
		}

		mat.SetFloat(CHANGED_PARAM_NAME, parameValue);  
		return mat;
	}


	/// <summary>
	/// 呈现震动
	/// </summary>
	public void presentShock(float fSwing)
	{
		// Swings the first TweenPosition found under this object between -fSwing and +fSwing on x,
		// starting again from the beginning.
		TweenPosition tp = transform.GetComponentInChildren<TweenPosition>();
		if (tp != null)
		{
			tp.from = new Vector3(-fSwing,0,0);
			tp.to = new Vector3(fSwing,0,0);
			tp.ResetToBeginning();
			tp.enabled = true;
		}
	}

	/// <summary>
	/// 呈现高亮效果
	/// </summary>
	public void presentHighlight()
	{
		// These coroutines are started by name. Unity's StopCoroutine(string) can only stop
		// coroutines that were started by name, and stopAstheniaEffect depends on that.
		StartCoroutine("_processHighlight");
	}

	/// <summary>
	/// 呈现淡出效果
	/// </summary>
	public void presentDeadFading()
	{
		StartCoroutine("_processDeadFading");
	}

	public void presentAstheniaEffect()
	{
		StartCoroutine("_processAstheniaEffect");
	}

	/// <summary>
	/// Stops the pulse and puts each renderer back on its original material and recorded rim width.
	/// </summary>
	public void stopAstheniaEffect()
	{
		StopCoroutine("_processAstheniaEffect");
		foreach(MeshRenderInfo tInfo in MeshRenderList) 
		{
			tInfo.render.material = tInfo.matOrgin;
			if(tInfo.render.material.HasProperty(CHANGED_PARAM_NAME))
			{
				tInfo.render.material.SetFloat(CHANGED_PARAM_NAME, tInfo.paramValue);  
			}
		}
	}

	/// <summary>
	/// 虚弱效果实现
	/// </summary>
	private IEnumerator _processAstheniaEffect()
	{
		// Runs every frame until stopAstheniaEffect stops it, keeping each renderer on its
		// grey-tinted effect material.
		while(true)
		{
			foreach(MeshRenderInfo tInfo in MeshRenderList) 
			{
				tInfo.matEffect.SetColor("_Color", new Color(100f/255,100f/255,100f/255,1));
				tInfo.render.material = initAstheniaEffectMaterial(tInfo.matEffect);
			}
			yield return null;
		}
	}
	/// <summary>
	/// 高亮效果实现
	/// </summary>
	private IEnumerator _processHighlight()
	{
		foreach(MeshRenderInfo tInfo in MeshRenderList) 
		{
			tInfo.matEffect.SetColor("_Color", new Color(76f/255,76f/255,76f/255,1));
			tInfo.render.material = initEffectMaterial(tInfo.matEffect, tInfo.matOrgin);
		}
		inHighLight = true;
		yield return new WaitForSeconds(_HL_SWITCHTIME);
        foreach(MeshRenderInfo tInfo in MeshRenderList) 
		{
			tInfo.render.material = tInfo.matOrgin;
			if (tInfo.render.material.HasProperty(CHANGED_PARAM_NAME))
			{
				tInfo.render.material.SetFloat(CHANGED_PARAM_NAME, tInfo.paramValue);
			}
		}
		inHighLight = false;
	}

	/// <summary>
	/// 死亡淡出效果实现
	/// </summary>
	private IEnumerator _processDeadFading()
	{
        foreach(MeshRenderInfo tInfo in MeshRenderList) 
		{
			Color oriColor = tInfo.matOrgin.GetColor("_Color");
			tInfo.matEffect.SetColor("_Color", oriColor);
			tInfo.render.material = initEffectMaterial(tInfo.matEffect);
		}
		inDeathFading = true;
		yield return new WaitForSeconds(_DEAD_SHITCHTIME);
	}

	/// <summary>
	/// 呈现怪物死亡消失
	/// </summary>
	public void UpdataDeadEffect()
	{
		foreach(MeshRenderInfo tInfo in MeshRenderList) 
		{
			float tAddValue = _DEAD_SPEED * Time.deltaTime;
			curDeadValue -= tAddValue;
			tInfo.render.sharedMaterial.SetFloat("_Alpha", curDeadValue);
		}
		if(easyShadowObj != null)
		{
			easyShadowObj.SetActive(false);
		}
	}

	/// <summary>
	/// Sets _Alpha from the negated value of the fight panel's death curve. The sample time moves
	/// deltaTime/3 once per renderer, so a single renderer moves through one curve unit in 3
	/// seconds.
	/// </summary>
	public void UpdateDeadEffect_New()
	{
		foreach(MeshRenderInfo tInfo in MeshRenderList) 
		{
			float tAddValue = (Time.deltaTime / _DEAD_SPEED_NEW);
			curDeadValue_New += tAddValue;
			float tValue = panelFight.instance.MonsterDeadAlphaAnimation.animationCurve.Evaluate(curDeadValue_New);
			tValue = -tValue;
			tInfo.render.sharedMaterial.SetFloat("_Alpha", tValue);
		}
	}

	/// <summary>
	/// 呈现目标高亮
	/// </summary>
	public void UpdataHighLight()
	{
		foreach(MeshRenderInfo tInfo in MeshRenderList) 
		{
			float tAddValue = _HL_SPEED * Time.deltaTime;
			_curHighLightValue += tAddValue;
			tInfo.render.sharedMaterial.SetFloat(CHANGED_PARAM_NAME, _curHighLightValue);
		}
	}
	
	/// <summary>
	/// 设置动画片段bool值
	/// </summary>
	public void SetAnimatorBool(string name, bool value = true)
	{
		if (!string.IsNullOrEmpty(_lastAnimatorBoolName))
		{
			if(_anim == null)
			{
				Debug.LogError("error Animator is null ! name:" + name);
			}
			else
			{
				_anim.SetBool(_lastAnimatorBoolName, false);
				_anim.SetBool(name, value);
			}
		}
		else
		{
			if(_anim != null)
			{
				_anim.SetBool(name,  value);	
			}
		}
		
		if(weaponAnim)
		{
			if (!string.IsNullOrEmpty(_lastAnimatorBoolName))
			{
				weaponAnim.SetBool(_lastAnimatorBoolName, false);
			}
		
			weaponAnim.SetBool(name, value);
		}
		
		_lastAnimatorBoolName = name;
	}

	/// <summary>
	/// 设置动画播放速度
	/// </summary>
	public void SetAnimatorSpeed(float animSpeed)
	{
		// _anim must not be null; the weapon animator is changed only if it exists.
		_anim.speed = animSpeed;
		if(weaponAnim)
		{
			weaponAnim.speed = animSpeed;
		}
	}

	/// <summary>
	/// 播放某一动画
	/// </summary>
	/// <param name="actionName">动画名称</param>
	public void playActionByBool(string actionName)
	{
		SetAnimatorBool(actionName);
		currAni = actionName;
	}

	/// <summary>
	/// 播放某一动画（触发器）
	/// </summary>
	/// <param name="actionName">动画名称</param>
	public void playActionByTrigger(string actionName)
	{
		if (!string.IsNullOrEmpty(_lastAnimatorBoolName))
		{
			_anim.SetBool(_lastAnimatorBoolName, false);
		}
		_anim.SetTrigger(actionName);
		currAni = actionName;
		
		if(weaponAnim)
		{
			if (!string.IsNullOrEmpty(_lastAnimatorBoolName))
			{
				weaponAnim.SetBool(_lastAnimatorBoolName, false);
			}
		
			weaponAnim.SetTrigger(actionName);
		}
	}
	/// <summary>
	/// 播放某一动画 从头开始
	/// </summary>
	/// <param name="actionName">动画名称</param>
	public void playAcitonFromBegin(string actionName)
	{
		if (!string.IsNullOrEmpty(_lastAnimatorBoolName))
		{
			_anim.SetBool(_lastAnimatorBoolName, false);
		}
		// Plays the state on layer 0 from normalized time 0, so it starts over even if it is
		// already playing.
		_anim.Play(actionName,0,0);
		_anim.Play(actionName);
		currAni = actionName;
	}

	/// <summary>
	/// 播放某一动画
	/// </summary>
	/// <param name="actionName">动画名称</param>
	public void playAciton(string actionName)
	{
		if (!string.IsNullOrEmpty(_lastAnimatorBoolName))
		{
			_anim.SetBool(_lastAnimatorBoolName, false);
		}
		_anim.Play(actionName);
		currAni = actionName;
		
		if(weaponAnim)
		{
			if (!string.IsNullOrEmpty(_lastAnimatorBoolName))
			{
				weaponAnim.SetBool(_lastAnimatorBoolName, false);
			}
		
			weaponAnim.Play(actionName);
		}
	}

	/// <summary>
	/// Returns true when layer 0's current state has this name. Returns false when there is no
	/// animator or the name is empty.
	/// </summary>
	public bool GetCurrStateInfo(string aniName)
	{
		if(anim==null) return false;
		if(string.IsNullOrEmpty(aniName)) return false;
		AnimatorStateInfo currStateInfo = anim.GetCurrentAnimatorStateInfo(0);
		bool n = currStateInfo.IsName(aniName);
		return n;
	}

	/// <summary>
	/// 判断是否是播放指定动作
	/// </summary>
	/// <param name="actionName"></param>
	/// <returns></returns>
	public bool IsPlayThisAction(string actionName)
	{
		
		AnimatorStateInfo currStateInfo = _anim.GetCurrentAnimatorStateInfo(0);
		if (!_anim.IsInTransition(0)){
			bool b = currStateInfo.IsName(actionName);
			return b;
		}
		return false;
	}

	/// <summary>
	/// 获得当前动作的剩余时间
	/// </summary>
	public float getCurAnimatorStatesSurplusTime()
	{
		AnimatorStateInfo currStateInfo = _anim.GetCurrentAnimatorStateInfo(0);
		if (!_anim.IsInTransition(0))
		{
			// Time left equals clip length × (1 − normalized time). For example, length 2 s at
			// 0.75 gives 0.5 s. A looping clip past its first loop has normalized time above 1,
			// which would be negative, so it returns 0. It also returns 0 during a transition.
			float surplusTime = currStateInfo.length * (1 - currStateInfo.normalizedTime);
			if (surplusTime < 0)
			{
				return 0;
			}
			return surplusTime;
		}
		return 0;
	}

	/// <summary>
	/// 获得当前动作的总时间
	/// </summary>
	public float getCurAnimatorStateLength()
	{
		AnimatorStateInfo currStateInfo = _anim.GetCurrentAnimatorStateInfo(0);
		if (!_anim.IsInTransition(0))
		{
			return currStateInfo.length;
		}
		return 0;
	}

	/// <summary>
	/// 获得当前动画播放的百分比
	/// </summary>
	public float getCurAnimatorStateTime()
	{
		AnimatorStateInfo currStateInfo = _anim.GetCurrentAnimatorStateInfo(0);
		if (!_anim.IsInTransition(0))
		{
			return currStateInfo.normalizedTime;
		}
		return 0;
	}

	/// <summary>
	/// 设置当前动作
	/// </summary>
	public void setLastAnimatorParametersFalse()
	{
		if (!string.IsNullOrEmpty(_lastAnimatorBoolName))
		{
			if (IsPlayThisAction(_lastAnimatorBoolName)) 
			{
				_anim.SetBool(_lastAnimatorBoolName, false);
				if(weaponAnim)
				{
					weaponAnim.SetBool(_lastAnimatorBoolName, false);
				}
			}
		}
	}
	
	/// <summary>
	/// 设置当前动作
	/// </summary>
	public void setLastAnimatorParametersFalsePro()
	{
		if (!string.IsNullOrEmpty(_lastAnimatorBoolName))
		{
			if (_anim.IsInTransition(0))
			{
				_anim.SetBool(_lastAnimatorBoolName, true);
			}
			if(weaponAnim && weaponAnim.IsInTransition(0))
			{
				weaponAnim.SetBool(_lastAnimatorBoolName,false);
			}
		}
	}

	/// <summary>
	/// 通过名称获得动作的值
	/// </summary>
	public bool getAnimtorBoolByName(string name)
	{
		return _anim.GetBool(name);
	}

	/// <summary>
	/// 设置动作
	/// </summary>
	public void setAnimtionDontMove(bool val)
	{
		// Controls whether the animation's root motion moves the object.
		_anim.applyRootMotion = val;//false代表动作播放的时候不产生位移
	}

	// Update is called once per frame
	void Update()
	{
	}
}
