/*
 * Polls the Android activity for device, disk and network information and stores the replies for
 * the rest of the game. Each u3d_call_android_* method calls a same-named Java method on Unity's
 * current activity. The matching android_call_u3d_* method receives the reply as a comma-separated
 * or fixed string and writes it into MainGame, _SystemInfo or this component's fields. Start does
 * this only on Android: device and mobile info once, disk info three times, and network
 * availability and type repeatedly.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Android 设备信息
/// </summary>
public class AndroidDeviceInfo2 : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// Stored as an int in CurrentNetworkType.
    /// </summary>
    public enum NetworkType
    {
        NO_Network,//没有网络
        WIFI,//无线
        Mobile,//移动
    }
   
    /// <summary>
    /// 网络是否可用间隔时间
    /// </summary>
    const float _GET_NETWORK_AVALIABLE_STEP_TIME = 5f;
    /// <summary>
    /// 网络类型间隔时间
    /// </summary>
    const float _GET_NETWORK_TYPE_STEP_TIME = 5f;

    /// <summary>
    /// 实例引用
    /// </summary>
    static AndroidDeviceInfo2 _instance;

    /// <summary>
    /// 获取当前网络类型
    /// </summary>
    [HideInInspector]
    public int CurrentNetworkType = (int)NetworkType.NO_Network;

    /// <summary>
    /// 设备是否能连接网络
    /// </summary>
    [HideInInspector]
    public bool bNetworkAvailable = true;


    /// <summary>
    /// Number of disk-info requests GetDiskInfo still has to make.
    /// </summary>
    int count = 3;

    #endregion

    #region Properties

    /// <summary>
    /// 实例
    /// </summary>
    public static AndroidDeviceInfo2 instance
    {
        get
        {
            return _instance;
        }
    }

    #endregion

    #region Methods
    void Awake()
    {
        _instance = this;
        // Keeps this object, and so the polling, alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        //判断是否是安卓
        if (Application.platform == RuntimePlatform.Android)
        {
            u3d_call_android_all_device_info();
            u3d_call_android_getMobileInfo();

            //时间一到调用告诉android要获取网络连接状态
            InvokeRepeating("u3d_call_android_network_is_available", 0.5f, _GET_NETWORK_AVALIABLE_STEP_TIME);

            //时间一到调用告诉android要获取网络类型
            InvokeRepeating("u3d_call_android_network_type", 0.5f, _GET_NETWORK_TYPE_STEP_TIME);

            StartCoroutine(GetDiskInfo());

        }
    }

    /// <summary>
    /// Sends three disk-info requests half a second apart as count goes from 3 to 0, then ends.
    /// count is not reset, so starting the coroutine again sends nothing.
    /// </summary>
    IEnumerator GetDiskInfo()
    {
        while (count > 0)
        {
            count--;
            u3d_call_android_all_diskrom_info();
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// 从前台切换到后台
    /// </summary>
    /// 
    /// <param name="_info"></param>
    public void android_call_u3d_forword_to_back(string _info)
    {
        Debug.Log("-----u3d / android_call_u3d_forword_to_back ----");
        
    }

    /// <summary>
    /// 从后台切换到前台
    /// </summary>
    /// <param name="_info"></param>
    public void android_call_u3d_back_to_forword(string _info)
    {
        Debug.Log("-----u3d / android_call_u3d_back_to_forword ----");
    }


    #region 获取物理地址和Ip地址
    /// <summary>
    /// 向android请求MAC地址 和 IP
    /// </summary>
    public void u3d_call_android_all_device_info()
    {
        // Gets Unity's current Android activity and calls the named Java method on it with a
        // descriptive string. The reply comes back separately through
        // android_call_u3d_all_device_info.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("u3d_call_android_all_device_info", "get android devices info");
		
        jc = null;
        jo = null;
    }



    /// <summary>
    /// 接受android发送的 MAC地址 和 IP
    /// </summary>
    /// <param name="_str_all_info"></param>
    public void android_call_u3d_all_device_info(string _str_all_info)
    {
        NGUIDebug.Log("_str_all_info: " + _str_all_info);
        // Expects "MAC,IP": the first field becomes MainGame.MAC_Address and the second
        // IP_Address.
        string[] list = _str_all_info.Split(',');

        MainGame.instance.MAC_Address = list[0];
        MainGame.instance.IP_Address = list[1];

        NGUIDebug.Log("------MAC ADDRESS : " + list[0]);
        NGUIDebug.Log("------IP ADDRESS : " + list[1]);
   
    }
    #endregion


    /// <summary>
    /// 告诉android需要获取内存信息
    /// </summary>
    public void u3d_call_android_all_diskrom_info()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("u3d_call_android_all_diskrom_info", "get android disk info");
        jc = null;
        jo = null;
    }

    /// <summary>
    /// 接受 androint 发送的内存信息
    /// </summary>
    /// <param name="_all_disk_info"></param>
    public void android_call_u3d_all_distrom_info(string _all_disk_info)
    {

        // Expects four fields in this order: SD card total, SD card free, internal total, internal
        // free. Each loses "GB" and is multiplied by 1024, so "1.5GB" becomes 1536. A field that
        // fails to parse leaves its _SystemInfo value unchanged.
        string[] list = _all_disk_info.Split(',');
           float sd_card = 0;
        if (float.TryParse(list[0].Replace("GB", string.Empty).Trim(), out sd_card))
        {
            _SystemInfo.sdcard_max_space = sd_card * 1024;
        }

        if (float.TryParse(list[1].Replace("GB", string.Empty).Trim(), out sd_card))
        {
            _SystemInfo.sdcard_surplus_space = sd_card * 1024;
        }

        if (float.TryParse(list[2].Replace("GB", string.Empty).Trim(), out sd_card))
        {
            _SystemInfo.disk_max_space = sd_card * 1024;
        }

        if (float.TryParse(list[3].Replace("GB", string.Empty).Trim(), out sd_card))
        {
            _SystemInfo.disk_surplus_space = sd_card * 1024;
        }
    }


    /// <summary>
    /// 告诉android需要获取
    /// ==cpu ==系统		cpu型号 ==android版本
    /// </summary>
    public void u3d_call_android_getMobileInfo()
    {

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("u3d_call_android_getMobileInfo", "getMobileInfo");
        jc = null;
        jo = null;
    }
    public void android_call_u3d_callback_mobile_info(string str_mobile_info)
    {
        NGUIDebug.Log("@@@@@@@str_mobile_info: " + str_mobile_info);
        // Fields in order: mobile type, SDK version, system version.
        string[] list = str_mobile_info.Split(',');
		
        MainGame.instance.MobileType = list[0];
        MainGame.instance.SDKVersion = list[1];
        MainGame.instance.SystemVersion = list[2];
        
        NGUIDebug.Log("Mobile Type : " + MainGame.instance.MobileType);
        NGUIDebug.Log("SDK Version : " + MainGame.instance.SDKVersion);
        NGUIDebug.Log("System Version : " + MainGame.instance.SystemVersion);

    }


    /// <summary>
    /// 告诉android调用方法获取网络连接状态
    /// </summary>
    public void u3d_call_android_network_is_available()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("u3d_call_android_network_is_available", "network_is_available");
        jc = null;
        jo = null;
    }


    /// <summary>
    /// 接受android发送的网络是否可用
    /// </summary>
    /// <param name="_result"></param>
    public void android_call_u3d_callback_network_is_available(string _result)
    {
     

        // Any text other than "true" or "false" leaves bNetworkAvailable unchanged.
        if (_result == "true")
        {
             bNetworkAvailable = true;
        }
        else if (_result == "false")
        {
             bNetworkAvailable = false;
        }
    }

    /// <summary>
    /// 告诉android调用方法获取网络的类型
    /// </summary>
    public void u3d_call_android_network_type()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("u3d_call_android_network_type", "network_type");
        jc = null;
        jo = null;
    }

    /// <summary>
    /// 接受android发送的连网方式
    /// 		大小写敏感
    /// </summary>
    public void android_call_u3d_callback_network_type(string _str_network)
    {

        // Maps Android connectivity names to NetworkType; a name not listed here keeps the
        // previous value.
        if (_str_network == "ConnectivityManager.TYPE_WIFI")
        {
            CurrentNetworkType = (int)NetworkType.WIFI;
        }
        else if (_str_network == "ConnectivityManager.TYPE_MOBILE")
        {
            CurrentNetworkType = (int)NetworkType.Mobile;
        }
        else if (_str_network == "ConnectivityManager.UnKnownType"
            || _str_network == "ConnectivityManager.NONE")
        {
            CurrentNetworkType = (int)NetworkType.NO_Network;
        }
    }

    #endregion

}
