using UnityEngine;

/// <summary>
/// Outline selection effect of the main scene: the groups of objects it draws outlined.
/// </summary>
public class SelectObject : MonoBehaviour
{
    public GameObject[] targetsGroup1;
}
