using UnityEngine;
/// <summary>
/// 踏板
/// </summary>
public class MoveBoard : MonoBehaviour, IOrgan
{
    /// <summary>
    /// Only marks the object as an organ with an ID.
    /// </summary>
    public int m_ID { get; set; }
}
