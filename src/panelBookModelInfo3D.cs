/*
 * Renders a 3D model on a seat into a render texture that is shown by a UITexture. Awake creates a
 * "ModelRoot" object and makes it the SpinWithMouse target, so mouse rotation turns the seat and
 * model together. Create3DModels loads the seat, creates an NPC, player or pet model from its own
 * parameters (not the same-named fields), and places the model under the root using the
 * collect-table row for the collectID field. That field must be set first. It then spawns a camera
 * that draws into the texture. OnDestroy removes the camera and root and releases the assets of
 * whichever model kind was created.
 */
using UnityEngine;

public class panelBookModelInfo3D : MonoBehaviour {

    private Camera _GetModelCamera;
    public GameObject textureObj;

    [HideInInspector]
    public int modelID;
    [HideInInspector]
    public int modelType;
    [HideInInspector]
    public int collectID;

    private GameObject seatObj;
    private GameObject npcObj;
    private GameObject playerObj;
    private GameObject petObj;

    private PlayerController player;
    private NpcController npc;
    private PetController pet;

    /// <summary>
    /// 绕鼠标旋转的脚本
    /// </summary>
    public SpinWithMouse spin;

    /// <summary>
    /// 需要截屏的人物模型
    /// </summary>
    private GameObject modelObj;

    private GameObject RootModelObj;

    /// <summary>
    /// World position and rotation given to the spawned model camera.
    /// </summary>
    private Vector3 _cameraPos = new Vector3(0f, 2.3f, -9.5f);
    private Vector3 _cameraEA = new Vector3(8.3f, 0, 0);
    private Vector3 _cameraScale = new Vector3(1, 1, 1);

    /// <summary>
    /// Local position, rotation and scale of the seat under the root.
    /// </summary>
    private Vector3 _seatPos = new Vector3(0f, -0.26f, 0f);
    private Vector3 _seatEA = new Vector3(-90, 0, 0);
    private Vector3 _seatScale = new Vector3(1, 1, 2);

    private Vector3 _modelPos = new Vector3(0f, -0.15f, 0f);
    private Vector3 _modelEA = new Vector3(0, -0.15f, 0);
    private Vector3 _modelScale = new Vector3(0, -0.15f, 0);

    private string texName = "RenderTexture_GetModel";

    private void Awake()
    {
        RootModelObj = new GameObject();
        RootModelObj.name = "ModelRoot";
        setLayer(RootModelObj);
        spin.target = RootModelObj.transform;

    }

    private void Start()
    {

    }
	private const string MODELSEATNAME = "Scene_X09_tujiandizuo";
    public void Create3DModels(int modelID,int modelType)
    {
        // The seat prefab is loaded synchronously through the resource manager as a Monster-type
        // asset.
        GameObject seat = ioo.resourcesManager.AddAssetOnMainThread(MODELSEATNAME, AssetType.Monster, AssetExtension.prefab).mainAsset as GameObject;
        if (seat != null)
        {
            seatObj = Object.Instantiate(seat) as GameObject;

            seatObj.transform.localPosition = _seatPos;
            seatObj.transform.localScale    = _seatScale;
            seatObj.transform.localEulerAngles = _seatEA;

            setLayer(seatObj);
        }
        seatObj.transform.parent = RootModelObj.transform;

        // Type 1 creates an NPC, 2 a player and 3 a pet; the model id is passed to the matching
        // unit-manager factory.
        if (modelType == 1)
        {
            Protonpc protoNpcData = ioo.protoManager.ProtoNpcMgrTable.get(modelID);

            npc = ioo.unitManager.CreateModel_Monster(modelID);
            npcObj = npc.gameObject;

            // Each name in the NPC's hide_model list deactivates matching child objects through
            // HideObj.
            if (protoNpcData.hide_model.Count != 0)
            {
                foreach (string temp in protoNpcData.hide_model)
                {
                    HideObj(npcObj, temp);
                }
            }
            modelObj = npcObj;
        }
        else if (modelType == 2)
        {
            player = ioo.unitManager.CreateModel_Player(modelID);
            playerObj = player.gameObject;

            modelObj = playerObj;
        }
        else if (modelType == 3)
        {
            pet = ioo.unitManager.CreateModel_Pet(modelID);
            petObj = pet.gameObject;

            modelObj = petObj;
        }
        
        modelObj.transform.parent      = RootModelObj.transform;

        // Position, rotation and scale come from the collect-table row for collectID, so the same
        // model can be framed differently per entry.
        ProtoCollectInfo protoCollectData = ioo.protoManager.ProtoCollectInfoMgrTable.get(collectID);

        modelObj.transform.localPosition    = protoCollectData.pos;
        modelObj.transform.localEulerAngles = protoCollectData.rotation;
        modelObj.transform.localScale       = protoCollectData.size;
        
        // The root was moved to the "Info" layer in Awake, before it had children, so the seat,
        // the model and the camera are each set to that layer separately.
        setLayer(modelObj);

        GameObject modelCameraObj = Resources.Load("UI/UILocal/Camera_GetModel") as GameObject;
        _GetModelCamera = (Object.Instantiate(modelCameraObj) as GameObject).GetComponent<Camera>();
        _GetModelCamera.name = "ModelCamera";
        _GetModelCamera.transform.position    = _cameraPos;
        _GetModelCamera.transform.eulerAngles = _cameraEA;
        _GetModelCamera.transform.localScale  = _cameraScale;
        // Clearing to fully transparent black leaves only the seat and model visible on the UI
        // texture.
        _GetModelCamera.clearFlags       = CameraClearFlags.SolidColor;
        _GetModelCamera.backgroundColor  = new Color32(0, 0, 0, 0);

        UITexture tex = textureObj.GetComponent<UITexture>();

        // The same RenderTexture asset is both the camera's target and the UITexture's main
        // texture; the premultiplied shader blends its transparent background.
        RenderTexture tRendertexture = Resources.Load("UI/UILocal/RenderTexture_GetModel") as RenderTexture;
        tex.mainTexture = tRendertexture;
        tex.shader = Shader.Find("Unlit/Premultiplied Colored");
        _GetModelCamera.targetTexture = tRendertexture;
        _GetModelCamera.fieldOfView = 15f;

        setLayer(_GetModelCamera.gameObject);

        tex = null;
        modelCameraObj = null;
        // The panel is shown only after the model and camera are ready.
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 设置层级
    /// </summary>
    /// <param name="obj"></param>
    public void setLayer(GameObject obj)
    {            
        // Sets the layer depth-first on the object and every descendant.
        obj.layer = LayerMask.NameToLayer("Info");
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform t = obj.transform.GetChild(i);
            setLayer(t.gameObject);
        }
    }
    

	private void OnDestroy()
	{
	    // The spin target is released first, then the camera and the root, which holds the seat
	    // and the model. Each model kind that was created has its assets cleared with argument 0.
	    if(spin != null)
        {
            spin.target = null;
        }
	
		if (_GetModelCamera != null) {
			NGUITools.Destroy(_GetModelCamera.gameObject);
		}

        if(RootModelObj != null)
        {
            Destroy(RootModelObj);
        }
		
	    if (npc != null) {
			ioo.unitManager.ClearModelAsset_Monster(0);
	    }

	    if (pet != null) {
			ioo.unitManager.ClearModelAsset_Pet(0);
	    }

	    if (player != null) {
			ioo.unitManager.ClearModelAsset_Player(0);
	    }
	}

    /// <summary>
    /// 根据名称隐藏模型身上的物体
    /// </summary>
    /// <param name="obj">模型物体</param>
    /// <param name="FindName">想要隐藏的子物体名称</param>
    public void HideObj(GameObject obj, string FindName)
    {
        int childCount = obj.transform.childCount;
        // A child whose name matches is deactivated and its subtree is not searched; non-matching
        // children are searched recursively. The object passed in is never checked itself.
        for (int i = childCount - 1; i >= 0; i--)
        {
            GameObject tempObj = obj.transform.GetChild(i).gameObject;
            if (tempObj.name == FindName)
            {
                tempObj.SetActive(false);
            }
            else
            {
                HideObj(tempObj, FindName);
            }
        }
    }

}
