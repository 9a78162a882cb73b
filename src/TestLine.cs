/*
 * Draws a green gizmo polyline through the listed objects in list order, only when running in the
 * Windows editor.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class TestLine : MonoBehaviour
{

		public List<GameObject> listdot;

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
		
		void OnDrawGizmos ()
		{
				if (Application.platform == RuntimePlatform.WindowsEditor) {
						Gizmos.color = Color.green;
						// With n entries it draws n-1 segments, e.g. three dots give two lines.
						if (listdot.Count > 1) {
								for (int i = 0; i < listdot.Count - 1; i++) {
										Gizmos.DrawLine (listdot [i].transform.position, listdot [i + 1].transform.position);
								}
						}
				}
		}
}
