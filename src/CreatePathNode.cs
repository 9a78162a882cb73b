/*
 * Edits a waypoint path in the Unity editor: AppendNode creates numbered child objects carrying
 * PathNode and links each new one to the previous tail through m_last and m_next, and the removal
 * methods destroy children and patch those links. Because the component runs in edit mode, Update
 * rebuilds nodes from the current children every frame and sorts them by the integer in each
 * child's name, so the list follows the hierarchy rather than the calls that changed it.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PointPathfinding")]
[ExecuteInEditMode]
public  class CreatePathNode:MonoBehaviour 
{
    public List<PathNode> nodes = new List<PathNode>();

    public string createPrefabPath = string.Empty;

    /// <summary>
    /// The new child is named with the count before it is added, so the first node is 0 and the
    /// next is 1; nodes gains the node only when Update rebuilds the list, so two calls in between
    /// would share a name and a predecessor.
    /// </summary>
    public PathNode AppendNode(Vector3 pos)
    {
        GameObject node = new GameObject();
        node.transform.parent = this.transform;
        node.name = nodes.Count.ToString();
        PathNode pathNode = node.AddComponent<PathNode>();
        node.transform.position = pos;
        if (nodes.Count >= 1)
        {
            PathNode last = this.nodes[this.nodes.Count-1];
            
            if (pathNode.m_last != null) { pathNode.m_last = null; }
            if (last.m_next != null) { last.m_next = null; }
            pathNode.m_last = last;
            last.m_next = pathNode;


        }

        return pathNode;
    }

    public void RemoveAllNullNodes()
    {
        PathNode[] temp = this.gameObject.GetComponentsInChildren<PathNode>();
        if (temp.Length > 0)
        {
            // Both branches clear the list first, so it ends up holding exactly the child PathNode
            // components found, in GetComponentsInChildren order.
            nodes.RemoveAll(x => true);

            for (int i = 0; i < temp.Length; i++)
            {
              nodes.Add(temp[i]);
            }
        }
        else
        {
          nodes.RemoveAll(x => true);
        }
    }

    public void RemoveAllNodes()
    {
        PathNode[] temp = this.gameObject.GetComponentsInChildren<PathNode>();
        if (temp.Length > 0)
        {
            for (int i = 0; i < temp.Length; i++)
            {
                GameObject.DestroyImmediate(temp[i].gameObject);
            }
        }

        // Destroyed Unity objects compare equal to null, so this drops the entries just destroyed.
        nodes.RemoveAll(x => x == null);
    }

    public void RemoveNodes(PathNode n)
    {
        if (this.nodes.Count > 1)
        {
            int index = nodes.IndexOf(n);
            // Only a node with neighbours on both sides gets them joined; the head instead clears
            // its successor's back link.
            if (index != 0)
            {
                if ((index - 1) >= 0 && (index + 1) < this.nodes.Count)
                {
                    nodes[index - 1].m_next = nodes[index + 1];
                    nodes[index + 1].m_last = nodes[index - 1];
                }
            }
            else
            {
                nodes[index].m_next.m_last = null;
            }

        }

      

        DestroyImmediate(n.gameObject);
    }

    void Update()
    {
        RemoveAllNullNodes();
        Short();
    }


    void Short()
    {
        // Bubble sort on the numeric names, so child 10 lands after child 2 rather than before it
        // as text order would put it; a name that is not an integer makes int.Parse throw.
        for (int last = nodes.Count; last > 0; last--)
        {
            for (int j = 0; j < last - 1; j++)
            {
                int index1 = int.Parse(nodes[j].name);
                int index2 = int.Parse(nodes[j + 1].name);

                if (index1 > index2)
                {
                    PathNode node = nodes[j + 1];
                    nodes[j + 1] = nodes[j];
                    nodes[j] = node;
                }
            }
        }

        for (int j = 0; j < nodes.Count; j++)
        {
            nodes[j].transform.parent = this.transform;
        }
    }

    void OnDrawGizmos()
    {
        // Lines are drawn only in the Windows editor, and in hierarchy order from
        // GetComponentsInChildren rather than in the sorted nodes order.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            Gizmos.color = Color.green;
            PathNode[] temp = this.gameObject.GetComponentsInChildren<PathNode>();
            if (temp.Length > 1)
            {
                for (int i = 0; i < temp.Length - 1; i ++)
                {
                    Gizmos.DrawLine(temp[i].transform.position, temp[i + 1].transform.position);
                }
            }
        }
    }

}
