/*
 * Maps NPC entity ids to their path controllers. Add stores or replaces a path by id, Get returns
 * null for an id never added, and reset and Clear both empty the map.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The path of each NPC in the scene, by NPC entity id.
/// </summary>
public class PathFindingManager : Singleton<PathFindingManager>, IManagerBase
{
    Dictionary<int, PathNodeController> paths = new Dictionary<int, PathNodeController>();

    void Awake()
    {
        Singleton<PathFindingManager>._instance = this;
    }

    public void reset()
    {
        Clear();
    }

    public void Add(int npcEntityId, PathNodeController path)
    {
        paths[npcEntityId] = path;
    }

    public PathNodeController Get(int npcEntityId)
    {
        PathNodeController path;
        paths.TryGetValue(npcEntityId, out path);
        return path;
    }

    public void Clear()
    {
        paths.Clear();
    }
}
