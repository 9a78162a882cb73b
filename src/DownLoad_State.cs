/*
 * Download state codes: zero and one for new and resource states, negatives for APK and error.
 */
using UnityEngine;
using System.Net.Sockets;
using UnityEngine; 
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security;
public enum DownLoad_State
{
    STATE_IS_NEW = 0,
    STATE_DOWNLOAD_RES = 1,
    STATE_DOWNLOAD_APK = -1,
    STATE_DOWNLOAD_APK_EXT = -2,
    STATE_DOWNLOAD_ERROR=-10,
}
