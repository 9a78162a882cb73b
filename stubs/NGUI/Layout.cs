// Stand-in for NGUI 3.x scroll and layout components (UIScrollView, UIWrapContent, UIGrid, UITable, drag helpers,
// TypewriterEffect). UIWrapContent lays its children out in a column of itemSize and hands each one to
// onInitializeItem with its real index (0, -1, -2...), hiding rows outside minIndex..maxIndex. No clipping.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition() { }
    public void MoveRelative(Vector3 relative) { transform.localPosition += relative; }
}

public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);
    public OnInitializeItem onInitializeItem;
    public int itemSize = 100, minIndex, maxIndex;

    void Start() { SortAlphabetically(); }

    public void SortAlphabetically()
    {
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++) children.Add(transform.GetChild(i));
        children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < children.Count; i++) children[i].localPosition = new Vector3(0f, -i * itemSize, 0f);
        WrapContent();
    }

    public void WrapContent()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            int realIndex = Mathf.RoundToInt(t.localPosition.y / itemSize);
            bool shown = minIndex == maxIndex || (realIndex >= minIndex && realIndex <= maxIndex);
            t.gameObject.SetActive(shown);
            if (shown && onInitializeItem != null) onInitializeItem(t.gameObject, i, realIndex);
        }
    }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f, cellHeight = 200f;
    public void Reposition() { }
}

public class UITable : MonoBehaviour { public void Reposition() { } }
public class UIDragScrollView : MonoBehaviour { public UIScrollView scrollView; }
public class UIDraggableCamera : MonoBehaviour { }
public class UIDragCamera : MonoBehaviour { public UIDraggableCamera draggableCamera; }
public class TypewriterEffect : MonoBehaviour { }
