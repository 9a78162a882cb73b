using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Shows the native rating prompt. The native side reports back by name through
/// ios_call_u3d_show_comments_star.
/// </summary>
public class iOSShowCommentsStar : MonoBehaviour
{
		#region ios keyword defined
		[DllImport ("__Internal")]
		public static extern void u3d_call_ios_show_comments_star (string url);		
	
		#endregion 
		// Use this for initialization

		void Awake ()
		{
		}

		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
	
		#region call back form ios
		// call back form ios
		public void ios_call_u3d_show_comments_star (string _event)
		{
				// The event from iOS is only logged. No game state changes.
				Debug.Log ("ios_call_u3d_show_comments_star: " + _event);
		}
		#endregion
}
