/*
 * Base MonoBehaviour for characters. It holds the collider, character controller and navigation
 * components and declares virtual hooks for movement, damage, attacks and animation that derived
 * classes fill in. It also supplies shared helpers: hit-area tests against UnitManager.npcList, a
 * BoxCollider sized from skinned meshes, effect spawning and clearing by table id or name, and
 * audio routed by table type. Spawned effects are tracked in effect_obj, which PlayEffectCoroutine
 * prunes and appends to and ClearEffect removes from. Update forwards to the virtual OnUpdate
 * every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class Unit : MonoBehaviour
{
    
    #region variable

    public int protoID;
    /// <summary>
    /// CheckOnRectangle reads _collider.bounds first, so this field must be set before that call.
    /// </summary>
    protected Collider _collider;

    protected CharacterController _charaController;

    protected NavMeshAgent nav;
    protected BoxCollider _dieCollider;
    
        

    #endregion
    #region property

    public Collider GetCollider
    {
        get { return _collider; }
    }
    public BoxCollider GetDieCollider
    {
        get { return _dieCollider;}
        set {_dieCollider = value;}
    }

    public CharacterController GetChara
    {
        get { return _charaController; }
    }

    public NavMeshAgent navMeshAgent
    {
        get { return  nav;}
    }
    #endregion

    #region Unit function

    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void Initialize()
    {
    }


    /// <summary>
    /// 移动
    /// </summary>
    public virtual void Move(Vector3 direction)
    {
    }
    
    /// <summary>
    /// 直线移动到某个点
    /// </summary>
    public virtual void MoveTo(Vector3 point)
    {
        // Moves the whole remaining offset in one CharacterController.Move call, so the unit
        // reaches the point in one step unless a collision stops it. Does nothing if there is no
        // controller.
        if (!_charaController)
            return;
        _charaController.Move((point - transform.position));
    }
    Coroutine moveTo_Coroutine;
    
    /// <summary>
    /// 停止直线移动
    /// </summary>
    public void StopMoveTo()
    {
        if (moveTo_Coroutine!=null)
        {
            StopCoroutine(moveTo_Coroutine);
        }
    }
    
    /// <summary>
    /// 停止移动
    /// </summary>
    public virtual void StopMove()
    {
    }


    /// <summary>
    /// 丢失Hp
    /// </summary>
    public virtual void LostHp(LostHpInfo info)
    {
    }

    /// <summary>
    /// 攻击
    /// </summary>
    public virtual void Attack(AttackInfo info)
    {
    }

    /// <summary>
    /// 播放动作
    /// </summary>
    public virtual void PlayAnimationByTrigger(string trigger)
    {
        
    }

    /// <summary>
    /// 播放动作
    /// </summary>
    public virtual void PlayAnimationByTrigger(string trigger,bool repert)
    {
        
    }

    /// <summary>
    /// 播放动作 bool
    /// </summary>
    public virtual void PlayAnimationByBool(string key,bool value)
    {
    }

    /// <summary>
    /// 播放动作 bool
    /// </summary>
    public virtual void PlayAnimationByInt(string key, int value)
    {
    }


    /// <summary>
    /// 播放动作 bool
    /// </summary>
    public virtual void PlayAnimationByFloat(string key, float value)
    {
    }


    /// <summary>
    /// 获取 动作数据
    /// </summary>
    public virtual bool  GetAnimatorBool(string key, Animator animator)
    {
        // Unity's bool conversion treats a destroyed Animator as missing, so a null or destroyed
        // animator gives false instead of throwing; the int and float getters return 0 in the same
        // case.
        if (animator)
        {
            return animator.GetBool(key);
        }

        return false;
    }

    public virtual int GetAnimatorInt(string key, Animator animator)
    {
        if (animator)
        {
            return animator.GetInteger(key);
        }

        return 0;
    }

    public virtual float GetAnimatorFloat(string key, Animator animator)
    {
        if (animator)
        {
            return animator.GetFloat(key);
        }

        return 0.00f;
    }


    /// <summary>
    /// 播放动作 int
    /// </summary>
    public virtual void PlayAnimation(string key)
    {
        
    }

    /// <summary>
    /// 播放动作 int
    /// </summary>
    public virtual void PlayAnimation(int key)
    {
        
    }


    /// <summary>
    /// 当前是否在播放动作 key
    /// </summary>
    public virtual bool IsPlayAction(string key, int layer = 0)
    {
        // A base unit reports that no action is playing and a play time of 0; derived classes
        // override these.
        return false;
    }

    /// <summary>
    /// 当前动作播放时间
    /// </summary>
    public virtual float GetCurrActionPlayTime()
    {
        return 0f;
    }
    

    #region other fucntion
    
    /// <summary>
    /// 添加BoxCollider
    /// </summary>
    public  BoxCollider AddBoxColliderAsChildrenBounds(GameObject obj)
    {
        // Saves the unit's transform and resets it to the origin with no rotation and unit scale,
        // so the renderer bounds are measured in an unrotated, unscaled frame. The pose is
        // restored before returning.
        Vector3 tempPos = transform.position;
        Quaternion tempRot = transform.rotation;
        Vector3 tempScale = transform.localScale;
        
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;
        transform.localScale = Vector3.one;
        
        // The mean of all bounds centers seeds the Bounds, then each renderer's bounds is
        // encapsulated; for two meshes centered at y 0 and y 2, the seed is at y 1.
        Vector3 center = Vector3.zero;
        SkinnedMeshRenderer[] rComponents = obj.GetComponentsInChildren<SkinnedMeshRenderer>();

        for (int i = 0; i < rComponents.Length; i++)
        {
            center += rComponents[i].bounds.center;
        }

        center /= rComponents.Length;
        Bounds bounds = new Bounds(center, Vector3.zero);

        for (int i = 0; i < rComponents.Length; i++)
        {
            bounds.Encapsulate(rComponents[i].bounds);
        }

        BoxCollider boxCollider = obj.AddComponent<BoxCollider>();
        // The unit sits at the origin at this point, so subtracting its position leaves the
        // measured center unchanged.
        boxCollider.center = bounds.center - transform.position;
        // Trims 0.5 from the width and 1.2 from the depth and keeps the full height; bounds of 2 x
        // 3 x 4 become 1.5 x 3 x 2.8.
        boxCollider.size = new Vector3(bounds.size.x - 0.5f, bounds.size.y, bounds.size.z - 1.2f);
        
        
        transform.position = tempPos;
        transform.rotation = tempRot;
        transform.localScale = tempScale;
        return boxCollider;
    }

    /// <summary>
    /// 矩形检测
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public virtual List<Unit> CheckOnRectangle(RectangleInfo info)
    {
        Bounds b = _collider.bounds;
        Debug.Log(_collider is BoxCollider);
        // Tests every entry of npcList; null or destroyed entries fail the Unity bool check and
        // are skipped.
        Dictionary<int, Unit> npcDic = Singleton<UnitManager>.instance.npcList;
        List<Unit> res = new List<Unit>();
        foreach (var val in npcDic)
        {
            if (!val.Value)
                continue;
            
            // NpcItem targets ignore width and facing: only a flat distance up to info.length and
            // a vertical band are checked.
            if (val.Value is NpcItem)
            {
                if (Vector3.Distance(transform.position, new Vector3(val.Value.transform.position.x, transform.position.y, val.Value.transform.position.z)) <= info.length)
                {
                    // The vertical band compares absolute heights and accepts |selfY| - |targetY|
                    // from -4 up to info.height; with self at y 1 and target at y 3 the value is
                    // -2, which is inside for any height of at least -2.
                    if (Mathf.Abs(this.transform.position.y) - Mathf.Abs(val.Value.transform.position.y) <= info.height)
                    {
                        if (Mathf.Abs(transform.position.y)-Mathf.Abs(val.Value.transform.position.y)>=-4)
                        {
                            res.Add(val.Value);
                        }
                        
                    }
                }
                continue;
            }
            
            if(RectangRange(this.transform,val.Value.transform,info.width,info.length,info.height,info.offset))
            {
                res.Add(val.Value);
            }
        }
        
        return res;
    }

    /// <summary>
    /// 矩形检测 单个
    /// </summary>
    public  bool RectangRange(Transform self,Transform enemy, float width, float length, float hight, Vector3 offset)
    {
        // Builds points around the origin _ori, which is the unit position plus the offset rotated
        // by the unit: a2 and a3 half a width to each side, a4 one length ahead and a5 one height
        // above. a2, a3 and a4 are then flattened to _ori's height.
        Vector3 a1 = enemy.position;

        Vector3 _ori = self.position + self.rotation * offset;
        Vector3 a2 = (self.rotation * Vector3.right) * (width / 2) + _ori;
        Vector3 a3 = (self.rotation * Vector3.left) * (width / 2) + _ori;
        Vector3 a4 = (self.rotation * Vector3.forward) * length + _ori;
        Vector3 a5 = (self.rotation * Vector3.up) * hight + _ori;

        a2.y = _ori.y;
        a4.y = _ori.y;
        a3.y = _ori.y;

        Vector3 a32 = a3 - _ori;
        Vector3 a22 = a2 - _ori;
        Vector3 a42 = a4 - _ori;
        Vector3 a52 = a5 - _ori;
        Vector3 a31 = a3 - a1;
        Vector3 a21 = a2 - a1;
        Vector3 a41 = a4 - a1;
        Vector3 a51 = a5 - a1;
        Vector3 ae2 = a4 - _ori;
        Vector3 ae5 = a5 - _ori;
        Vector3 ia = a1 - _ori;
        // The target must be in front of the origin. Then, at each of a2, a3, a4 and a5, the angle
        // between the edge back to the origin and the line to the target must not exceed 90
        // degrees. This keeps the target's projection on each axis within that point; with width
        // 2, a target 1.5 to the right lies past a2 at 1, so the test fails.
        if (Vector3.Dot(ae2, ia) > 0)
        {
            float value = Vector3.Angle(a32, a31);
            float value1 = Vector3.Angle(a42, a41);
            float value2 = Vector3.Angle(a22, a21);
            float value3 = Vector3.Angle(a52, a51);

            if (value > 90 || value1 > 90 || value2 > 90 || value3 > 90)
            {
                return false;
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// 扇形检测
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public virtual  List<Unit> CheckOnSector(SectorInfo info)
    {
        Dictionary<int, Unit> npcDic = Singleton<UnitManager>.instance.npcList;
        List<Unit> res = new List<Unit>();
        foreach (var val in npcDic)
        {
            if (!val.Value)
                continue;
            Vector3 tarDir = Vector3.Normalize(new Vector3(val.Value.transform.position.x,transform.position.y,val.Value.transform.position.z) - transform.position);
            // NpcItem targets skip the angle test. They pass within the radius (inclusive) when
            // |selfY| - |targetY| is at most height, with no -4 lower limit here.
            if (val.Value is NpcItem)
            {
                if (Vector3.Distance(transform.position, new Vector3(val.Value.transform.position.x,transform.position.y, val.Value.transform.position.z)) <= info.radius)
                {
                    if(Mathf.Abs(transform.position.y) - Mathf.Abs(val.Value.transform.position.y) <= info.height)
                    {
                        res.Add(val.Value);
                    }
                }
                continue;
            }
            // Other units need a flat direction within half of info.angle from forward, so an
            // angle of 90 accepts up to 45 degrees on each side. The radius test here is strict
            // (<), and the same band from -4 to height applies.
            if (Vector3.Angle(tarDir, transform.forward) <= info.angle * 0.5f) //判断目标是否在夹角的内部
            {
                if (Vector3.Distance(new Vector3(val.Value.transform.position.x,transform.position.y,val.Value.transform.position.z), transform.position) < info.radius) //如果在半径的范围内，就造成伤害
                {
                    {
                        if (Mathf.Abs(transform.position.y) - Mathf.Abs(val.Value.transform.position.y) <= info.height)
                        {
                            if (Mathf.Abs(transform.position.y)-Mathf.Abs(val.Value.transform.position.y)>=-4)
                            {
                                res.Add(val.Value);
                            }
                        }
                    }
                }
            }

        }
        return res;
    }
    
    /// <summary>
    /// 扇形检测
    /// </summary>
    /// <param name="angle"></param>
    /// <returns></returns>
    public bool  CheckSector(Transform self, Transform target, float angle,float radius,float height,Vector3 offset)
    {
        bool state = false;
        // The offset is added in world space without rotation, and the angle is measured against
        // this component's own forward. The height test uses raw y values, so only a target more
        // than height below the offset position is rejected.
        Vector3 playerPos = self.position + offset;
        Vector3 tarDir = Vector3.Normalize(new Vector3(target.position.x,playerPos.y,target.position.z) - playerPos);
        if (Vector3.Angle(tarDir, transform.forward) <= angle * 0.5f) //判断目标是否在夹角的内部
        {
            if (Vector3.Distance(new Vector3(target.position.x,playerPos.y,target.position.z), playerPos) <= radius) //如果在半径的范围内，就造成伤害
            {

                if (playerPos.y -target.position.y<=height)
                {
                    state = true;
                }
            }
        }

        return state;
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="effectId">特效数组</param>
    /// <param name="callback">播放后回调</param>
    public void PlayEffect(int[] effectId, Action<GameObject> callback = null)
    {
        // Looks up each effect id in ProtoEffectKBMgrTabel to get a name and a bind point, keeping
        // the two arrays index-aligned for the coroutine.
        string[] effect = new string[effectId.Length];
        string[] bindPoint = new string[effectId.Length];
        for (int i = 0; i < effectId.Length; i++)
        {
            var ef_info = Singleton<ProtoManager>.instance.ProtoEffectKBMgrTabel.get(effectId[i]);
            effect[i] = ef_info.effectName;
            bindPoint[i] = ef_info.bindPoint;
        }

        StartCoroutine(PlayEffectCoroutine(effect, bindPoint, callback));
    }


    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="effect">特效名称，除了人物特效放在Effect文件夹，其他就放在Effect_Scene文件夹</param>
    /// <param name="bindPointName">特效挂载点，骨骼节点的名称，不填默认为跟父物体一样的位置</param>
    /// <param name="callback">播放后回调</param>
    public void PlayEffect(string effect, string bindPointName, Action<GameObject> callback = null)
    {
        // Wraps the single name and bind point into one-element arrays for the shared coroutine.
        StartCoroutine(PlayEffectCoroutine(new[] {effect}, new[] {bindPointName}, callback));
    }


    private IEnumerator PlayEffectCoroutine(string[] effect, string[] bindPointName,
        Action<GameObject> callback)
    {
        // Waits one frame, so the effects and their callbacks appear the frame after PlayEffect is
        // called.
        yield return 0;

        var bindPoint = transform;
        // Drops entries whose objects were destroyed; i-- keeps the loop on the element that
        // shifted into the removed slot.
        for (int i = 0; i < effect_obj.Count; i++)
        {
            if (effect_obj[i] == null)
            {
                effect_obj.RemoveAt(i);
                i--;
            }
        }

        // Iterates by the length of bindPointName, so effect must be at least as long; both
        // PlayEffect overloads build arrays of equal length.
        for (int j = 0; j < bindPointName.Length; j++)
        {
            GameObject obj = Singleton<EffectManager>.instance.GetInstance(effect[j]);
            effect_obj.Add(obj);
            ParticleSystem par = obj.GetComponentInChildren<ParticleSystem>();
            // With a bind point name, the effect is parented to the first child transform with
            // that name (inactive children included) and zeroed locally. Without one, it is left
            // unparented at this unit's world position and rotation.
            if (!string.IsNullOrEmpty(bindPointName[j]))
            {
                Transform[] children = gameObject.GetComponentsInChildren<Transform>(true);
                foreach (var item in children)
                {
                    if (item.name == bindPointName[j])
                    {
                        bindPoint = item;
                        break;
                    }
                }

                obj.transform.parent = bindPoint ? bindPoint : transform;

                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;
            }
            else
            {
                obj.transform.parent = null;
                obj.transform.position = transform.position;
                obj.transform.rotation = transform.rotation;
                obj.transform.eulerAngles = transform.eulerAngles;
            }

            obj.SetActive(true);
            if (par)
            {
                // Stop, then Simulate(0, withChildren, restart), rewinds the particles to time
                // zero before Play, so a reused object restarts instead of resuming.
                par.Stop();
                par.Simulate(0f, true, true);
                par.Play();
            }

            

            if (callback != null)
            {
                // The callback runs once for each spawned object, after that object is active and
                // playing.
                callback(obj);
            }
        }
    }

    /// <summary>
    /// 清除特效
    /// </summary>
    /// <param name="effect_id">特效数组</param>
    public void ClearEffect(int[] effect_id)
    {
        string[] effect = new string[effect_id.Length];
        for (int i = 0; i < effect_id.Length; i++)
        {
            var ef_info = Singleton<ProtoManager>.instance.ProtoEffectKBMgrTabel.get(effect_id[i]);
            effect[i] = ef_info.effectName;
        }

        // Clears by the names resolved from the table, so it matches objects spawned through the
        // id overload of PlayEffect.
        ClearEffect(effect);
    }

    /// <summary>
    /// Holds every effect this unit spawned through PlayEffectCoroutine, including objects
    /// destroyed elsewhere, until the next prune removes them.
    /// </summary>
    private List<GameObject> effect_obj = new List<GameObject>();

    /// <summary>
    /// 清除特效
    /// </summary>
    /// <param name="effectName">是特效 如果为null则清除所有</param>
    public void ClearEffect(string[] effectName = null)
    {
        List<string> clearNames = new List<string>();
        if (effectName != null)
        {
            clearNames.AddRange(effectName);
        }

        for (int i = 0; i < effect_obj.Count; i++)
        {
            if (effect_obj[i] != null)
            {
                // A null effectName clears every live tracked effect. Otherwise an entry matches
                // when its name minus "(Clone)" is in the list, so "Fire(Clone)" matches "Fire".
                // Null entries stay in the list.
                if (effectName == null)
                {
                    Destroy(effect_obj[i].gameObject);
                    effect_obj.RemoveAt(i);
                    i--;
                }
                else if (clearNames.Contains(effect_obj[i].name.Replace("(Clone)", string.Empty)))
                {
                    Destroy(effect_obj[i].gameObject);
                    effect_obj.RemoveAt(i);
                    i--;
                }
                
            }
        }
    }

    /// <summary>
    /// 播放音频效果
    /// </summary>
    /// <param name="audioName">音频名称</param>
    /// <param name="playAudioType">播放音频类型</param>
    /// <param name="isLoop">是否循环</param>
    /// <param name="isBreakLats">是否打断上一个音频</param>
    public void PlayAudio(string audioName, int playAudioType, bool isLoop, bool isBreakLats)
    {
        // A type value outside these three cases matches no branch and plays nothing.
        switch (playAudioType)
        {
            case (int) AudioPlayType.BACK_GROUND: //具体看AUDIOTYPE这个表
                Singleton<AudioManager>.instance.PlayBackGround(audioName, isLoop);
                break;
            case (int) AudioPlayType.SHORT:
                Singleton<AudioManager>.instance.PlayShort(audioName, false, isLoop);
                break;
            case (int) AudioPlayType.VOIC:
                Singleton<AudioManager>.instance.PlayVoic(audioName, isLoop, isBreakLats);
                break;
        }
    }

    //播放音效
    public void PlayAudio(int adTableID, bool isBreakLats)
    {
        // Ids of 0 or below, and ids missing from the audio table, play nothing. The table stores
        // isLoop as an int, where 1 means loop.
        if (adTableID <= 0)
        {
            return;
        }
        ProtoaudioKB protoaudioKB = Singleton<ProtoManager>.instance.protoaudioKBoMgr.get(adTableID);
        if (protoaudioKB != null)
        {
            PlayAudio(protoaudioKB.audio_name,protoaudioKB.type,protoaudioKB.isLoop==1, isBreakLats);
        }
    }

    public void StopAudio()
    {
        
        // Stops only an AudioSource on this GameObject itself, not one on a child object.
        AudioSource audioSource = gameObject.GetComponent<AudioSource>();
        if (audioSource)
        {
            audioSource.Stop();
        }
    }

    #region 事件

    
    /// <summary>
    /// The base unit declines both triggers by returning false; derived classes decide otherwise.
    /// </summary>
    public virtual bool EnterDieTrigger()
    {
        return false;
    }


    public virtual bool EventTriggerEnter()
    {
        return false;
    }

    #endregion


    /// <summary>
    /// Unity calls this Update, which forwards to OnUpdate, so per-frame logic belongs in an
    /// OnUpdate override.
    /// </summary>
    void Update()
    {
        OnUpdate();
    }

    public virtual void OnUpdate()
    {
        
    }
    
    #endregion

    #endregion
}
