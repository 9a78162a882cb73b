/*
 * Serializable pairing of an ID with a prefab. Its properties read or replace the shared material
 * and shader on the prefab's Renderer, and return null or do nothing when there is no Renderer or
 * material.
 */
using UnityEngine;

[System.Serializable]
public class ScenePrefabInfo
{
	public int id;
	public GameObject prefabObject;

	public Material ObjSharedMaterial
	{
		get
		{
			Renderer render = prefabObject.GetComponent<Renderer>();
			if(render)return render.sharedMaterial;
			return null;
		}
		set
		{
			Renderer render = prefabObject.GetComponent<Renderer>();
			if(render)render.sharedMaterial = value;
		}
	}
	public Shader ObjSharedShader
	{
		get
		{
			Material mat = ObjSharedMaterial;
			if(mat)return mat.shader;
			return null;
		}
		set
		{
			// This edits the shared material, so every object using it changes.
			Material mat = ObjSharedMaterial;
			if(mat)mat.shader = value;
		}
	}
}

public class MaterialArgumentsInfo
{
}
