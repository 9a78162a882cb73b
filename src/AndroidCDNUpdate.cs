/*
 * Fetches the channel update list (update_version.json) over HTTP and keeps a local copy under
 * MyDataPath. channelUpdate reads the local copy only to learn its date, then requests the remote
 * file. OnRequestFinished retries failures, parses a usable reply into m_CdnInfoList and
 * m_str_date, and rewrites the local file when the dates differ. It then tells MainGame through
 * CDNFinish. isCheckChannelOver is false while a check runs and true once CDNFinish is reached,
 * and getCdnInfo afterwards looks up one channel's entry.
 */
using UnityEngine;
using System;
using System.IO;


/// <summary>
/// CND渠道更新 
/// </summary>
public class AndroidCDNUpdate : MonoBehaviour
 {
    /// <summary>
    /// Set in Awake together with DontDestroyOnLoad, so the same instance is kept across scene
    /// loads.
    /// </summary>
    static AndroidCDNUpdate _instance;
    public static AndroidCDNUpdate instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// While true, channelUpdate requests the test_channel_update path on
    /// Config.HTTP_VERSION_SERVER_IP instead of the CDN address.
    /// </summary>
    public static bool DEBUG_CDN = true;
    /// <summary>
    /// Date of the most recently parsed JSON, compared with m_str_native_date to decide whether the
    /// local file is rewritten.
    /// </summary>
    public string m_str_date = string.Empty;
    /// <summary>
    /// Date of the local copy, captured by channelUpdate before the remote request. It keeps its
    /// previous value (empty at first) when no local file exists.
    /// </summary>
    public string m_str_native_date = string.Empty;

    public static string Android_Current_CID = "kb10086";
    public static string Android_Current_YJCID = string.Empty;

    /// <summary>
    /// Result of the last parse; each parseUpdateVersionJson call replaces it wholesale, and it is
    /// null until the first one.
    /// </summary>
    public CdnInfoList m_CdnInfoList;

    private string _str_test = string.Empty;
    public bool isCheckChannelOver = false;

    // Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        _instance = this;
    }

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	} 

    void OnGUI()
    {
    }

    #region CND Channel Update

    /// <summary>
    /// 获取渠道CDN更新信息
    /// </summary>
    public void channelUpdate()
    {
        // Cleared before the request so code polling it waits for this check to finish.
        isCheckChannelOver = false;


        // readText returns an empty string when the file is absent, and that skips the local
        // parse.
        string json = readText(MyDataPath.GetDataPath(), "update_version.json");
        UnityEngine.Debug.Log("_str_native_json: " + json);


        if (json == string.Empty)
        {
        }
        else
        {
            // The local file is parsed only for its date. The list is then discarded, so
            // afterwards m_CdnInfoList can only hold remote data.
            parseUpdateVersionJson(json);
            m_str_native_date = m_str_date;
            m_str_date = string.Empty;

            if (m_CdnInfoList != null)
            {
                if (m_CdnInfoList.cdninfo_list_new != null)
                {
                    m_CdnInfoList.cdninfo_list_new.Clear();
                    m_CdnInfoList.cdninfo_list_new = null;
                }


                m_CdnInfoList = null; ;
            }

            UnityEngine.Debug.Log("m_str_native_date: " + m_str_native_date);
        }

        // Allows three retries after the first attempt. Each failure decrements before the check,
        // so counts 2, 1 and 0 retry, and the fourth failure (-1) shows message box 18.
        requestTimes = 3;

        if (DEBUG_CDN)
        {
            requestChannelUpDate(Config.HTTP_VERSION_SERVER_IP + "test_channel_update/update_version.json");
        }
        else
        {
            requestChannelUpDate(Config.At("http://cdn.example/channel_update/update_version.json"));
        }

        

    }


    /// <summary>
    /// Retries left for the current check; channelUpdate resets it to 3.
    /// </summary>
    private int requestTimes = 0;

    /// <summary>
    /// 请求渠道CDN更新信息
    /// </summary>
    /// <param name="_str_url">cdn jsonl的路径</param>
    public void requestChannelUpDate(string _str_url)
    {
        // The request is sent without waiting, and its result arrives later in OnRequestFinished.
        new BestHTTP.HTTPRequest(new Uri(_str_url), OnRequestFinished).Send();
    }


    /// <summary>
    /// Error, Aborted, both timeout states and a failed reply return early and never call CDNFinish.
    /// A successful reply falls through to CDNFinish, whether or not the body was parsed.
    /// </summary>
    public void OnRequestFinished(BestHTTP.HTTPRequest request, BestHTTP.HTTPResponse _response)
    {
        // A retry resends this same URL string.
        string _str_url = request.Uri.ToString();

        UnityEngine.Debug.Log(_str_url);

        if (request.State == BestHTTP.HTTPRequestStates.Finished)
        {

            // A completed request with a non-success status uses the same retry budget as a
            // connection error.
            if (!_response.IsSuccess)
            {
                requestTimes--;
                if (requestTimes >= 0)
                {
                    requestChannelUpDate(_str_url);
                    Debug.LogWarning("CDN reconnect times: " + requestTimes);
                }
                else
                {
                    
                    ioo.uiManager.showLocalMessageBox(18);
                }
                return;
            }
            else
            {
                string _str_response = _response.DataAsText;
                // A reply of 10 characters or fewer is logged as an error but still reaches
                // CDNFinish without a new parse.
                if (_str_response != null && _str_response.Length > 10)
                {
                    parseUpdateVersionJson(_str_response);
                    descriptionCDNInfo();

                    if (!m_str_native_date.Equals(m_str_date))
                    {
                        // Deleting first means createFile takes its CreateText path, so the file
                        // holds only this reply instead of having it appended.
                        deleteFile(MyDataPath.GetDataPath(), "update_version.json");
                        createFile(MyDataPath.GetDataPath(), "update_version.json", _str_response);
                        UnityEngine.Debug.Log("Create new json file!!!");
                    }
                    else
                    {
                        UnityEngine.Debug.Log("Json date all same!!!");
                    }
                    _str_test = _str_response;
                }
                else
                {
                    UnityEngine.Debug.LogError("CDN _str_response info error!!! ");
                }
            }
        }
        else
        {
            if (request.State == BestHTTP.HTTPRequestStates.Error)
            {
                string errorMsg = "Request Cdn Finished with Error! " + (request.Exception != null ? (request.Exception.Message + "\n" + request.Exception.StackTrace) : "No Exception");
                UnityEngine.Debug.LogError("CDN HTTPRequestStates.Error :  " + errorMsg);

                requestTimes--;
                if (requestTimes >= 0)
                {
                    requestChannelUpDate(_str_url);
                    Debug.LogWarning("CDN reconnect times: " + requestTimes);
                }
                else
                {              
                    ioo.uiManager.showLocalMessageBox(18);
                    UnityEngine.Debug.LogError("request.Response.StatusCode: " + (request.Response != null ? request.Response.StatusCode.ToString() : "no response"));
                }

                return;
            }
            else if (request.State == BestHTTP.HTTPRequestStates.Aborted)
            {
                // Aborted and both timeout states show message box 18 at once, without using any
                // retries.
                UnityEngine.Debug.LogError("CDN HTTPRequestStates.Aborted");
                ioo.uiManager.showLocalMessageBox(18);
                return;
            }
            else if (request.State == BestHTTP.HTTPRequestStates.ConnectionTimedOut)
            {
                UnityEngine.Debug.LogError("CDN HTTPRequestStates.ConnectionTimedOut");
                ioo.uiManager.showLocalMessageBox(18);
                return;
            }
            else if (request.State == BestHTTP.HTTPRequestStates.TimedOut)
            {
                UnityEngine.Debug.LogError("CDN HTTPRequestStates.TimedOut");
                ioo.uiManager.showLocalMessageBox(18);
                return;
            }           
        }

        request = null;
        _response = null;


        isCheckChannelOver = true;
        _str_test = null;
        MainGame.instance.CDNFinish();
    }

    /// <summary>
    /// 获取CDN更新信息
    /// </summary>
    /// <param name="_str_json"></param>
    public bool parseUpdateVersionJson(string _str_json)
    {
        // Returns false for null or one-character input without touching the current list.
        // Otherwise it replaces m_CdnInfoList and m_str_date and returns true.
        if (_str_json == null)
        {
            UnityEngine.Debug.LogError("json info: update_version.json is empty !!!");
            return false;
        }

        if (_str_json.Length <= 1)
        {
            UnityEngine.Debug.LogError("json info: length error !!!");
            return false;
        }

        if (m_CdnInfoList != null)
        {
            if (m_CdnInfoList.cdninfo_list_new != null)
            {
                m_CdnInfoList.cdninfo_list_new.Clear();
                m_CdnInfoList.cdninfo_list_new = null;
            }


            m_CdnInfoList = null; ;
        }

        // The text is mapped twice: once into the typed CdnInfoList, and once into generic
        // JsonData to read the top-level "date" field, which CdnInfoList has no member for.
        m_CdnInfoList = LitJson.JsonMapper.ToObject<CdnInfoList>(_str_json);

        if (m_CdnInfoList.cdninfo_list_new == null)
        {
            UnityEngine.Debug.LogError("json info: update_version.json new is empty !!!");
        }

        m_str_date = string.Empty;
        LitJson.JsonData data = LitJson.JsonMapper.ToObject(_str_json);
        m_str_date = data["date"].ToString();

        return true;
    }

    /// <summary>
    /// Returns the first entry whose cid equals _cid, or null when nothing has been parsed or no
    /// entry matches.
    /// </summary>
    public CdnInfo getCdnInfo(string _cid)
    {
        if (m_CdnInfoList == null)
        {
            return null;
        }

        foreach (CdnInfo element in m_CdnInfoList.cdninfo_list_new)
        {

            if (_cid == element.cid)
            {
               return element;
            }
        }
 
        return null;
    }


    /// <summary>
    /// 描述CDN的更新信息
    /// </summary>
    public void descriptionCDNInfo()
    {
        // Logs nothing when the parsed list is missing.
        if (m_CdnInfoList.cdninfo_list_new != null)
        {
            UnityEngine.Debug.Log("------------------------------------------------------------------");
            UnityEngine.Debug.Log("m_FamilyList.length: " + m_CdnInfoList.cdninfo_list_new.Count);
            foreach (CdnInfo element in m_CdnInfoList.cdninfo_list_new)
			{
                UnityEngine.Debug.Log("cid: " + element.cid + ",apk_url: " + element.apk_url + ",home_url: " + element.home_url + ",ext_url: " + element.ext_url + ",content: " + element.content + ",description: " + element.description);
			}
            UnityEngine.Debug.Log("m_str_date: " + m_str_date);
            UnityEngine.Debug.Log("------------------------------------------------------------------");
        }
    }

    #region 生成和操作存在本地的渠道信息

    /// <summary>
    /// //创建info.txt文件,存储cdn更新信息
    /// </summary>
    /// <param name="path">info.txt 路径</param>
    /// <param name="info"></param>
    public void createFile(string path, string name, string info)
    {
        // Appends when the file exists and creates it otherwise; WriteLine adds a newline after
        // info.
        StreamWriter sw;
        FileInfo t = new FileInfo(path + "//" + name);
        if (!t.Exists)
        {
            //如果此文件不存在则创建
            sw = t.CreateText();
        }
        else
        {
            //如果此文件存在则打开
            sw = t.AppendText();
        }
        //以行的形式写入信息
        sw.WriteLine(info);
        //关闭流
        sw.Close();
        //销毁流
        sw.Dispose();

        t = null;
    }

    public void deleteFile(string path, string filename)
    {
        string filePath = path + "//" + filename;
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
    }


    /// <summary>
    /// 读取文件内容
    /// </summary>
    /// <param name="path"></param>
    /// <param name="file"></param>
    /// <returns></returns>
    public string readText(string path, string file)
    {
        // Returns the whole file as text, or an empty string when the file does not exist.
        if (File.Exists(path + "//" + file))
        {
            string filePath = System.IO.Path.Combine(path, file);
            if (string.Empty == filePath)
            {
                Debug.LogError("FileUtil:: readAllText(" + path + "," + file + ") is error !!!");
                return string.Empty;
            }
            return System.IO.File.ReadAllText(filePath);
        }
        else
        {
            return string.Empty;
        }
    } 
    #endregion

    #endregion
}
