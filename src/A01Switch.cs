using UnityEngine;

/// <summary>
/// A01Switch.单向开关
/// </summary>
public class A01Switch : MyOrgan, IOrgan {
	/// <summary>
	/// 开关效果
	/// </summary>
	public GameObject Effects;
	/// <summary>
	/// 开关特效位置
	/// </summary>
	public Vector3 EffPosition;
	/// <summary>
	/// 交互动画播放时间
	/// </summary>
	private float playAnimationTime=4.0f;
	
	/// <summary>
	/// Registers itself as currObj on the base.
	/// </summary>
	public override void _Awake(){
		currObj= this;
	}

	public override void Initial(){
	}

	private void OnTriggerEnter(Collider coll){
	}
	
	/** ToWordPosition：把物体参数转化为世界坐标
	 *  @param target：目标对象
	 *  @return Transform：返回Transform类型的世界坐标 */
	public Transform ToWordPosition(Transform target){
		// A root transform is returned as it is.
		if(target.parent==null) {
			return target;
		}
		// The world position is the parent's local-to-world matrix applied to the local position.
		target.position = target.parent.localToWorldMatrix.MultiplyPoint(target.localPosition);
		return target;
	}
	
	/** InstanceEffects：实例化效果
	 *  @param null
	 *  @return null */
	private void InstanceEffects(){
		if(Effects!=null){
			Instantiate(Effects,transform.position+EffPosition,Quaternion.identity);
		}
		// The switch is destroyed even when no effect is set. EffPosition is added in world space
		// and is not rotated.
		Destroy(gameObject);
	}
	public override void _Update(){
	}

	public int m_ID { get; set; }
}
