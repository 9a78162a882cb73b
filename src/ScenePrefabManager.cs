/*
 * MonoBehaviour that holds only a private list of ScenePrefabManager instances.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScenePrefabManager : MonoBehaviour {

	List<ScenePrefabManager> sceneObjectList = new List<ScenePrefabManager>();
}
