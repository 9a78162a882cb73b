/*
 * Forwards in-app purchase requests from the game to a native iOS function and passes the native
 * reply on to the mall. payType turns an index from 1 through 23 into an iapPay call with that
 * same index. callIAPCodeBack receives the result string and hands it to MallManager when its
 * singleton exists. DontDestroyOnLoad keeps this object, and so its callback method, alive across
 * scene loads.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace IOS_IAP
{
		public class IAPPluginManager : MonoBehaviour
		{
				/// <summary>
				/// Resolved from code linked into the iOS binary ("__Internal"), so the entry point
				/// must be present in the iOS player build for payType to work.
				/// </summary>
				[DllImport ("__Internal")]
				private static extern void iapPay (string message, int value);

				// Use this for initialization

				void Awake ()
				{
						DontDestroyOnLoad (gameObject);
				}

				void Start ()
				{
						Debug.Log ("IPAPluginManager exist!!!");
				}
	
				// Update is called once per frame
				void Update ()
				{
	
				}

				/// <summary>
				/// The SendMessage parameter is not read; each case passes the fixed text "iapPay"
				/// and the number it matched, e.g. payIndex 7 calls iapPay("iapPay", 7). Any index
				/// outside 1 to 23, including 0 or negatives, matches no case and makes no native
				/// call.
				/// </summary>
				public void payType (string SendMessage, int payIndex)
				{		
						switch (payIndex) {
						case 1:
								iapPay ("iapPay", 1);
								break;
								
						case 2:
								iapPay ("iapPay", 2);
								break;
								
						case 3:
								iapPay ("iapPay", 3);
								break;
								
						case 4:
								iapPay ("iapPay", 4);
								break;
								
						case 5:
								iapPay ("iapPay", 5);
								break;
								
						case 6:
								iapPay ("iapPay", 6);
								break;
								
						case 7:
								iapPay ("iapPay", 7);
								break;
								
						case 8:
								iapPay ("iapPay", 8);
								break;
								
						case 9:
								iapPay ("iapPay", 9);
								break;
								
						case 10:
								iapPay ("iapPay", 10);
								break;
								
						case 11:
								iapPay ("iapPay", 11);
								break;

						case 12:
								iapPay ("iapPay", 12);
								break;

						case 13:
								iapPay ("iapPay", 13);
								break;

						case 14:
								iapPay ("iapPay", 14);
								break;

						case 15:
								iapPay ("iapPay", 15);
								break;
								
						case 16:
								iapPay ("iapPay", 16);
								break;
								
						case 17:
								iapPay ("iapPay", 17);
								break;
								
						case 18:
								iapPay ("iapPay", 18);
								break;
						case 19:
								iapPay ("iapPay", 19);
								break;
						case 20:
								iapPay ("iapPay", 20);
								break;
						case 21:
								iapPay ("iapPay", 21);
								break;
						case 22:
								iapPay ("iapPay", 22);
								break;
						case 23:
								iapPay ("iapPay", 23);
								break;

						}	
				}
				
				/// <summary>
				/// codeNum is passed on unchanged; when MallManager's singleton instance is null
				/// the result is only logged.
				/// </summary>
				public void callIAPCodeBack (string codeNum)
				{
						Debug.Log ("IOS To Unity3d:: callIAPCodeBack codeNum: " + codeNum);
						if (null != Singleton<MallManager>.instance) {
								Singleton<MallManager>.instance.GetChargeInfo (codeNum);
						}
				}	
		}
}
