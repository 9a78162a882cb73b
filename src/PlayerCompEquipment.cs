/*
 * Swaps the player's visible body mesh, material, avatar and animator controller to match an item
 * read from the item proto table. init must run first: it caches the first child
 * SkinnedMeshRenderer into render and hands the current controller to a WillRenderGameObject on
 * that renderer. changeEquipment then loads the item's body and animator prefabs and makes
 * temporary instances. It copies their mesh, material, avatar and controller onto render and onto
 * controller.presenter.anim, then destroys the instances.
 */
using System;
using UnityEngine;





public class PlayerCompEquipment : MonoBehaviour
{

	private const int MODELNAMEONLYONE = 0;
	private const string AnimatorPath = "AnimatorCrtl/";
	private const string WeaponTagPoint = "tag"	;	// 换武器的时候挂到这个点上面
	private const int MAINSCENEANIM = 0;
	private const int FIGHTSCENEANIM = 1;


	private PlayerController	_controller	=	null;
	public SkinnedMeshRenderer	render;


	#region get set
	public PlayerController controller{
		set { _controller = value; }
		get { return _controller; } 
	}	
	#endregion	


	#region Base Method
	void Start()
	{
	}
	#endregion


	#region Self Method	
	public void changePlayer()
	{
	}


	/// <summary>
	/// Changes the equipment.
	/// Change weapon(not used at the moment), body, and the animator.
	/// 可能需要载入多个模型然后进行合成，但是animator并没有影响
	/// </summary>
	/// <param name="itemId">Item identifier.</param>
	public void changeEquipment(int itemId, int AnimatorType)
	{
		//如果是0就是需要读取默认装备
		if(itemId == 0)
		{
			// AnimatorType also serves as the key into the hero-create table, so an item id of 0
			// becomes that entry's timeequip.
			itemId =Singleton<ProtoManager>.instance.ProtoHeroCreateMgrTable.get(AnimatorType).timeequip;
		}


		// Only items of type 1 or 7 change anything; any other type returns without effect.
		ProtoItemInfo ConstItem =  Singleton<ProtoManager>.instance.ProtoItemInfoMgrTable.get(itemId);
		//fashion / weapon
		if(ConstItem.type == 1 || ConstItem.type == 7)	
		{			
			UnityEngine.Object ModelBody;
			UnityEngine.Object ModelAnimator;

			// Only the first modelName entry (index MODELNAMEONLYONE) is ever used.
			ModelBody = ioo.resourcesManager.AddAssetOnMainThread(ConstItem.modelName[MODELNAMEONLYONE].ToString(), AssetType.Player, AssetExtension.prefab).mainAsset;
			//match scene
			if( Singleton<SceneManager>.instance.currentSceneId == 90101)
			{
				// The current scene id 90101 picks the MAINSCENEANIM entry of modelAnimator; every
				// other scene uses FIGHTSCENEANIM.
				ModelAnimator = ioo.resourcesManager.AddAssetOnMainThread(ConstItem.modelAnimator[MAINSCENEANIM].ToString(), AssetType.Player, AssetExtension.prefab).mainAsset;
			}
			else
			{
				ModelAnimator = ioo.resourcesManager.AddAssetOnMainThread(ConstItem.modelAnimator[FIGHTSCENEANIM].ToString(), AssetType.Player, AssetExtension.prefab).mainAsset;
			}
			
			
			if(ModelBody == null)
				NGUIDebug.Log("Body modelName not find:" + ConstItem.modelName[MODELNAMEONLYONE].ToString());



			//switch ModelBody
			if(ModelBody == null)	return ;
			GameObject	Body	=	(GameObject)UnityEngine.Object.Instantiate(ModelBody);
			// Expects a child named meshName[0] carrying a SkinnedMeshRenderer inside the body
			// prefab.
			SkinnedMeshRenderer	Skin	=	(SkinnedMeshRenderer)(Body.transform.Find(ConstItem.meshName[0])).gameObject.renderer;
			render.material	=	Skin.material;
			render.sharedMesh	=	Skin.sharedMesh;
			


			//switch ModelAnimator - animator and avatar
			GameObject	FashionAnimator	=	(GameObject)UnityEngine.Object.Instantiate(ModelAnimator);
			Animator fashionAni	=	FashionAnimator.GetComponent<Animator>();
			controller.presenter.anim.avatar	=	fashionAni.avatar;
			controller.presenter.anim.runtimeAnimatorController	=	fashionAni.runtimeAnimatorController;


			// The values were already assigned to the player's components, so the temporary
			// instances are only sources and can be removed.
			Destroy(Body);
			Destroy(FashionAnimator);
		}
	}
	



	//Genera skin and Model by controller/register
	public void init()
	{
		// The controller must be set before init, because its value is passed to
		// WillRenderGameObject only at this moment.
		render = GetComponentInChildren<SkinnedMeshRenderer>();

		//for particle render
		WillRenderGameObject	willrender	=	render.gameObject.AddComponent<WillRenderGameObject>();
		willrender.controller	=	this.controller;
	}
	#endregion


	#region On Method
	void Update ()
	{
	}
	#endregion
}
