/*
 * A doubly linked waypoint holding its previous and next nodes, drawn in the editor as an icon.
 */
using UnityEngine;

public class PathNode :MonoBehaviour 
{

    public PathNode m_last = null;
    public PathNode m_next = null;

    public void SetNextPoint(PathNode next)
    {
        if (m_next != null)
        {
            m_next.m_last = null;
        }
        m_next = next;
        next.m_last = this;

    }
    void OnDrawGizmos()
    { 
       Gizmos.DrawIcon(transform.position, "PathPointIcon.jpg", false);
    }

}
