/*
 * Replays a set of particle systems on enable and advances them with unscaled time, so they keep
 * moving when Time.timeScale is 0. When deadTime seconds of real time have passed, it tells
 * panelFight once.
 */
using UnityEngine;
using System.Collections.Generic;
public class SpecialSkillEffect : MonoBehaviour {

	//内部控制，不从外部指定销毁时间，并且不销毁物体
	public float deadTime=0;
	//在编辑器中测试
	public bool OnTest=false;

	public List<ParticleSystem> EffectList=new List<ParticleSystem>();
	private bool _bTrigger=false;

	private float _count=0;
	// Use this for initialization
	void Start () {
	
	}

	void  OnEnable () {
		_bTrigger=false;
		_count=0;
		// The countdown restarts from deadTime on each enable; _bTrigger limits the finish call to
		// once per enable.
		_count=deadTime;
		foreach (var item in EffectList)
		{
			item.Stop();
			item.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		_count-=Time.unscaledDeltaTime;

		foreach (var item in EffectList)
		{
			item.Simulate(Time.unscaledDeltaTime,true,false);
		}
		if(_count<=0 && !_bTrigger)
		{
			_bTrigger=true;
			// OnTest skips the panel call, as does a missing panelFight instance.
			if(!OnTest && Singleton<panelFight>.instance!=null )
				Singleton<panelFight>.instance.SpecialSkillEffectFinish();
		}
	}
}
