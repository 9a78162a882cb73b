using UnityEngine;

/// <summary>Keeps its object (the SDK root) across scene loads.</summary>
public class dontThisObj : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
