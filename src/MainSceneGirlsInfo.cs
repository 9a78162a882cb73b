/*
 * Holds an integer ID for a scene object, defaulting to 0.
 */
using UnityEngine;

public class MainSceneGirlsInfo : MonoBehaviour {

	public int girlsId=0;

}
