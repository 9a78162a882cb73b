/*
 * Keeps this object's children under one of them, chosen by name, so that moving that child
 * carries the rest along. Initial caches every transform under this object in son and takes son[1]
 * as the first parent. OnRotationOver advances the step index i through project, activates the
 * next step's trigger object and reparents around that step's rotationTarget through SetParent.
 * Children tagged Modle are never reparented by SetParent.
 */
using UnityEngine;

/// <summary>
/// Carden.卡顿子父存储类
/// </summary>
public class Carden : MyOrgan,IOrgan {
	
	/// <summary>
	/// 记录卡顿父对象的数组
	/// </summary>
	public rotationProject[] project;
	
	/// <summary>
	/// 子父对象缓存
	/// </summary>
	[HideInInspector] 
	public Transform parent;

	/// <summary>
	/// 子对象容器
	/// </summary>
	private Transform[] son;

	/// <summary>
	/// 记录卡顿对象位置
	/// </summary>
	private int i;
	
	/// <summary>
	/// Restore:恢复出厂设置（用于重更新）
	/// </summary>
	public override void Restore(){
		base.Restore();
	}
	
	public override void _Awake(){
		currObj= this;
	}
	
	public override void Initial(){
		// Later calls do nothing until Restore clears _isInitial.
		if(_isInitial){
			return;
		}
		base.Initial();
		// GetComponentsInChildren includes this object's own Transform, which comes first, so
		// son[0] is this transform.
		son =gameObject.GetComponentsInChildren<Transform>();
		parent = son[1];
		try{
			for(int i=0;i<project.Length;i++){
			}
		}catch(System.Exception){

		}
	}
	
	public void  OnTrigger(){
		// Only a main player whose Profession is 1 gets past this check.
		if(Singleton<UnitManager>.instance.mainPlayer.Profession != 1)return;
		Debug.Log(1);
		if(project==null ||i == project.Length)
			return ;

	}
	
	private void OnRotationOver(){	
		i++;
	    if (i<project.Length)
	    {
            project[i].triggerTarget.SetActive(true);	       
	    }
        if (project == null || i == project.Length)
			return ;
		SetParent(project [i].rotationTarget.name);
        Singleton<UnitManager>.instance.mainPlayer.state = 0;
	}
	
	public void SetParent(string name){
		if(this.parent==null||son==null||son.Length==0)
			return ;
		if(this.parent.name.Equals(name))
			return ;
		
		// The search starts at 2 because son[0] is this object and son[1] is the first parent.
		for(int i=2;i<son.Length;i++){
			if(son[i].name.Equals(name)){
				this.parent=son[i];
				// The first loop moves every non-Modle child from index 2 on back under this
				// object; the second puts every non-Modle child from index 1 on, except the new
				// parent, under the new parent.
				for(int j=2;j<son.Length;j++){
					if(son[j].gameObject.tag == "Modle")
					    continue;
					son[j].parent = transform;
				}
				for(int j=1;j<son.Length;j++){
					if(son[j] == this.parent || son[j].gameObject.tag == "Modle")
					    continue;
					son[j].parent = this.parent;
				}
				break;
			}
		}
    }
	
	/// <summary>
	/// 暂时没用
	/// </summary>
	void Update(){

	}

	public int m_ID { get; set; }

    [System.Serializable]
    public class rotationProject
    {
        /// <summary>
        /// 触发属性
        /// </summary>
        public GameObject triggerTarget;

        public GameObject rotationTarget;

        public Vector3 angle;

        public float time;

        public GameObject Effects;

        public Vector3 EffPosition;
    }
}
