/*
 * Compares a local resource list with one fetched from the server, downloads each resource that is
 * new or whose checksum differs, and then hands over to asset loading. Update waits for the
 * network to come up, then start_versiondown loads the local list (or falls back to the built-in
 * version id) and requests the server list. ParseVersionFile fills one dictionary per side, and
 * once both sides are loaded CompareVersion builds the NeedDownFiles queue. StartDownLoadRes
 * launches worker coroutines that take files from the head of the queue, check the MD5, write them
 * to disk and requeue failures, while Update adds workers, tracks progress, checkpoints the local
 * list and restarts every worker after a stall. When the saved count reaches the queued count, the
 * raw server list replaces the local one and version_down_over runs.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// One row of a version list: relative path, expected MD5, byte length and a per-file version
/// string that DownLoad appends to the request URL.
/// </summary>
public class FileData
{
    public string FileName;
    public string Md5;
    public int Length;
    /// <summary>
    /// Moves through ready, downloading, ok or failed, and back to STATE_NONE once the file is on
    /// disk; save_version_file writes only entries in STATE_NONE.
    /// </summary>
    public FILE_DOWNSTATE FileDownState;
    public string Version;
    public FileData(string FileName, string Md5, int Length, string Version)
    {
        this.FileName = FileName;
        this.Md5 = Md5;
        this.Length = Length;
        this.FileDownState = FILE_DOWNSTATE.STATE_NONE;
        this.Version = Version;
    }
}

/// <summary>
/// Header line of one list; IsLoadOver is set only after a complete parse, and CompareVersion waits
/// until both the local and the server instances have it.
/// </summary>
public class Version
{
    public VERSION_TYPE VersionType;
    public string BigVersion;
    public long SmallVersion;
    public bool IsLoadOver;

    public Version(VERSION_TYPE Type)
    {
        this.VersionType = Type;
        this.BigVersion = string.Empty;
        this.SmallVersion = 0;
        this.IsLoadOver = false;
    }
}


public class VersionUpdate : Singleton<VersionUpdate>, IManagerBase
{
    public string VERSION_FILE = Config.VERSION_FILE;
    public string LOCAL_RES_URL = Config.LOCAL_RES_URL;
    public string SERVER_RES_URL = Config.SERVER_RES_URL;
    public string LOCAL_RES_PATH = Config.LOCAL_RES_PATH;
    public string LINE_END = Config.VERSION_LINE_END;
    /// <summary>
    /// Caps how many DownLoadRes coroutines run at once; these are coroutines on the main loop, not
    /// OS threads.
    /// </summary>
    public int MAX_THREAD_NUM = Config.DOWN_THREAD_NUM;

    private Version ServerVersion = new Version(VERSION_TYPE.SERVER_VERSION);
    private Version LocalVersion = new Version(VERSION_TYPE.LOCAL_VERSION);
    public Version Server_Version { get { return this.ServerVersion; } }
    /// <summary>
    /// Filled from the fourth field of the server list's version line.
    /// </summary>
    public string VersionUrl = null;
    private VERSION_STATE VersionState = VERSION_STATE.VERSION_TXT_DOWN;

    private Dictionary<string, FileData> LocalResVersion;
    private Dictionary<string, FileData> ServerResVersion;
    /// <summary>
    /// FIFO queue of relative paths; failed files are appended at the tail, so they are retried
    /// after the files still waiting.
    /// </summary>
    private List<string> NeedDownFiles;
    private int NeedUpdateBytes;
    private int CurUpdateBytes;
    /// <summary>
    /// Gate for the download phase: StartDownLoadRes sets it and showNetworkHint clears it, and
    /// Update drives no downloads while it is false.
    /// </summary>
    private bool NeedUpdateLocalVersionFile = false;

    /// <summary>
    /// Fixed once in CompareVersion; together with _SaveFileNum it gives the progress ratio, e.g. 3
    /// of 12 files saved gives 0.25.
    /// </summary>
    private int _NeedDownFilesNum = 0;
    private int _SaveFileNum = 0;

    /// <summary>
    /// Raw server list body, kept until CompleteDownOver writes it unchanged as the new local list.
    /// </summary>
    public byte[] VersionBytes = null;

    private void Awake()
    {
        Singleton<VersionUpdate>._instance = this;
    }

    public void Start()
    {

    }

    /// <summary>
    /// One-shot guard so start_versiondown runs once, on the first frame after the network reports
    /// it is ready.
    /// </summary>
    private bool Isinit = false;

    private void start_versiondown()
    {
        NeedUpdateBytes = 0;
        CurUpdateBytes = 0;
		NGUIDebug.Log("Start Check Version !!! ");
        LocalResVersion = new Dictionary<string, FileData>();
        ServerResVersion = new Dictionary<string, FileData>();
        NeedDownFiles = new List<string>();

        Global.instance.HttpLog.ActLog(4);

        // The directory must exist before any list or resource file is written into it.
        if (!System.IO.Directory.Exists(LOCAL_RES_PATH))
        {
            System.IO.Directory.CreateDirectory(LOCAL_RES_PATH);
        }
        // With updates turned off, both lists are skipped and loading continues at once.
        if (Config.NEED_UPDATE == true)
        {
            StartDownVersion();
        }
        else
        {
            VersionState = VERSION_STATE.VERSION_IS_NEWEST;
            version_down_over();
        }
    }

    public int NeedDownValue()
    {
        return NeedUpdateBytes;
    }

    public float DownloadPercent;///< 为了减少get 计算量，优化计算一次，得到进度比。

    /// <summary>
    /// Seconds the progress ratio has stayed unchanged; Update resets it when the ratio moves, and
    /// DownLoad resets it whenever a request's byte progress moves.
    /// </summary>
    private float _countTime_DownLoadPause;
    private bool _bStartCountTime = true;
    [HideInInspector]
    public bool bDownLoad_Pause = false;
    private bool _bShow_NoWIFI_Hint = true;
    private const float _MAX_WAITING_TIME = 30;

    public void Update()
    {
        // In the branch that shows box 0, Isinit stays false, so the check runs again on the next
        // frame.
        if (Isinit == false && Singleton<NetworkManager>.instance.isInitNet == true)
        {

            if (_SystemInfo.isDowload_disk == false)
            {
                ioo.uiManager.showLocalMessageBox(0);
            }
            else
            {
                start_versiondown();
                Isinit = true;
            }
        }

        if (NeedUpdateLocalVersionFile == true)
        {
            // Download phase: adds workers, computes the ratio and watches for a stall.
            if (VersionState != VERSION_STATE.VERSION_DOWN_COMPLETE && VersionState != VERSION_STATE.VERSION_IS_NEWEST)
            {
                start_thread_down_Update();
                float __DLP = ((float)_SaveFileNum) / ((float)_NeedDownFilesNum);

                // The ratio is the same as on the last frame; once more than 30 seconds pile up
                // this way, every worker is restarted. Because DownLoad also clears the timer,
                // only time with no byte progress and no saved file counts.
                if (DownloadPercent == __DLP)
                {
                    if (_bStartCountTime == true)
                    {
                        _countTime_DownLoadPause += Time.deltaTime;
                        if (_countTime_DownLoadPause > _MAX_WAITING_TIME)
                        {
                            _bStartCountTime = false;
                            restartDownLoading();
                        }
                    }
                }
                else
                {
                    _countTime_DownLoadPause = 0f;
                }
                DownloadPercent = __DLP;
            }
            else if (VersionState == VERSION_STATE.VERSION_DOWN_COMPLETE)
            {
                this.DownloadPercent = 1f;
                this.VersionState = VERSION_STATE.VERSION_IS_NEWEST;
                this.CompleteDownOver();
            }
        }

    }

    public void OnDestroy()
    {
    }

    public void reset()
    {
    }

    public VERSION_STATE GetVersionDwonState()
    {
        return VersionState;
    }


    private void StartDownVersion()
    {
        // An existing local list is read through LOCAL_RES_URL with the "local" marker, so no
        // suffix is added to its URL. Without one, the built-in version id stands in and that side
        // counts as loaded at once.
        if (System.IO.File.Exists(LOCAL_RES_PATH + VERSION_FILE))
        {
            StartCoroutine(
                DownLoad(LOCAL_RES_URL + VERSION_FILE, VERSION_FILE, "local", delegate(WWW w)
                {
                    ParseVersionFile(w.text, LocalResVersion, LocalVersion, true);
                })
            );
        }
        else
        {
            LocalVersion.BigVersion = Config.VERSION_ID;
            LocalVersion.SmallVersion = 0;
            LocalVersion.IsLoadOver = true;
        }
        // The server request starts at once in either case, so the comparison runs in whichever
        // parse finishes second.
        StartDownServerVersion();
    }
		
	/// <summary>
	/// Shows box 20 if the server list has not arrived within the wait time; the download callback
	/// stops it by name.
	/// </summary>
	IEnumerator startCountGetVersionTime(){
		yield return new WaitForSeconds(_MAX_WAITING_TIME_GET_VERSION);
		ioo.uiManager.showLocalMessageBox(20);
	}

    private const float _MAX_WAITING_TIME_GET_VERSION = 30;

    public void StartDownServerVersion()
    {
        // Stops any earlier timer so retries do not stack timers; the string form is what lets
        // StopCoroutine find it by name.
        StopCoroutine("startCountGetVersionTime");
        string tmpchannelName = Config.str_version;
        StartCoroutine("startCountGetVersionTime");
        StartCoroutine
           (
               DownLoad(SERVER_RES_URL + VERSION_FILE, VERSION_FILE,
                    tmpchannelName, delegate(WWW w)
                   {
                       VersionBytes = w.bytes;
                       StopCoroutine("startCountGetVersionTime");
                       ParseVersionFile(w.text, ServerResVersion, ServerVersion, false);
                   })
           );
    }


    /// <summary>
    /// Expects a first line "version,big,small" (plus a URL field on the server) and then lines of
    /// "path,md5,length,version". Empty content returns without setting IsLoadOver, so no
    /// comparison follows for that side.
    /// </summary>
    private void ParseVersionFile(string content, Dictionary<string, FileData> dict, Version version, bool bLocal)
    {
        if (content == null || content.Length == 0)
        {
            return;
        }

        string[] infos = content.Split('\n');

        string[] line1_contents = infos[0].Split(new char[] { ',' });
        // A server list must open with its version line or the update stops with a hint; a local
        // list is accepted without one.
        if (line1_contents[0] != "version")
        {
            if (bLocal == false)
            {
                showNetworkHint();
                return;
            }
        }

        foreach (string line in infos)
        {
            string[] contents = line.Split(new char[] { ',' });
            if (contents != null && contents[0] == "version")
            {
                version.BigVersion = contents[1];

                long res = 0;
                bool bres = long.TryParse(contents[2], out res);
                if (!bres)
                {
                    showNetworkHint();
                    return;
                }
                version.SmallVersion = res;
                if (version.VersionType == VERSION_TYPE.SERVER_VERSION)
                {
                    // Reads a fourth field, so the server version line needs at least four
                    // comma-separated fields.
                    this.VersionUrl = contents[3];
                }
            }
            else if (contents != null && contents.Length == 4 && version.VersionType == VERSION_TYPE.LOCAL_VERSION
                && (contents[0].Contains("DataTabel") || contents[0].Contains("Shard.u3d")))
            {
                // For these local entries the MD5 comes from the file on disk rather than from the
                // list, so a damaged or replaced file is queued again. A missing file keeps this
                // placeholder, which is then compared with the server MD5.
                string md5 = "xx";
                if (System.IO.File.Exists(LOCAL_RES_PATH + contents[0]))
                {
                    md5 = Util.md5file(LOCAL_RES_PATH + contents[0]);
                }

                int res = 0;
                bool bres = int.TryParse(contents[2], out res);
                if (!bres)
                {
                    showNetworkHint();
                    return;
                }
                FileData data = new FileData(contents[0], md5, res, contents[3]);
                // Dictionary.Add throws if the same path appears twice in one list. Lines with any
                // other field count are skipped.
                dict.Add(contents[0], data);
            }
            else if (contents != null && contents.Length == 4)
            {
                int res = 0;
                bool bres = int.TryParse(contents[2], out res);
                if (!bres)
                {
                    showNetworkHint();
                    return;
                }
                FileData data = new FileData(contents[0], contents[1], res, contents[3]);
                dict.Add(contents[0], data);
            }
        }
        version.IsLoadOver = true;

        // CompareVersion returns 1 when files are queued and 0 when none are. It handles its own
        // -2 case before returning.
        if (LocalVersion.IsLoadOver && ServerVersion.IsLoadOver)
        {
            int clientIsOLD = CompareVersion();
            if (clientIsOLD == 1)
            {
                ioo.uiManager.showLocalMessageBox(2);
            }
            else if (clientIsOLD == 0)
            {
                VersionState = VERSION_STATE.VERSION_IS_NEWEST;
                NGUIDebug.Log("don't need update, is the newest version..... ");
                version_down_over();
             }
            else if (clientIsOLD == -1)
            {
                Debug.Log("Need DownLoad APK ~~~~`");
            }
        }
    }


    public void StartDownLoadRes()
    {
        NeedUpdateLocalVersionFile = true;
        Singleton<UIManager>.instance.showResLoadingPanel(LoadingType.DownLoading);
        PanelResLoading.instance.bUnzipResourceIsFinish = true;// 避免多判断，先 设置为正常值
        // min(queue size, cap): e.g. 12 files with a cap of 4 start 4 workers, and 2 files start
        // 2. The same number later limits refills and restarts.
        MaxDownThreads = (NeedDownFiles.Count > MAX_THREAD_NUM) ? MAX_THREAD_NUM : NeedDownFiles.Count;
        for (int i = 0; i < MaxDownThreads; i++)
        {
            StartCoroutine(DownLoadRes());
        }
    }

    private void version_down_over()
    {
        //资源文件下载完成，初始化SceneManager，弹出Title界面
        Singleton<SceneManager>.instance.OnFirstLoad();

        // The loading panel is created if it does not exist; either way both finished flags are
        // set so it goes on to asset loading.
        if (PanelResLoading.instance == null)
        {
            Singleton<UIManager>.instance.showResLoadingPanel(LoadingType.LoadingAssetBundle);
            PanelResLoading.instance.bDownLoadIsFinish = true;
            PanelResLoading.instance.bUnzipResourceIsFinish = true;
        }
        else
        {
            PanelResLoading.instance.bDownLoadIsFinish = true;
            PanelResLoading.instance.bUnzipResourceIsFinish = true;
            PanelResLoading.instance.Init(LoadingType.LoadingAssetBundle);
        }
        
        InvokeRepeating("close", 0f, Time.deltaTime);
    }

    private void close()
    {
    }

    public void deleteFiles(string path)
    {
        if (Directory.Exists(path))
        {
            // Recursive delete; a missing path does nothing.
            Directory.Delete(path, true);
        }
    }

    public long get_update_apk_size()
    {
        return 0;
    }

    /// <summary>
    /// Compares against the built-in Config.VERSION_ID, not the local list's header. Example: local
    /// "1.2" with server "1.3" share the first part and differ in the second, so the full-package
    /// prompt is shown and -2 comes back without building a download list. A different first part
    /// falls through to the file comparison.
    /// </summary>
    private int CompareVersion()
    {
        string[] localver = Config.VERSION_ID.Split(new char[] { '.' });
        string[] serverver = ServerVersion.BigVersion.Split(new char[] { '.' });

        if (localver != null && localver.Length >= 2)
            Debug.LogWarning("Local Version ID : " + localver[1]);
        if (serverver != null && serverver.Length >= 2)
            Debug.LogWarning("Server Version ID : " + serverver[1]); 

		if (localver[0] == serverver[0]) {
			if (localver[1] != serverver[1]) {
                //执行安装包更新逻辑
                CdnInfo tmpInfo = AndroidCDNUpdate.instance.getCdnInfo(AndroidCDNUpdate.Android_Current_CID);
                Debug.Log("----------------CID Content: "+tmpInfo.content);
                NGUIDebug.Log("----------------CID Content: "+tmpInfo.content);
                ioo.uiManager.showLocalMessageBox(1);
                PanelLocalBox.instance.SetDownloadAPKContent(tmpInfo.content);
				return -2;
			}
		}

        // Only server entries are checked; files listed only locally are left alone. Each queued
        // file adds its Length to NeedUpdateBytes.
        foreach (KeyValuePair<string, FileData> kv in ServerResVersion)
        {
            string key = kv.Key;
            FileData data = kv.Value;
            if (key.Contains(".apk"))
            {
                continue;
            }
            // Entries whose path resolves outside the resource folder are logged and never
            // downloaded or written.
            if (!IsInsideResPath(key))
            {
                NGUIDebug.Log("File path error !!! File Name : " + key);
                continue;
            }
            if (!LocalResVersion.ContainsKey(key))
            {
                NeedUpdateBytes += data.Length;
                NeedDownFiles.Add(key);
                data.FileDownState = FILE_DOWNSTATE.STATE_DOWN_READY;
                continue;
            }
            FileData tmp;
            LocalResVersion.TryGetValue(key, out tmp);
            if (data.Md5 != tmp.Md5)
            {
                NeedUpdateBytes += data.Length;
                NeedDownFiles.Add(key);
                data.FileDownState = FILE_DOWNSTATE.STATE_DOWN_READY;
            }
        }

        // The total is fixed here, before any download, so the progress denominator does not grow
        // when failed files are requeued.
        _NeedDownFilesNum = NeedDownFiles.Count;
        if (NeedDownFiles.Count > 0)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    private bool IsInsideResPath(string file)
    {
        try
        {
            // Both paths are made absolute, and the base gets a trailing separator so that "res"
            // does not also match a sibling such as "res2". Example: base "/data/res/" and key
            // "../x" resolve to "/data/x", which is rejected.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(LOCAL_RES_PATH) ? "." : LOCAL_RES_PATH);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(LOCAL_RES_PATH + file);
            return fullPath.StartsWith(basePath, System.StringComparison.Ordinal);
        }
        catch (System.Exception)
        {
            // A path GetFullPath cannot handle counts as outside, so that entry is skipped.
            return false;
        }
    }

    private int MaxDownThreads;
    private int StartDownThreads = 0;

    /// <summary>
    /// Each worker fetches a single file and then ends. StartDownThreads counts workers in flight:
    /// it is raised here and lowered either in the callback or in DownLoad's failure branch.
    /// </summary>
    IEnumerator DownLoadRes()
    {
        if (NeedDownFiles.Count == 0)
        {
            yield break;
        }
        string file = NeedDownFiles[0];
        NeedDownFiles.RemoveAt(0);
        FileData fileContent;
        ServerResVersion.TryGetValue(file, out fileContent);
        fileContent.FileDownState = FILE_DOWNSTATE.STATE_DOWN_ING;
        StartDownThreads++;


        checkNetworkType();
        StartCoroutine
        (
            DownLoad(SERVER_RES_URL + file, file, fileContent.Version, delegate(WWW w)
        {

            string content_md5 = Util.md5(w.bytes);
            StartDownThreads--;
            if (content_md5 == fileContent.Md5)
            {
                fileContent.FileDownState = FILE_DOWNSTATE.STATE_DOWN_OK;
                // Only a path with a '/' needs its parent directories created under the resource
                // folder.
                int lastIndex = file.LastIndexOf('/');
                if (lastIndex != -1)
                {
                    string fileDir = LOCAL_RES_PATH + file.Substring(0, lastIndex);
                    if (!System.IO.Directory.Exists(fileDir))
                    {
                        System.IO.Directory.CreateDirectory(fileDir);
                    }
                }
                System.IO.File.WriteAllBytes(LOCAL_RES_PATH + file, w.bytes);
                // Back to STATE_NONE so the next checkpoint records this file as up to date.
                fileContent.FileDownState = FILE_DOWNSTATE.STATE_NONE;
                _SaveFileNum++;
                // This is the only place the complete state is set; Update picks it up on the next
                // frame.
                if (_SaveFileNum == _NeedDownFilesNum)
                {
                    VersionState = VERSION_STATE.VERSION_DOWN_COMPLETE;
                }
            }
            else
            {
                NGUIDebug.Log("File MD5 error !!! File Name : " + file);
                fileContent.FileDownState = FILE_DOWNSTATE.STATE_DOWN_FAILED;
                NeedDownFiles.Add(file);
            }
        })
        );
    }

    private void start_thread_down_Update()
    {
        // Adds at most one worker per frame while below the cap. The list is checkpointed each
        // time progress has grown by more than 0.1 since the last save, e.g. at 0.11, 0.22 and so
        // on.
        if (StartDownThreads < MaxDownThreads && NeedDownFiles.Count != 0)
        {
            StartCoroutine(DownLoadRes());
        }
        if (DownloadPercent - LastSavePercent > 0.1)
        {
            LastSavePercent = DownloadPercent;
            save_version_file();
        }
    }
    private float LastSavePercent = 0;
    /// <summary>
    /// Writes the old local header and only the server entries in STATE_NONE: files saved this
    /// session plus those that already matched. If a run is cut short, the next CompareVersion
    /// finds saved files matching and finds unfinished ones missing, so only those are queued
    /// again.
    /// </summary>
    private void save_version_file()
    {
        StringBuilder strbuilder = new StringBuilder();
        strbuilder.Append("version").Append(",")
            .Append(LocalVersion.BigVersion).Append(",")
            .Append(LocalVersion.SmallVersion).Append(LINE_END);
        foreach (KeyValuePair<string, FileData> kv in ServerResVersion)
        {
            FileData data = kv.Value;
            if (data.FileDownState == FILE_DOWNSTATE.STATE_NONE)
            {
                strbuilder.Append(kv.Key).Append(",").Append(data.Md5).Append(",")
                .Append(data.Length).Append(",").Append(data.Version).Append(LINE_END);
            }
        }
        byte[] content = System.Text.Encoding.UTF8.GetBytes(strbuilder.ToString());
        System.IO.File.WriteAllBytes(LOCAL_RES_PATH + VERSION_FILE, content);
        strbuilder = null;
        content = null;
    }

    private void CompleteDownOver()
    {
        NGUIDebug.Log("CompleteDownOver start_write version.txt ");
        // The exact server bytes, including the server header, become the local list, so the next
        // start compares against the new version.
        System.IO.File.WriteAllBytes(LOCAL_RES_PATH + VERSION_FILE, VersionBytes);
        NGUIDebug.Log("CompleteDownOver end_write version.txt ");
        Global.instance.HttpLog.ActLog(5);
        VersionBytes = null;
        ServerResVersion.Clear();
        ServerResVersion = null;
        LocalResVersion.Clear();
        LocalResVersion = null;
        NeedDownFiles.Clear();
        NeedDownFiles = null;
        // Ends every remaining coroutine, including the version timer and any stray worker, before
        // loading continues.
        StopAllCoroutines();
        version_down_over();
    }

    #region 下载请求
    public delegate void HandleFinishDownload(WWW www);

    /// <summary>
    /// Runs before each file request but acts at most once per session: when CurrentNetworkType
    /// equals 2 it shows box 19 and pauses all downloads. Otherwise it closes the local message
    /// panel.
    /// </summary>
    private void checkNetworkType()
    {
        if (_bShow_NoWIFI_Hint)
        {
            if (AndroidDeviceInfo2.instance.CurrentNetworkType == 2)
            {
                if (PanelLocalBox.instance != null)
                {
                    PanelLocalBox.instance._type = -1;
                    PanelLocalBox.instance.Init(19);
                }
                else
                {
                    ioo.uiManager.showLocalMessageBox(19);
                }
                bDownLoad_Pause = true;
                _bShow_NoWIFI_Hint = false;
            }
            else
            {
                ioo.uiManager.DestroyUIPanel(UINameConst.panelLocalBox);
            }
        }
    }

    IEnumerator DownLoad(string url, string File, string Version, HandleFinishDownload finishFun)
    {
        while (bDownLoad_Pause == true)
        {
            yield return 0;
        }
		NGUIDebug.Log("Start_DownLoadurl"+url+"File Name : " + File + "   Start Time : " + Time.time +"version"+ Version);
        WWW www=null;
        // The "local" marker uses the URL as given; any other value is appended, e.g. a per-file
        // version for resources or Config.str_version for the list.
        if (Version == "local")
        {
       	  www= new WWW(url);
        }
        else
        {
           www= new WWW(url + Version);
        }
        // Bytes still arriving are no stall: each step of progress restarts the stall count in Update.
        float lastProgress = 0f;
        while (!www.isDone)
        {
            if (www.progress != lastProgress)
            {
                lastProgress = www.progress;
                _countTime_DownLoadPause = 0f;
            }
            yield return 0;
        }

        bool bres = false;

        if (File == VERSION_FILE)
        {
            bres = true;
        }
        else
        {
            // A resource is accepted only if it is in the server list and its MD5 matches; an
            // unknown path fails.
            string md5 = Util.md5(www.bytes);
            FileData data = null;
            ServerResVersion.TryGetValue(File, out data);
            if (data != null)
            {
                if (md5 == data.Md5)
                {
                    bres = true;
                }
                else
                {
                    NGUIDebug.Log("File MD5 error !!! File Name : " + File);
                }
            }
        }

        // The callback runs only for a finished request with no error and a passed check.
        if (www.isDone && www.error == null && finishFun != null && bres)
        {
			NGUIDebug.Log("End_DownLoad;ByteLength:" + www.bytes.Length+"url:"+www.url+" ok ");
			finishFun(www);
        }
        else
        {
            //当前线程-1错误提示
            StartDownThreads--;
            if (File != VERSION_FILE)
            {
                FileData fileContent;
                ServerResVersion.TryGetValue(File, out fileContent);
                // A failed resource is marked and put back at the tail of the queue for a later
                // worker.
                fileContent.FileDownState = FILE_DOWNSTATE.STATE_DOWN_FAILED;
                NeedDownFiles.Add(File);
                NGUIDebug.Log("download url " + www.url + " error " + www.error);

            }
            else
            {
                VersionState = VERSION_STATE.VERSION_TXT_DOWN_ERROR;
                NGUIDebug.Log("download version.txt " + url + " error " + www.error);
                // A failed list request is sent again at once, which also restarts the version
                // timer.
                StartDownServerVersion();
            }
            if (PanelResLoading.instance != null)
            {
                PanelResLoading.instance.SetNetworkHint();
            }
        }
        // Disposed after the callback returns, so callbacks read what they need from the request
        // before then.
        www.Dispose();
        www = null;
    }
    #endregion

    private void showNetworkHint()
    {
        // Stops every download and the version timer; nothing restarts them here, and clearing the
        // gate keeps Update from driving downloads.
        StopAllCoroutines();
        //此部分增加获取版本信息失败提示
        Singleton<UIManager>.instance.ShowTips("获取版本信息失败！");

        _bStartCountTime = true;
        NeedUpdateLocalVersionFile = false;
        if (PanelResLoading.instance != null)
        {
            PanelResLoading.instance.CancelNetworkHint();
        }
    }


    /// <summary>
    /// 超过WIFI切换出现问题，重新启动
    /// </summary>
    private void restartDownLoading()
    {
        // Coroutines stopped here never finish, so entries still downloading or between a passed
        // check and the write are queued again before the same number of workers is relaunched.
        // Failed entries are already in the queue.
        StopAllCoroutines();
        foreach (KeyValuePair<string, FileData> kv in ServerResVersion)
        {
            if (kv.Value.FileDownState == FILE_DOWNSTATE.STATE_DOWN_ING || kv.Value.FileDownState == FILE_DOWNSTATE.STATE_DOWN_OK)
            {
                NeedDownFiles.Add(kv.Key);
            }
        }
        StartDownThreads = 0;
        for (int i = 0; i < MaxDownThreads; i++)
        {
            StartCoroutine(DownLoadRes());
        }

        _countTime_DownLoadPause = 0f;
        _bStartCountTime = true;
    }
}
