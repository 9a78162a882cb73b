using UnityEngine;

/// <summary>
/// Runs setup in Awake, before any component's Start in this scene.
/// </summary>
public class GlobalGenerator : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		InitGameMangager ();
	}

	void Start ()
	{

	}

	/// <summary>
	/// Empty for now; Awake calls it once per instance.
	/// </summary>
	public void InitGameMangager()
	{

	}
}
