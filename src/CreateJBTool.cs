/*
 * Edit-mode tool that places a prefab's clones evenly along a straight line between marker
 * objects. AddPoint creates markers beside this object, each with an Icon gizmo. Create lerps from
 * the first marker to the last, and OnDrawGizmos drops deleted markers and draws the yellow path.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class CreateJBTool : MonoBehaviour {

	// prefab to be cloned along line
	public GameObject clonePrefab;

	public int createCount;

	float distance;

	public List<GameObject> points = new List<GameObject>();
	List<GameObject> jb = new List<GameObject>();

	Vector3 p=Vector3.zero;

	public void AddPoint(Vector3 point)
	{
		GameObject tempo = new GameObject("Point"+points.Count);
		tempo.transform.parent = transform.parent;
		tempo.AddComponent<Icon>();
		tempo.transform.position = point;
		points.Add(tempo);
	}


	public void Create(int count)
	{
		// make sure we have something to do
		if (clonePrefab == null || count == 0) {
			return;
		}

		p=Vector3.zero;
		for (int i = 0; i < points.Count - 1; i++) {
			distance+=Vector3.Distance(points[i].transform.position,points[i+1].transform.position);
		}

		for (int i = 0; i < count; i++) {
			// Normalized position along the line, for example count 3 gives 0, 0.5 and 1. A single
			// clone gets 0, and any nonzero count needs at least one marker.
			float v=count>1?(float)i/((float)count-1.0f):0f;
			// Only the first and last markers set positions, so markers in between don't move the
			// clones.
			p=Vector3.Lerp(points[0].transform.position,points[points.Count-1].transform.position,v);
			
			// make the clone
			GameObject clone = Instantiate(clonePrefab, p, Quaternion.identity) as GameObject;
			
			// remove the "(Clone)" tag
			clone.name = clone.name.Replace("(Clone)", string.Empty);
			
			// assign the parent
			clone.transform.parent = transform.parent;
			jb.Add(clone);
		}
	}

	public void RemovePoint(GameObject p)
	{
		if (p != null) {
			DestroyImmediate(p);
			points.Remove(p);
		}
	}


	void OnDrawGizmos()
	{
		for (int i = 0; i < points.Count; i++) {
			if(points[i]==null)
			{
				points.Remove(points[i]);
				// Steps back so the element shifted into this slot is checked too.
				i--;
			}
		}
		Gizmos.color =Color.yellow;
		if (points.Count >= 2) {
			for (int i = 0; i < points.Count-1; i++) {
				Gizmos.DrawLine(points[i].transform.position,points[i+1].transform.position);
			}
		}


	}
}


public class Icon:MonoBehaviour
{
	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "icon.png", false);
	}
}
