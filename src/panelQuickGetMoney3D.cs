/*
 * Sets up and plays a 3D cut-scene inside a UI panel. Start spawns a scene NPC, then an animated
 * camera rig from an asset bundle placed at the NPC's pose, then a separate camera, and shows a
 * RenderTexture on the panel's UITexture (view object 15). GetMoneySuccess plays audio, sets the
 * NPC state to 4, attaches three effects to NPC bones, parents the camera to a bone of the rig and
 * plays the rig animation. A coroutine polls until the animation stops. SkipAnimation ends the
 * scene early. Both paths finish in effectEndShowUI, which restores the camera and calls the Lua
 * side.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class panelQuickGetMoney3D : MonoBehaviour
{
	/// <summary>
	/// Resource names consumed by the loaders below: the rig prefab, three bone effects and a
	/// one-shot sound.
	/// </summary>
	private const string _GET_MONEY_ANIMATION = "SceneEden_Cam_zhaocai_prefab";
	private const string _EFFECT_GETMONEY_SEAT = "GA_Effect_B01_serve_seat";
	private const string _EFFECT_GETMONEY_MOUTH = "GA_Effect_B01_serve_mouth";
	private const string _EFFECT_GETMONEY_HAND = "GA_Effect_B01_serve_Hand";
	private const string _AUDIO_GETMONEY = "Effect_B01_zhaocai_sd";
	
	private const string _EFFECT_TYPE_NAME = "Effect_Sp_LeYuan";
	
	private Camera _GetMoneyCamera;
	private GameObject _NPC_GetMoney;
	private SceneNPCController _NPC_GetMoney_Controller;
	
	private Animation _getMoneyAnimation;
	
	private Transform _getMoneyAnimationCameraPos;
	
	/// <summary>
	/// Resting camera pose, applied on creation and restored whenever the animation ends or is
	/// skipped.
	/// </summary>
	private Vector3 _cameraPos = new Vector3(72.37f,16.8f,45.17f);
	private Vector3 _cameraEA = new Vector3(6.4f,60.72f,0.95f);
	
	private AudioSource _curAudioSource;
	
	/// <summary>
	/// Holds only the effects from the latest GetMoneySuccess call, so SkipAnimation can destroy
	/// them.
	/// </summary>
	private List<GameObject> _listEffect = new List<GameObject>();
	
	/// <summary>
	/// Destroys the rig, the NPC and the camera, and clears the panel texture so the widget no
	/// longer shows the render texture.
	/// </summary>
	void OnDestroy()
	{
		NGUITools.Destroy(_getMoneyAnimation.gameObject);
		NGUITools.Destroy(_NPC_GetMoney);
		NGUITools.Destroy(_GetMoneyCamera.gameObject);
		gameObject.GetComponent<ViewPresenter>().GetObjectById(15).uiObj.GetComponent<UITexture>().mainTexture = null;
		
		_getMoneyAnimation = null;
		_NPC_GetMoney = null;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Order matters: the rig copies the NPC's position and rotation, so the NPC must exist
		// first, and the camera needs nothing from either.
		createNPCObject();
		createCameraAnimationObj();
		createCamera();
	}

	/// <summary>
	/// Instantiates the camera prefab at the resting pose and points the panel's UITexture at the
	/// render texture loaded from Resources.
	/// </summary>
	void createCamera()
	{
		GameObject go = Resources.Load("UI/UILocal/Camera_GetMoney") as GameObject;
		_GetMoneyCamera = (Instantiate(go) as GameObject).GetComponent<Camera>();
		_GetMoneyCamera.transform.position = _cameraPos;
		_GetMoneyCamera.transform.eulerAngles = _cameraEA;
		
		UITexture UIT = gameObject.GetComponent<ViewPresenter>().GetObjectById(15).uiObj.GetComponent<UITexture>();
		UIT.mainTexture = Resources.Load("UI/UILocal/RenderTexture_GetMoney") as RenderTexture;
		UIT = null;
		go = null;
	}
	
	/// <summary>
	/// If the bundle is missing, this logs the error and returns, leaving the animation and the
	/// camera anchor unset.
	/// </summary>
	void createCameraAnimationObj()
	{
		AssetBundle aBundle = ioo.resourcesManager.AddAssetOnMainThread(_GET_MONEY_ANIMATION,AssetType.Monster,AssetExtension.prefab);
		
		if(aBundle == null)
		{
			Debug.Log("error : can't find assetbundle resource !!! Name is "+_GET_MONEY_ANIMATION);
			return ;
		}
		
		GameObject go = aBundle.mainAsset as GameObject;
		go = Instantiate(go) as GameObject;
		
		go.transform.position = _NPC_GetMoney.transform.position;
		go.transform.eulerAngles = _NPC_GetMoney.transform.eulerAngles;
		
		_getMoneyAnimation = go.GetComponent<Animation>();
		// Transform.Find returns null if this bone path is absent from the rig.
		_getMoneyAnimationCameraPos = go.transform.Find("Bone_nute/Point01");
	}
	
	void createNPCObject()
	{
		//invoke unitManager to Create  NPC
		_NPC_GetMoney = ioo.unitManager.CreateSceneNPC(101);
		
		_NPC_GetMoney_Controller = _NPC_GetMoney.GetComponent<SceneNPCController>();
		
		setLayer(_NPC_GetMoney);
	}
	
	/// <summary>
	/// Recursively moves the object and every descendant, depth first, onto the SceneItem layer.
	/// </summary>
	void setLayer(GameObject obj)
	{
		obj.layer = LayerMask.NameToLayer("SceneItem");
		
		for(int i=0;i<obj.transform.childCount;i++)
		{
			Transform child = obj.transform.GetChild(i); 
			setLayer(child.gameObject);
		}
	}
	
	public void GetMoneySuccess()
	{
		_curAudioSource = ioo.audioManager.PlayShort(_AUDIO_GETMONEY, false, false);
		_NPC_GetMoney_Controller.state = 4;
		
		
		Transform mouth = _NPC_GetMoney_Controller.gameObject.transform.Find("Bone28");
		Transform seat = _NPC_GetMoney_Controller.gameObject.transform.Find("Bone_seat");
		Transform hand = _NPC_GetMoney_Controller.gameObject.transform.Find("Bip01 R Hand");
		
		// Each effect is cloned, parented to its bone with an identity local transform so it
		// follows that bone, and then relayered together with its children.
		GameObject effectGetMoney2 = ioo.uiManager.GetEffectUIResource(_EFFECT_GETMONEY_SEAT);
		effectGetMoney2 = Instantiate(effectGetMoney2) as GameObject;
		effectGetMoney2.transform.parent = seat;
		effectGetMoney2.transform.localScale = Vector3.one;
		effectGetMoney2.transform.localPosition = Vector3.zero;
		effectGetMoney2.transform.localEulerAngles = Vector3.zero;
		effectGetMoney2.SetActive(true);
		setLayer(effectGetMoney2);
		
		GameObject effectGetMoney = ioo.uiManager.GetEffectUIResource(_EFFECT_GETMONEY_MOUTH);
		effectGetMoney = Instantiate(effectGetMoney) as GameObject;
		effectGetMoney.transform.parent = mouth;
		effectGetMoney.transform.localScale = Vector3.one;
		effectGetMoney.transform.localPosition = Vector3.zero;
		effectGetMoney.transform.localEulerAngles = Vector3.zero;
		effectGetMoney.SetActive(true);
		setLayer(effectGetMoney);
		
		GameObject effectGetMoney3 = ioo.uiManager.GetEffectUIResource(_EFFECT_GETMONEY_HAND);
		effectGetMoney3 = Instantiate(effectGetMoney3) as GameObject;
		effectGetMoney3.transform.parent = hand;
		effectGetMoney3.transform.localScale = Vector3.one;
		effectGetMoney3.transform.localPosition = Vector3.zero;
		effectGetMoney3.transform.localEulerAngles = Vector3.zero;
		effectGetMoney3.SetActive(true);
		setLayer(effectGetMoney3);
		
		_listEffect.Clear();
		_listEffect.Add(effectGetMoney2);
		_listEffect.Add(effectGetMoney);
		_listEffect.Add(effectGetMoney3);
		
		//invoke cameraEffect transform to camera
		_GetMoneyCamera.transform.parent = _getMoneyAnimationCameraPos;
		// A zero offset and a 180 degree yaw put the camera on the rig bone, facing opposite the
		// bone's forward axis.
		_GetMoneyCamera.transform.localPosition = Vector3.zero;
		_GetMoneyCamera.transform.localEulerAngles = new Vector3(0,-180,0);
		
		//invoke cameraAnimation to play
		_getMoneyAnimation.Play();
		
		// Started by name so that effectEndShowUI can stop it with the string overload of
		// StopCoroutine.
		StartCoroutine("checkGetMoneySuccessAnimation");
	}
	
	IEnumerator checkGetMoneySuccessAnimation()
	{
		// The first isPlaying check comes 0.3 seconds after Play; after that it is checked once
		// per frame.
		yield return new WaitForSeconds(0.3f);
		
		bool bActionEnd = false;
		while(!bActionEnd)
		{
			bool bIsPlay = _getMoneyAnimation.isPlaying;
			
			if(!bIsPlay)
			{
				bActionEnd = true;
			}
			
			// Waits one frame; the loop exits on the frame after isPlaying turns false.
			yield return 0;
		}
		
		effectEndShowUI();
	}
	
	void effectEndShowUI()
	{
		// Stops the polling coroutine so that a skip cannot lead to a second call from it.
		StopCoroutine("checkGetMoneySuccessAnimation");
		//clear all
		_GetMoneyCamera.transform.parent = null;
		_GetMoneyCamera.transform.position = _cameraPos;
		// With the parent cleared, the local angles equal the world angles, so the resting pose is
		// fully restored.
		_GetMoneyCamera.transform.localEulerAngles = _cameraEA;
		
		LuaManager._instance.CallMethodLua("ShowGetMoneyResult","panelQuickGetMoney");
	}
	
	/// <summary>
	/// Stops the sound, destroys the stored effects, returns the NPC to state 1 and stops the rig,
	/// then runs the same ending as a natural finish.
	/// </summary>
	public void SkipAnimation()
	{
		_curAudioSource.Stop();
		for(int i=0;i<_listEffect.Count;i++)
		{
			NGUITools.Destroy(_listEffect[i]);
		}
		_NPC_GetMoney_Controller.state = 1;
		
		_getMoneyAnimation.Stop();
		effectEndShowUI();
	}
}
