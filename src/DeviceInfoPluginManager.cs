using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class DeviceInfoPluginManager : MonoBehaviour
{
		public static string open_my_udid;
	
		public static string Open_my_udid {
				get {
						return open_my_udid;
				}
				set {
						open_my_udid = value;
				}
		}
	
		#region ios keyword defined
		[DllImport ("__Internal")]
		private static extern void unity_call_ios_is_ioscrack ();
		
		[DllImport ("__Internal")]
		private static extern void unity_call_ios_device_info ();
		
		[DllImport ("__Internal")]
		private static extern void unity_call_ios_device_vibrate ();
		
		[DllImport ("__Internal")]
		private static extern void unity_call_ios_device_battery ();
		
		[DllImport ("__Internal")]
		private static extern void unity_call_ios_deviceinfoplist ();
		
		[DllImport ("__Internal")]
		private static extern void unity_call_ios_total_diskspace ();
		
		[DllImport ("__Internal")]
		private static extern void unity_call_ios_free_diskspace ();
		
		[DllImport ("__Internal")]
		private static extern void unity_call_ios_open_url (string str_url);
		
		[DllImport ("__Internal")]
		private static extern void unity_call_ios_get_advid ();
		#endregion
		
		/// <summary>
		/// Application is already root.| ios defined
		/// </summary>	
		public static void unity_call_os_is_crack ()
		{
				#if UNITY_IPHONE
		unity_call_ios_is_ioscrack ();
				#endif
		}
		
		/// <summary>
		/// Unityes the call os device info.
		/// </summary>
		public static void unity_call_os_device_info ()
		{
				#if UNITY_IPHONE
		unity_call_ios_device_info ();
				#endif
		}
		
		/// <summary>
		/// Unityes the call os device vibrate. 设备振动
		/// </summary>
		public static void unity_call_os_device_vibrate ()
		{
				#if UNITY_IPHONE
		unity_call_ios_device_vibrate ();
				#endif
		}
		
		/// <summary>
		/// Unityes the call os device battery 设备电量
		/// </summary>
		public static void unity_call_os_device_battery ()
		{
				#if UNITY_IPHONE
		unity_call_ios_device_battery ();
				#endif
		}
		
		/// <summary>
		/// Unityes the call os deviceinfoplist获取plist文件中的属性
		/// </summary>
		public static void unity_call_os_deviceinfoplist ()
		{
				#if UNITY_IPHONE
		unity_call_ios_deviceinfoplist ();
				#endif
		}
		
		/// <summary>
		/// Unityes the call os total diskspace 获取总共磁盘大小
		/// </summary>
		public static void unity_call_os_total_diskspace ()
		{
				#if UNITY_IPHONE
		unity_call_ios_total_diskspace ();
				#endif
		}
		
		/// <summary>
		/// Unityes the call os free diskspace 获取磁盘可用大小
		/// </summary>
		public static void unity_call_os_free_diskspace ()
		{
				#if UNITY_IPHONE
		unity_call_ios_free_diskspace ();
				#endif
		}

		/// <summary>
		/// Unityes the call os open URL 打开url
		/// </summary>
		/// <param name="str_url">String_URL.</param>
		public static void unity_call_os_open_url (string str_url)
		{
				#if UNITY_IPHONE
		unity_call_ios_open_url (str_url);
				#endif
		}
		
		/// <summary>
		/// Unityes the call os get advid.根据广告标识符获取该设备唯一标识
		/// </summary>
		public static void unity_call_os_get_advid ()
		{
				#if UNITY_IPHONE
		unity_call_ios_get_advid ();
				#endif
		}

    #region ios native notify callback
		//ios callback 	
		public void devicesCallBackUnityCrack (string _str_bool)
		{
				bool gboolStr = bool.Parse (_str_bool);
				Debug.Log ("devicesCallBackUnityCrack: " + gboolStr);
		}
		
		//ios callback 
		public void devicesCallBackUnityDeviceInfo (string _str_array)
		{
				string[] strDeviceInfoArray = _str_array.Split (',');
				if (null != strDeviceInfoArray) {
						for (int i = 0; i < strDeviceInfoArray.Length; i++) {
								Debug.Log ("strDeviceInfoArray[" + i + "]: " + strDeviceInfoArray [i]);
						}
				}
		}
		
		//ios callback 
		public void devicesCallBackUnityBattery (string _str_float)
		{				
				float gfloatBattery = float.Parse (_str_float);
				Debug.Log ("devicesBattery: " + gfloatBattery);
		}
		
		//ios callback
		public void devicesCallBackUnityDeviceInfoPlist (string _str_str)
		{				
				string arrInfoProperty = _str_str;
				Debug.Log ("str_info_porperty: " + arrInfoProperty);
		}
		
		//ios callback
		public void devicesCallBackUnityTotalDiskSpace (string _str_longlong)
		{
				ulong _mb_totaldisksapce = ulong.Parse (_str_longlong);
				Debug.Log ("total_disksapce: " + _mb_totaldisksapce);
		}
		
		//ios callback
		public void devicesCallBackUnityFreeDiskSpace (string _str_longlong)
		{
				ulong _mb_freedisksapce = ulong.Parse (_str_longlong);
				Debug.Log ("free_disksapce: " + _mb_freedisksapce);
		}
		
		//ios callback
		public void devicesCallBackUnityAdvertiserID (string _str_advid)
		{
				Debug.Log ("devicesCallBackUnityAdvertiserID is: " + _str_advid);
				Open_my_udid = _str_advid;
		}
	
		public static ulong calcBytesToMb (long _byte_len)
		{
				if (_byte_len <= 0) {
						return 0;
				}			
				return (ulong)((_byte_len / 1024) / 1024);
		}
		#endregion
	
		void Awake ()
		{
				DontDestroyOnLoad (gameObject);
							
		}
		
		// Use this for initialization
		void Start ()
		{

		}
	
		void OnGUI ()
		{
	
		}
}
