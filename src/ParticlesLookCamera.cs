using UnityEngine;

/// <summary>
/// 粒子特效跟随相机
/// </summary>
public class ParticlesLookCamera : MonoBehaviour {

    /// <summary>
    /// 瞄准的物体
    /// </summary>
	public GameObject gobj_aim;

    /// <summary>
    /// 粒子特效（特效要改镜像）
    /// </summary>
	public GameObject gobj_particles;
	/// <summary>
	/// 目标相机
	/// </summary>
	public Camera target_camera;
	/// <summary>
	/// 偏移值
	/// </summary>
	public float offset;

	/// <summary>
	/// 缓存目标相机上一次位置
	/// </summary>
	private Vector3 vec3_rem_tar_camera_position;

	/// <summary>
	/// 缓存目标相机上一次旋转
	/// </summary>
	private Quaternion quaternion_rem_tar_camera_rotation;

	void Awake ()
	{
		// The fallback to Camera.main applies only when no camera was assigned in the inspector.
		if(null == target_camera){
			target_camera = Camera.main;
		}
	}

	// Use this for initialization
	void Start ()
	{
		// The first pose is cached here, so the particles are not moved until the camera first
		// moves or turns.
		vec3_rem_tar_camera_position = this.target_camera.transform.position;
		quaternion_rem_tar_camera_rotation = this.target_camera.transform.rotation;
	}

	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	void Update ()
	{	
	}

	/// <summary>
	/// LateUpdate is called every frame, if the Behaviour is enabled. 
	/// </summary>
	void LateUpdate ()
	{
        // An offset of zero turns off repositioning completely.
        if (null != this.gobj_aim && null != this.gobj_particles && null != this.target_camera && 0f != this.offset)
        {
                if (quaternion_rem_tar_camera_rotation != this.target_camera.transform.rotation
                    || vec3_rem_tar_camera_position != this.target_camera.transform.position)
                {
                    Vector3 target = this.gobj_aim.transform.position - this.target_camera.transform.position;
                    // LookRotation(target) * forward is the unit direction from camera to aim.
                    // With the camera at (0,0,0), the aim at (0,0,10) and an offset of 2, the
                    // particles land at (0,0,12). A negative offset puts them between the camera
                    // and the aim.
                    this.gobj_particles.transform.position = Quaternion.LookRotation(target) * Vector3.forward * this.offset + this.gobj_aim.transform.position;
                    this.vec3_rem_tar_camera_position = target_camera.transform.position;
                    this.quaternion_rem_tar_camera_rotation = target_camera.transform.rotation;
                }
        }
	}
}
