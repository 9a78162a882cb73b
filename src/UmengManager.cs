using UnityEngine;

public class UmengManager : MonoBehaviour
{
		/// <summary>
		/// Holds the last pause state reported by the engine; starts false because Start
		/// already reports onResume.
		/// </summary>
		bool isPause = false;
		void Start ()
		{
				// Keeps the session reporting alive across scene loads, so Umeng sees one
				// continuous session.
				DontDestroyOnLoad (transform.gameObject);
				Umeng.Analytics.onResume (Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId); //重写onResume(Context context)方法
		}

		void OnApplicationPause (bool pauseStatus)
		{
				if (pauseStatus == isPause) {
						return;
				}
				if (pauseStatus) {
						Umeng.Analytics.onPause (); //重写onPause(Context context)方法
				} else {
						Umeng.Analytics.onResume (Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId); //重写onResume(Context context)方法
				}
		        isPause = pauseStatus;
		}

		void OnApplicationQuit ()
		{
				Umeng.Analytics.onKillProcess ();
		}
}
