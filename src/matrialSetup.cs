/*
 * Reassigns the renderer material's shader by looking it up again by name.
 */
using UnityEngine;

public class matrialSetup : MonoBehaviour {
	// Use this for initialization
	void Start () {
		 Shader oldShader=this.renderer.material.shader;
		this.renderer.material.shader=Shader.Find(oldShader.name);
	}
}
