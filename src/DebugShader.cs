/*
 * Reloads each child renderer's shader by name with Shader.Find and reassigns it, one renderer per
 * frame in a coroutine; a name that doesn't resolve leaves that material unchanged.
 */
using UnityEngine;
using System.Collections;

public class DebugShader : MonoBehaviour
{
    void Start()
    {
        StartCoroutine( AgainSetShader());
    }

    IEnumerator AgainSetShader()
    {
        Renderer [] render = transform.GetComponentsInChildren<Renderer>();

        for (int i = 0; i < render.Length; i++)
        {
            Shader shader = render[i].material.shader;
            shader = Shader.Find(shader.name);

            if (shader != null)
            {
                render[i].material.shader = shader;
            }

            
            yield return 0;
        }
    }
}
