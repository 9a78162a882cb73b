/*
 * Keeps the latest iOS network reachability as an int in CurrentNetworkType, updated from a native
 * string callback; it holds NO_Network until a recognised callback arrives.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class iOSNetWorkCheck : Singleton<iOSNetWorkCheck>
{
		#region ios keyword defined
		[DllImport ("__Internal")]
		public static extern void u3d_call_ios_network_check ();

		#endregion 		
		
		public enum NetworkType
		{
				NO_Network =0,
				WIFI =1,
				Mobile =2
		}
		

		private const float _GET_NETWORK_TYPE_STEP_TIME = 5f;	
		[HideInInspector]
		public int CurrentNetworkType = (int)NetworkType.NO_Network;

		private void Check()
		{
		}

		void Awake ()
		{
				_instance = this;
		}
		
		// Use this for initialization
		void Start ()
		{
				
		}
	
		#region  call back from ios
		//call back from ios
		public void ios_call_u3d_network_check (string _network_flag)
		{
				UnityEngine.Debug.Log ("u3d callback ios_call_u3d_network_check: " + _network_flag);
				// Only these three exact strings change the value; any other flag leaves the
				// previous network type in place.
				if (_network_flag == "NotReachable") {
						CurrentNetworkType = (int)NetworkType.NO_Network;						
				} else if (_network_flag == "ReachableViaWiFi") {
						CurrentNetworkType = (int)NetworkType.WIFI;
				} else if (_network_flag == "ReachableViaWWAN") {
						CurrentNetworkType = (int)NetworkType.Mobile;
				}
		}
		#endregion
	
}
