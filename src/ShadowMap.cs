/*
 * Renders objects on shadowLayer from a disabled camera into a 1024×1024 texture and projects that
 * texture with a Projector onto affectedLayer. Start calls Initialize once to set up the camera,
 * texture and projector. Each Update then refreshes the projector material's color and
 * view-projection matrix, renders the camera by hand and binds the result as _ShadowTex, but only
 * once a camera, projector and projector material all exist.
 */
using UnityEngine;

public class ShadowMap : MonoBehaviour {
	public Camera shadowCamera;
	public Projector proj;
	public LayerMask shadowLayer;
	public LayerMask affectedLayer;
	public Color color;
	private RenderTexture shadowTexture;
	private Matrix4x4 matVP;
	private Matrix4x4 m_projMatrix;
	private int textureSize = 1024;
	// Use this for initialization
	void Start () {
		Initialize();

	}

	
	private void Initialize(){
		if(!shadowCamera){
			shadowCamera = this.GetComponent<Camera>();
		}//if shadowcamera
		// Disabled so the camera draws only when Update calls Render, after the matrix has been
		// set.
		shadowCamera.enabled = false;
		
		shadowCamera.cullingMask = shadowLayer;
		
		shadowTexture = new RenderTexture(textureSize, textureSize, 0, RenderTextureFormat.ARGB32);
		shadowTexture.name = "shadowTexture"+this.GetInstanceID();
		shadowTexture.isPowerOfTwo = true;
		shadowTexture.hideFlags = HideFlags.DontSave;

		
		shadowCamera.targetTexture = shadowTexture;
		
		//create projector
		if(!proj){
			proj = (new GameObject("shadow")).AddComponent<Projector>();
			proj.transform.position = shadowCamera.transform.position;
			proj.transform.rotation = shadowCamera.transform.rotation;
			
		}
		proj.nearClipPlane = shadowCamera.nearClipPlane;
		proj.farClipPlane = shadowCamera.farClipPlane;
		proj.fieldOfView = shadowCamera.fieldOfView;

		// The GPU projection with the render-into-texture flag, times world-to-camera, maps world
		// points into the shadow texture's clip space.
		matVP = GL.GetGPUProjectionMatrix(shadowCamera.projectionMatrix, true) * shadowCamera.worldToCameraMatrix;
		if(proj.material){
			proj.material.SetMatrix("ShadowMatrix", matVP);
		}

		
		// Inverting the mask makes the projector skip every layer except those in affectedLayer.
		proj.ignoreLayers = ~affectedLayer.value;



		AudioListener listener = shadowCamera.GetComponent<AudioListener>();
		GUILayer gl = shadowCamera.GetComponent<GUILayer>();
		
		if (listener) 
			Destroy(listener);
		if (gl) 
			Destroy(gl);
	}
	
	// Update is called once per frame
	void Update () {
		if(!shadowCamera || !proj || (proj && !proj.material)){
			return;
		}//if
		
		if(!proj){
			return;
		}//if
		
		if(!proj.material){
			return;
		}//if

		
		proj.material.SetColor("_Color", color);
		matVP = GL.GetGPUProjectionMatrix(shadowCamera.projectionMatrix, true) * shadowCamera.worldToCameraMatrix;

		proj.material.SetMatrix("ShadowMatrix",matVP);
		
		shadowCamera.Render();
		
		
		proj.material.SetTexture("_ShadowTex",shadowTexture);
	}
}
