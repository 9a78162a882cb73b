using UnityEngine;

/// <summary>
/// Empty organ; only the id is implemented.
/// </summary>
public class DropBoard : MonoBehaviour,IOrgan{

    public int m_ID
    {
        get;
        set;
    }
	public DropBoard(){
	}

	void Start () {
	
	}
	
	void AddCollider(){
	}

	// Update is called once per frame
	void Update () {}
}
