/*
 * Plays the star reveal at the end of a level and then notifies Lua. Start loads the current
 * level's Protoinstance_level row, so StartStarsAnimation must be called after Start. The
 * coroutine walks ioo.gameLevelMgr.listStarID and skips stars already present in
 * levelDataBefore.stars. For each new star that matches star_id[0..2], it colours the label
 * yellow, shows the star and attaches an instance of the star effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class panelLevelEndNormal3D : MonoBehaviour 
{
	public UILabel			StarDetailLabel_1;
	public UILabel			StarDetailLabel_2;
	public UILabel			StarDetailLabel_3;
	public UILabel			StarDetailLabel_4;
	public UILabel			StarDetailLabel_5;

	public GameObject		Star1;
	public GameObject		Star2;
	public GameObject		Star3;
	public GameObject		Star4;
	public GameObject		Star5;

	private Protoinstance_level	_levelData;

	private string shader_01_NAME = "Mobile/Particles/Additive";

	const string  _EFFECT_STAR_STAY = "Effect_UI_JieSuan_star02";

	void Start()
	{
		_levelData = ioo.protoManager.Protoinstance_levelMgrTable.get(ioo.gameLevelMgr.CurrentGameLevelID);
	}

	public void StartStarsAnimation()
	{
		StartCoroutine(StarAnimation());
	}

	IEnumerator StarAnimation()
	{
		// The effect resource is fetched once and cloned for every new star.
		GameObject source = ioo.uiManager.GetEffectUIResource(_EFFECT_STAR_STAY);
		for(int i = 0; i < ioo.gameLevelMgr.listStarID.Count; i++)
		{
			bool bRes = checkStarIDExist(ioo.gameLevelMgr.listStarID[i]);

			//从上一次游戏继承star，动画只继承最新的star
			if (bRes)
			{
				continue;
			}

			if (ioo.gameLevelMgr.listStarID[i] == _levelData.star_id[0])
			{
				StarDetailLabel_1.color = Color.yellow;
				Star1.SetActive(true);
				GameObject temp = Instantiate(source) as GameObject;
				temp.transform.parent = Star1.transform;
				temp.transform.localPosition = new Vector3(0,-140,0);
				temp.transform.localScale = Vector3.one;
				temp.SetActive(true);

				ParticleSystem ps = temp.transform.Find("Star/001").gameObject.GetComponent<ParticleSystem>();
				// Replaces the particle renderer's shader with the one named by shader_01_NAME,
				// looked up at runtime with Shader.Find.
				ps.renderer.material.shader = Shader.Find(shader_01_NAME);
			}
			else if (ioo.gameLevelMgr.listStarID[i] == _levelData.star_id[1])
			{
				StarDetailLabel_2.color = Color.yellow;
				Star2.SetActive(true);
				GameObject temp = Instantiate(source) as GameObject;
				temp.transform.parent = Star2.transform;
				temp.transform.localPosition = new Vector3(0,-140,0);
				temp.transform.localScale = Vector3.one;
				temp.SetActive(true);

				ParticleSystem ps = temp.transform.Find("Star/001").gameObject.GetComponent<ParticleSystem>();
				ps.renderer.material.shader = Shader.Find(shader_01_NAME);
			}
			else if (ioo.gameLevelMgr.listStarID[i] == _levelData.star_id[2])
			{
				StarDetailLabel_3.color = Color.yellow;
				Star3.SetActive(true);
				GameObject temp = Instantiate(source) as GameObject;
				temp.transform.parent = Star3.transform;
				temp.transform.localPosition = new Vector3(0,-140,0);
				temp.transform.localScale = Vector3.one;
				temp.SetActive(true);

				ParticleSystem ps = temp.transform.Find("Star/001").gameObject.GetComponent<ParticleSystem>();
				ps.renderer.material.shader = Shader.Find(shader_01_NAME);
			}
			// Stars earned before skip this wait through continue, while a new id matching none of
			// the three slots still waits. For example, with three earned ids of which one was
			// earned before, EffectEnd fires after 0.5 + 0.5 + 1 = 2 seconds.
			yield return new WaitForSeconds(0.5f);
		}
		yield return new WaitForSeconds(1f);
		LuaManager._instance.CallMethodLua("EffectEnd","panelLevelEndNormal",new object[] {});
	}

	bool checkStarIDExist(int id)
	{
		// Linear scan; each stored uint is cast to int before comparing.
		foreach(uint starId in ioo.gameLevelMgr.levelDataBefore.stars)
		{
			if ((int)starId == id)
				return true;
		}
		return false;
	}
}
