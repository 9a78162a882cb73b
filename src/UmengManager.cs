using UnityEngine;

public class UmengManager : MonoBehaviour
{
		/// <summary>
		/// Starts true, so the first OnApplicationPause call reports onPause and the next reports
		/// onResume. The flag flips on every call, whatever the pause state is.
		/// </summary>
		bool isPause = true;
		void Start ()
		{
				// Keeps the session reporting alive across scene loads, so Umeng sees one
				// continuous session.
				DontDestroyOnLoad (transform.gameObject);
				Umeng.Analytics.onResume (Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId); //重写onResume(Context context)方法
		}

		void OnApplicationPause ()
		{
				if (isPause) {
						Umeng.Analytics.onPause (); //重写onPause(Context context)方法
				} else {
						Umeng.Analytics.onResume (Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId); //重写onResume(Context context)方法
				}
		        isPause = !isPause;
		}

		void OnApplicationQuit ()
		{
				Umeng.Analytics.onKillProcess ();
		}
}
