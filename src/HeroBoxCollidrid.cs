using UnityEngine;

public class HeroBoxCollidrid : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only the Idle case is ever used, since nothing here changes mode.
	/// </summary>
	public ulong hero_id = 0;
	Stat mode  = Stat.Idle;
	public enum Stat
	{
		Idle=0,
		lookme=1,
		returnIdle=2
	}
	/// <summary>
	/// Every branch is empty, so calling this has no effect.
	/// </summary>
	public void playAnimation()
	{
		switch (mode)
		{
		    case Stat.Idle:
			break;
			case Stat.lookme:
			break;
			case Stat.returnIdle:
			break;
		}
	}
}
