/*
 * Downloads an Android update APK, writes it under the app data path and asks the current Android
 * activity to install it. It also requests the channel id from Java and stores the cleaned reply
 * on AndroidCDNUpdate. The component keeps itself across scene loads and is exposed through a
 * static instance. While the download coroutine runs, curDownLoadAPKState moves through the
 * downloading, copy and install states, ending in either install-complete or error, and Update
 * copies the WWW progress into loading_progress. startCDNUpdata picks an APK or home URL from the
 * AndroidCDNUpdate component on the same GameObject and passes it to an external Java download
 * module.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class AndroidUpdateAPK : MonoBehaviour {

	public const int CID_BILIBILI = 9;//BILIBILI
	public const int CID_BUKA     = 25;//BUKA

	public static readonly string UPDATE_APK_NAME_BILIBILI = "ClanStarUpdate_Bilibili.apk";
	public static readonly string UPDATE_APK_NAME_BUKA = "ClanStarUpdate_Buka.apk";

	/// <summary>
	/// Set in Awake, so if more than one of these components wakes, the last one wins.
	/// </summary>
	private static AndroidUpdateAPK _instance;
	public static AndroidUpdateAPK instance{
		get{
			return _instance;
		}
	}

	public bool isDownloadAPK = false;
	public int loading_progress = 0;
	public string debugStr = "APKName";
	public string str_info = "wait";
	public string str_load_progress = "0";

	public const int APK_STATE_NONE = 0;
	public const int APK_STATE_DOWNLOADING             = 1;
	public const int APK_STATE_DOWNLOAD_COMPLETE       = 2;
	public const int APK_STATE_DOWNLOAD_DELETE_FILES   = 3;
	public const int APK_STATE_DOWNLOAD_COPY_APK       = 4;
	public const int APK_STATE_DOWNLOAD_INSTALL        = 5;
	public const int APK_STATE_DOWNLOAD_ERROR          = 6;
	public const int APK_STATE_INSTALL_COMPLETE        = 7;
	public int curDownLoadAPKState = APK_STATE_NONE;

	public WWW _cur_www = null;

	void Awake(){
		_instance = this;
		GameObject.DontDestroyOnLoad (gameObject);
	}
	
	void Start () {
		isDownloadAPK = false;
	}
	
	void Update () {
		if (isDownloadAPK && _cur_www != null) {
			// WWW progress runs from 0 to 1, so it is scaled to a percentage, and the int cast
			// truncates it: 0.537 becomes 53.
			loading_progress = (int)(_cur_www.progress * 100);
		}
	}
	
	IEnumerator DownLoadAPK(string url, string FileName){
		// While a download is in flight this guard makes a second start do nothing. The flag is
		// cleared again at the end of the coroutine.
		if (isDownloadAPK == false) {
			isDownloadAPK = true;
			WWW www = null;
			_cur_www = null;

			curDownLoadAPKState = APK_STATE_DOWNLOADING;
			www = new WWW(url);
			_cur_www = www;
			str_info = "downloading apk !!! ";
			yield return www;
			
			// Only a finished request with no error is written and installed. Anything else falls
			// through to the error state.
			if(www.isDone && www.error == null)	{ 
				curDownLoadAPKState = APK_STATE_DOWNLOAD_COMPLETE;
				string writePath = MyDataPath.GetDataPath() + "/apk/";
				if (!Directory.Exists(writePath)){
					Directory.CreateDirectory (writePath);
				}
				str_info = "  Create Path !!! ";
				yield return new WaitForEndOfFrame();
				
				Debug.Log("write apk to write path !!!! ");
				curDownLoadAPKState = APK_STATE_DOWNLOAD_COPY_APK;
				str_info = "  write apk to write path !!!! ";
				// The file name is appended directly, so writePath keeps its trailing slash.
				writeBytesFile(writePath + FileName, www.bytes);
				
				yield return new WaitForSeconds(0.2f);
				
				Debug.Log("install apk!!! ");
				str_info = " install apk!!! ";
				curDownLoadAPKState = APK_STATE_DOWNLOAD_INSTALL;
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
				AndroidJavaObject m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
				// The full path of the written file is passed to the activity's Java method, which
				// handles the install.
				m_activity.Call("u3d_call_android_install_apk", writePath + FileName);
				jc = null;
				m_activity = null;
			}
			else{
				Debug.Log("DownLoad error !!!");
				curDownLoadAPKState = APK_STATE_DOWNLOAD_ERROR;
				str_info = " DownLoad error !!! ";
			}
			
			// Runs on both the success and the error path, so the request is released and the
			// progress fields are reset either way.
			www.Dispose();
			www = null;
			_cur_www = null;

			loading_progress = 0;
			isDownloadAPK = false;
			
			// The error state is kept. Any other outcome is marked install-complete once the Java
			// call has been made, because the install result is not awaited here.
			if (curDownLoadAPKState != APK_STATE_DOWNLOAD_ERROR) curDownLoadAPKState = APK_STATE_INSTALL_COMPLETE;
		}
		
	}
	
	public void writeBytesFile(string _path_file, byte[] buf){
        if (buf == null || _path_file == null) {
            Debug.Log("writeBytesFile:: buf or _path_file is none!!!");
            return;
        }
		// FileMode.Create overwrites any APK already at this path.
		FileStream _fs = new FileStream(_path_file,  FileMode.Create);
        _fs.Write (buf, 0, buf.Length);
        _fs.Close ();
		_fs = null;
	}

	//根据cid查询apk下载地址和备用地址
	//先检测apk地址，没有则检测备用地址，都没有则输出错误日志
	public void startCDNUpdata(string _cid){
		AndroidCDNUpdate cdnC = this.gameObject.GetComponent<AndroidCDNUpdate> ();
		// Nothing happens until AndroidCDNUpdate has finished checking the channel.
		if (cdnC.isCheckChannelOver == true) {
			CdnInfo cdnI = cdnC.getCdnInfo(_cid);
			// A URL of five characters or fewer counts as absent, so an empty string falls back to
			// home_url.
			if (cdnI.apk_url.Length > 5) {
				Debug.Log("apk_url: " + cdnI.apk_url);
				u3d_call_android_ext_download_install_apk(cdnI.apk_url);
			} else if (cdnI.home_url.Length > 5) {
				Debug.Log("home_url: " + cdnI.home_url);
				u3d_call_android_ext_download_install_apk(cdnI.home_url);
			} else {
				Debug.LogError(" startCDNUpdata error : ( " + cdnI.content + "!!!");
			}
		}
	}

	//通过cdn下载地址 下载并安装apk (外置下载模块)
	public static void u3d_call_android_ext_download_install_apk(string _str_apk_url){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
		m_activity.Call("u3d_call_android_ext_download_install_apk", _str_apk_url);
		jc = null;
		m_activity = null;
	}

	//获取渠道号
	public void u3d_call_android_get_cid(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
		m_activity.Call("u3d_call_android_get_cid", "u3d_call_android_get_cid");
		jc = null;
		m_activity = null;
	}
	//安卓返回的渠道号{5121715}，处理后变成5121715
	public void android_callback_u3d_for_cid(string __cid){
		Debug.Log ("Android_Current_CID: " + __cid);
		// Removes every leading '{' and trailing '}', then every '-'. For example, "{512-1715}"
		// becomes "5121715".
		string tmpString = __cid.TrimStart(new char[] { '{' }).TrimEnd(new char[] { '}' });
		tmpString = tmpString.Replace ("-", string.Empty);

		// The same cleaned value is stored in both static fields.
		AndroidCDNUpdate.Android_Current_YJCID = tmpString;
		AndroidCDNUpdate.Android_Current_CID = tmpString;
	}
}
