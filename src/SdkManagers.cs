/*
 * Builds the SDK object tree and forwards game events to the QuickSdk wrapper. Awake registers
 * this component as the static instance, survives scene loads, creates a "_Sdk" root and
 * unconditionally adds the Android plugin children under it; CreateIosSDK is a separate public
 * call that adds iOS children to the same root. Login, role, payment, logout and channel calls all
 * go through AndroidAndIosQuickSdk.Instance, so they rely on that static instance being set. The
 * resolved channel is also copied into AndroidCDNUpdate.
 */
using UnityEngine;
using LitJson;

public class SdkManagers : MonoBehaviour
{
		private GameObject _obj_sdk;
		public bool LoginState;
		public bool isOpenUmengAny = true;
		public bool isOpenBugly = true;
		/// <summary>
		/// Set in Awake with no duplicate check, so a second SdkManagers replaces the first as
		/// Instance.
		/// </summary>
		private static SdkManagers _instance;
		
		public string UID = "0";
		public string DeviceId = "0";
		public string Channel = "0";
		public string Access_Token = "0";

		public static SdkManagers Instance {
				get {
						return _instance;
				}
		}
	
		void Awake ()
		{
				_instance = this;
				DontDestroyOnLoad (gameObject);
				// _obj_sdk is assigned before CreateAndoridSDK runs; the null checks there and in
				// CreateIosSDK pass only after this Awake.
				_obj_sdk = new GameObject ();
				_obj_sdk.name = "_Sdk";
				_obj_sdk.AddComponent<dontThisObj> ();
				CreateAndoridSDK ();
		}
        void Start()
        { }

		void CreateAndoridSDK ()
		{			
				if (null != _obj_sdk) {
						GameObject android_plugin = new GameObject ();
						android_plugin.name = "AndroidPlugins";
						android_plugin.transform.parent = _obj_sdk.transform;
						android_plugin.AddComponent<AndroidUpdateAPK> ();
						android_plugin.AddComponent<AndroidDeviceInfo2> ();
						android_plugin.AddComponent<AndroidAndIosQuickSdk> ();
			            android_plugin.AddComponent<AndroidSurfaceViewChange>();
						
						// These flags are read only when Awake builds the tree, so changing them
						// later does not add or remove components.
						if (isOpenBugly) {
								android_plugin.AddComponent<BuglyStart> ();
						}
						android_plugin.AddComponent<AndroidCDNUpdate> ();
						if (isOpenUmengAny) {
								GameObject umeng_for_android = new GameObject (){name = "AndroidForUmeng", transform = {
												parent = android_plugin.transform
										}};
								umeng_for_android.AddComponent<UmengPlugins> ();
								umeng_for_android.AddComponent<UmengManager> ();
						}
						
				}
		}

		/// <summary>
		/// Each call adds another "iOSPlugins" subtree under the root, since nothing checks for an
		/// existing one.
		/// </summary>
		public void CreateIosSDK ()
		{
				if (null != _obj_sdk) {
						GameObject ios_plugin = new GameObject ();
						ios_plugin.name = "iOSPlugins";
						ios_plugin.transform.parent = _obj_sdk.transform;
						
						GameObject ios_network_check = new GameObject (){name = "iOSNetWorkCheck", transform = {
										parent = ios_plugin.transform
								}};
						ios_network_check.AddComponent<iOSNetWorkCheck> ();
						
						GameObject ios_quicksdk = new GameObject (){name = "QuickSdkForiOS", transform = {
										parent = ios_plugin.transform
								}};
						ios_quicksdk.AddComponent<AndroidAndIosQuickSdk> ();
						GameObject ios_device_info = new GameObject (){name = "DeviceInfoPluginManager", transform = {
										parent = ios_plugin.transform
								}};
						ios_device_info.AddComponent<DeviceInfoPluginManager> ();
						
						GameObject ios_comments = new GameObject (){name = "iOSShowCommentsStar", transform = {
										parent = ios_plugin.transform
								}};
						ios_comments.AddComponent<iOSShowCommentsStar> ();
				}
		}
	
		void Update ()
		{
				// Android's back button arrives as KeyCode.Escape.
				if (Application.platform == RuntimePlatform.Android) {
						if (Input.GetKeyUp (KeyCode.Escape)) {
								onExit ();
						}
				}
		}

		public void Login ()
		{
				AndroidAndIosQuickSdk.Instance.onLogin ();
		}
	
		/// <summary>
		/// AndroidSdkNeed values other than Login, CreateRole and LevelUp are ignored.
		/// </summary>
		public void SetUserInfo (AndroidSdkNeed _id)
		{
				if (_id == AndroidSdkNeed.Login) {
						AndroidAndIosQuickSdk.Instance.onEnterGame ();
				} else if (_id == AndroidSdkNeed.CreateRole) {
						AndroidAndIosQuickSdk.Instance.onCreatRole ();
				} else if (_id == AndroidSdkNeed.LevelUp) {
						AndroidAndIosQuickSdk.Instance.onUpdateRoleInfo ();
				}
		}
	
		public void Buy (string productId, string productName, string goodsDesc, int price, int count, string cpOrderID, string payDes, Protocharge protoCharge)
		{
				// price is treated as hundredths of the amount given to onPay, e.g. 650 becomes
				// 6.5.
				float price_rmb = (float)price / 100;
				AndroidAndIosQuickSdk.Instance.onPay(productId, productName, goodsDesc, price_rmb, count, cpOrderID,  payDes);
		}

		public void BuyProduct (int productProtoID)
		{
				// An unknown product ID only logs a warning and returns, so no payment starts.
				if (!Singleton<ProtoManager>.instance.protokbProductInfoMgr.get ().ContainsKey (productProtoID)) {
						Debug.LogWarning ("product proto id not exist!  --> " + productProtoID);
						return;
				}
				Protocharge protoChag = Singleton<ProtoManager>.instance.Protocharg.get (productProtoID);
				// The JSON extension bundles server id, charge id, account, gold and time as
				// strings and fills onPay's last argument; count is fixed at 1, and sp from
				// MallManager takes the slot where Buy passes cpOrderID.
				JsonData datas = new JsonData ();
				datas ["sid"] = ioo.LoginClass.currentServerID.ToString ();
				datas ["gid"] = protoChag.id.ToString ();
				datas ["account"] = ioo.LoginClass.newAccountName;
				datas ["gold"] = protoChag.gold.ToString ();
				datas ["time"] = ioo.noticeManager.GetTime ().ToString ();
				string _extension = datas.ToJson ();
				string sp = Singleton<MallManager>.instance.getChargeSpecialString (productProtoID, false);
				AndroidAndIosQuickSdk.Instance.onPay (protoChag.id.ToString (), protoChag.name, protoChag.character, protoChag.sell_rmb, 1, sp, _extension);
		}
		
		public void onLogout ()
		{
				AndroidAndIosQuickSdk.Instance.onLogout ();
		}
		
		public void onGetCid ()
		{
				//		此处获取cid而不是打包工具
				Channel = AndroidAndIosQuickSdk.Instance.onGetCid ();
				// Both "134" and the default "0" are replaced with "kb10086" before the value is
				// copied to AndroidCDNUpdate.
				if (Channel == "134" || Channel == "0") {
						Channel = "kb10086";
				}
				AndroidCDNUpdate.Android_Current_CID = Channel;
		}
		
		public void onExit ()
		{
		}
}
