using UnityEngine;

/// <summary>
/// Reserved for chapter reward messages; no listener is registered, so it currently handles
/// nothing.
/// </summary>
public class RewardManager : Singleton<RewardManager>, IManagerBase
{
    public RewardManager()
    {
    }

    public void reset()
    {

    }
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
    }
    void _init_register_msg()
    {
    }
    //收集剧情章节战报返回
    void handle_instance_charpter_reward_s2c(object obj)
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
