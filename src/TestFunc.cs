/*
 * Keeps its GameObject across scene loads and holds Inspector-set values: an NPC list, four buff
 * group IDs and a list of level-start buff group IDs.
 */
using UnityEngine;
using System.Collections.Generic;
public class TestFunc : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject.DontDestroyOnLoad(this);
	}
	

	public bool bOpenBtns = true;

	public List<NpcController> List_NPC = new List<NpcController>();

	public int BuffGroupID_1 = 1;
	public int BuffGroupID_2 = 2;
	public int BuffGroupID_3 = 3;
	public int BuffGroupID_4 = 4;

	public List<int> List_LevelStart_BuffGroupIDs = new List<int>();

}
