using UnityEngine;

/// <summary>
/// This manager has no behaviour. Only the singleton instance is set in Awake.
/// </summary>
public class EquipmentManager : Singleton<EquipmentManager> , IManagerBase
{
    void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }
    public void reset()
    {

    }
    // Update is called once per frame
    void Update()
    {
    }
}
