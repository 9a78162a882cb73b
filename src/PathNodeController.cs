/*
 * Drives an NPC along a waypoint path at runtime: Initial collects the child PathNode components,
 * sorts them by the integer in their names, moves them to positions from a data table, optionally
 * closes the loop and registers with PathFindingManager. GetNextNode then walks the links,
 * reversing at an open end.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;

public class PathNodeController : MonoBehaviour 
{
    [HideInInspector]
    public bool isInverse = false;
    [HideInInspector]
    public PathNode currNode = null;
    [HideInInspector]
    public Vector3 currNodeToLastNodeVector = new Vector3();
    [HideInInspector]
    public int _npcEntityId = -1;
    private Protonpc_pathFinding m_dataTable = null;

    private List<PathNode> nodes = new List<PathNode>();


    /// <summary>
    /// Appends to nodes without clearing it, so it is meant to run once; node_positions needs at
    /// least one entry per child node.
    /// </summary>
    public void Initial(Protonpc_pathFinding tab,int npcEntityId)
    {
        m_dataTable = tab;
        _npcEntityId = npcEntityId;

        PathNode[] temp = this.gameObject.GetComponentsInChildren<PathNode>();

        for (int i = 0; i < temp.Length; i++)
        {
            nodes.Add(temp[i]);
        }

        Short();


        for (int i = 0; i < nodes.Count; i++)
        {
            nodes[i].transform.position = m_dataTable.node_positions[i];
        }

        // Linking the tail back to the head leaves no open end at which GetNextNode would reverse.
        if(m_dataTable.isCirculate == 1)
        {
              nodes[0].m_last = nodes[nodes.Count-1];
              nodes[nodes.Count-1].m_next = nodes[0];
        }

        // add to pathManager
         
        PathFindingManager.instance.Add(npcEntityId,this);

    }

    public List<PathNode> GetPath()
    {
        if (nodes.Count > 0)
        {
            return nodes;
        }

        return null;
    }

    public PathNode GetNode(int index)
    {
        if (nodes.Count < 0)
        {
            return null;
        }
        if (index >= nodes.Count)
        {
            return null;
        }

        if (index < 0)
        {
            return null;
        }

        // An in-range index also moves currNode, which GetNextNode continues from; out-of-range
        // indexes return null and leave it alone.
        currNode = nodes[index];

        return currNode;
    }

    public PathNode GetNextNode()
    {
        PathNode res = null;

        if (currNode == null)
        {
            currNode = GetNode(0);
            res = currNode;
            return currNode;
        }

          // With an open chain linked A-B-C the calls return A, B, C, B, A, B: at C m_next is
          // null, so the walk turns back and isInverse flips, and at A it flips again.
          if (!isInverse)
          {
              if (currNode.m_next == null) { res = currNode.m_last; isInverse = true; }
              else
              {
                  res = currNode.m_next;
              }
          }
          else
          {
              if (currNode.m_last == null) { res = currNode.m_next; isInverse = false; }
              else
              {
                  res = currNode.m_last;
              }
            }

        // Holds the step from the node just left to the node just reached; the first call, which
        // returns node 0, leaves it unchanged.
        currNodeToLastNodeVector = res.transform.position - currNode.transform.position;

          currNode = res;
   

        return currNode;
    }


    void Short()
    {
        // Sorting by numeric name makes nodes[i] receive node_positions[i] in name order.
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

}
