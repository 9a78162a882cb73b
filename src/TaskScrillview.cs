using UnityEngine;

/// <summary>
/// Holder kept for screen fitting. It caches the BaseLua on the same object.
/// </summary>
public class TaskScrillview : MonoBehaviour
{
	public GameObject Game;
	public GameObject TargetScrollView;
	private BaseLua _targetLua;

	// Use this for initialization
	void Start()
	{
		//容器, 适配用
	
		_targetLua = this.gameObject.GetComponent<BaseLua>();
	}

	// Update is called once per frame
	void Update()
	{
	}
}
