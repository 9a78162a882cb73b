/*
 * Copies the resource files packed inside the Android install package out to the device's local
 * resource folder, and shows unpack progress on a loading panel. On start, a coroutine compares
 * the version field of the package's index file with the version stored in PlayerPrefs. It unpacks
 * only when the local folder is missing, no version is stored, or the package version is newer.
 * Unpacking deletes the local folder, shows the panel, writes the index file and then copies each
 * listed file through WWW, yielding while each read finishes. Progress is reported through the
 * static OnUncompressOver event, which ShowUI subscribes the panel update to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;

/// <summary>
/// 这个脚本对应拷贝安装包时的索引文件以及解压进度显示
/// </summary>
public class BigBundleCheckVersion : MonoBehaviour {


    private static readonly string OUTER_PATH = Config.LOCAL_RES_PATH;               //外部路径
    private static readonly string VERSIONTXT_NAME = Config.VERSION_FILE;            //索引文件名实例：VersionInfo.txt
    private static readonly  string INNER_PATH = Application.dataPath + "!/assets";  //开启安装包里的文件读取权限

     /// <summary>
     /// Count of index lines handled so far; dividing it by maxprogress gives the fraction done.
     /// </summary>
     float currprogress;
    private float maxprogress = 1;
    public string sliderName = "正在解压资源(不会消耗流量)...";
    /// <summary>
    /// Receives the fraction done, from 0 to 1; ShowUI adds OnUncompressOver_Func as a handler.
    /// </summary>
    public static Action<float> OnUncompressOver;
    /// <summary>
    /// The setter writes the same value to both fields, so after any nonzero assignment the getter
    /// returns 1; BeginCheck sets it to 1 to report an install that is already current.
    /// </summary>
    public float GetProgress { get { return currprogress / maxprogress; } set { currprogress = maxprogress = value; } }
    public PanelResLoading progressSlider;

    public int count = 0;
    void Start()
    {
        CheckWhetherUncompressFile();   //是否需要解压文件

    }

    void ShowUI()
    {
        try
        {
            count = 0;
            // Loads the panel prefab from Resources and parents it under the global UI panel; any
            // exception in this block, such as a missing prefab or parent path, only logs the
            // warning below.
            GameObject panelPrefabs = Instantiate(Resources.Load("UI/UILocal/panelResLoading", typeof(GameObject))) as GameObject;
            GameObject globalGameObj = GameObject.Find("__UI Root/GlobalPanel");
            panelPrefabs.transform.parent = globalGameObj.transform;
            progressSlider = panelPrefabs.GetComponent<PanelResLoading>();
            progressSlider.slider.value = 0;
            progressSlider.slider.gameObject.SetActive(true);
            progressSlider.transform.localScale = Vector3.one;
            progressSlider.transform.localPosition = Vector3.zero;
            // After the new panel is placed, the reference is replaced by
            // PanelResLoading.instance, which the later steps use.
            progressSlider = PanelResLoading.instance;
            progressSlider.Init(LoadingType.UnZipResource);
            
            // The handler is subscribed only on the unpack path, so only runs that copy files
            // drive the panel through the event.
            OnUncompressOver += OnUncompressOver_Func;
        }
        catch
        {
            Debug.LogWarning("无法找到\"panelResLoading\" 或 \"PanelResLoading组件\"");
        }
    }

    private void OnUncompressOver_Func(float _progress)
    {
        progressSlider.slider.value = _progress;
        progressSlider.Title_DownLoadAPK.GetComponent<UILabel>().text = sliderName;
        // Once the fraction reaches 1 this component destroys itself; the panel's GameObject is
        // destroyed separately by BeginCopy.
        if (_progress >= 1f)
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// 是否需要检查版本（存放的资源与安装包里的资源是否相等）
    /// </summary>
    void CheckWhetherUncompressFile()
    {
        StartCoroutine("BeginCheck");
    }
    /// <summary>
    /// Unpacks when the local folder is missing, when the stored version is empty or not contained
    /// in the package version, when the package version is larger, or when either version fails to
    /// parse as ulong.
    /// </summary>
    IEnumerator BeginCheck()
    {

        string innerPath = "jar:file://" + INNER_PATH;   //安装包内路径
        DirectoryInfo outer = new DirectoryInfo(OUTER_PATH);  //设备目录的路径

        if (!outer.Exists)   //如果设备里没有文件
        {
            Debug.LogWarning(10);
            UncompressFile();
            yield break;
        }


        WWW www = new WWW(innerPath + "/" + VERSIONTXT_NAME);//索引文件

        while (!www.isDone)
        {
            yield return 0;
        }
        string[] allLain = www.text.Split('\n');//分割
        string versionInfo_inner = allLain[0];               //安装包内部的资源版本

        // The first index line holds comma-separated fields, and field index 2 is the package
        // version.
        string versionInfo_outer = GetKey_String(Config.VERSION_KEY, string.Empty);                        //设备内部的资源版本（用来判断是否要及时更新）
        
        //验证设备有没有最新版本的数据
        if (string.IsNullOrEmpty(versionInfo_outer) || !versionInfo_inner.Split(',')[2].Contains( versionInfo_outer))
        {
            // Example: package version 106 with stored 105 fails the containment test and unpacks
            // here; 105 with 105 passes on to the numeric comparison and skips copying.
            UncompressFile();
            yield break;
        }

        ulong innerVersionNumber = 0, outerVersionNumber = 0;

        if (ulong.TryParse(versionInfo_inner.Split(',')[2], out innerVersionNumber) &&
            ulong.TryParse(versionInfo_outer, out outerVersionNumber))
        {
            if (innerVersionNumber > outerVersionNumber)//如果安装包内部的大于设备内部的（资源要及时更新）
            {
                UncompressFile();
                yield break;
            }
        }
        else
        {
            UncompressFile();
            yield break;
        }
        // Reached only when the stored version is current: completion is reported and any panel is
        // destroyed without copying.
        Debug.Log(4);
        if (OnUncompressOver != null)
            OnUncompressOver(GetProgress = 1);//解压文件完成后

        if (progressSlider)
        {
            progressSlider.slider.value = 1;
            Destroy(progressSlider.gameObject);
        }
    }
    /// <summary>
    /// Deleting the local folder first means every file is copied fresh rather than mixed with
    /// files of an older version.
    /// </summary>
    void UncompressFile()
    {

        if (Directory.Exists(OUTER_PATH))   //如果当前资源有版本 直接删除
        {
            Directory.Delete(OUTER_PATH, true);
        }
        ShowUI();
        AndroidDeviceInfo2.instance.u3d_call_android_all_diskrom_info();
        StartCoroutine("BeginCopy");

    }

    IEnumerator BeginCopy()
    {

        // Clearing the stored version first means a copy that stops partway leaves it empty, so
        // the next BeginCheck unpacks again.
        WriteKey_String(Config.VERSION_KEY, string.Empty);//更改设备当前版本号

        string innerPath = "jar:file://" + INNER_PATH;   //安装包内路径
        DirectoryInfo outer = new DirectoryInfo(OUTER_PATH); //设备外部路径
        if (!outer.Exists)
        {
            outer.Create();   //设备当前目

        }

        WWW www = new WWW(innerPath.Replace("\\", "/") + "/" + VERSIONTXT_NAME);

        while (!www.isDone)
        {
            yield return 0;
        }
        
        byte[] versionTXTbytes = www.bytes;

        File.WriteAllBytes((outer.FullName + "/" + VERSIONTXT_NAME).Replace("\\", "/"), versionTXTbytes);
        string[] allLain = www.text.Split('\n');//分割
        maxprogress = allLain.Length -1 ;//得到进度条的最大值(第一行放的是该索引文件的版本)

        for (int i = 1; i < allLain.Length; ++i)     //从第二行开始读(文件名+长度+MD5)
        {
            // When _SystemInfo.isDowload_disk is false, the loop stops after showing local message
            // box 0, and the stored version stays empty.
            if(!_SystemInfo.isDowload_disk)
            {
                ioo.uiManager.showLocalMessageBox(0);
                break;
            }


            // Lines containing .apk count toward progress but are not copied.
            if (allLain[i].Contains(".apk"))
            {
                currprogress += 1;
                if (OnUncompressOver != null)
                    OnUncompressOver(GetProgress);//每解压一个文件 代理就被就调用一次



                continue;
            }

            
            string[] fileInfo = allLain[i].Split(',');

            // An empty name field, such as the empty line after a trailing newline, is counted but
            // not copied.
            if (string.IsNullOrEmpty(fileInfo[0]))
            {
                currprogress += 1;
                if (OnUncompressOver != null)
                    OnUncompressOver(GetProgress);//每解压一个文件 代理就被就调用一次
                continue;
            }

            // The package path drops the StreamingAssets/ prefix, while the local path keeps the
            // name as listed.
            string file_inner = innerPath + "/" + fileInfo[0].Replace("StreamingAssets/", string.Empty);  //内部的文件路径
            FileInfo file_outer = new FileInfo(outer.FullName + "/" + fileInfo[0].Replace("\\", "/") ); //对外部的文件路径
            file_inner = file_inner.Replace("\\", "/");
            if (!file_outer.Directory.Exists)    //如果文件夹不存在就创建
                file_outer.Directory.Create();

            www = new WWW(file_inner);

            while (!www.isDone)
            {
                yield return 0;
            }
            File.WriteAllBytes(file_outer.FullName, www.bytes);

            currprogress++;

            if (OnUncompressOver != null)
                OnUncompressOver(GetProgress);//每解压一个文件 代理就被就调用一次

            progressSlider.slider.value = GetProgress;
            // Waits one more frame between files, but not after the last one.
            if (currprogress < maxprogress)
                yield return currprogress;

        }

        // The version is stored only when the loop was not stopped by the disk flag, so BeginCheck
        // treats a stopped copy as not current.
        if (_SystemInfo.isDowload_disk)
        {
            WriteKey_String(Config.VERSION_KEY, allLain[0].Split(',')[2]);//更改设备当前版本号
        }

        Destroy(progressSlider.gameObject);
    }



    
    
    /// <summary>
    /// Thin PlayerPrefs wrappers that hold the stored resource version under Config.VERSION_KEY.
    /// </summary>
    public static void WriteKey_String(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
    public static string GetKey_String(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }
}
