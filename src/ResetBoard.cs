/*
 * Carries only the m_ID property that IOrgan requires and has no behaviour of its own.
 */
using UnityEngine;

public class ResetBoard : MonoBehaviour, IOrgan 
{
    public int m_ID
    { get; set; }
}
