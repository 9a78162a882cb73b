/*
 * Keeps a flag that is set while a collider is inside this trigger, and every frame the flag is
 * set it passes m_shangHai to ReduceHp. Speed, interval and ID are exposed as settable properties.
 */
using UnityEngine;
/// <summary>
/// 岩浆配置
/// </summary>
public class MagmaFloor : MonoBehaviour, IOrgan
{
    [SerializeField]
    private float moveSpeend;
    private float shangHai;
    private float intevalTime;
    private bool isInvoik = false;

    public float m_moveSpeend { get { return moveSpeend; } set { moveSpeend = value; } }

    public float m_shangHai { get { return shangHai; } set { shangHai = value; } }

    public float m_intevalTime { get { return intevalTime; } set { intevalTime = value; } }

    public int m_ID { get; set; }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isInvoik)
        {
            ReduceHp(m_shangHai);
        }
    }

    /// <summary>
    /// 减少角色血量
    /// </summary>
    /// <param name="hp"></param>
    void ReduceHp(float hp)
    {

    }

    /// <summary>
    /// Any collider sets the flag whatever its tag, and any collider leaving clears it, even if
    /// another is still inside.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        isInvoik = true;
    }

    void OnTriggerExit(Collider coll)
    {
        isInvoik = false;
    }
}
