/*
 * Unpacks asset bundles and text data files from the package's inner paths into external folders,
 * and exposes progress and an isOver flag for other code to poll. Start gets each path from Util,
 * deletes the whole local resource folder, recreates the target folders and starts BeginCopy.
 * BeginCopy copies the bundle list first. After resetting progress, it then copies the
 * comma-separated text list loaded from txtInfoPath, so GetProgress runs from 0 to 1 once for each
 * phase. HttpLog.ActLog is called with 2 at the start and with 3 when done.
 */
using UnityEngine;
using System.IO;

using System;
using System.Collections;
using System.Collections.Generic;

public class CopyFile : MonoBehaviour
{
    public Material m;
    private float maxProgress = 0f;
    private float progress = 0;
    private string[] bundleNames = null;
    private string[] txtNames = null;
    private string assetPath = string.Empty;
    private string assetTargetPath = string.Empty;
    private string copyConfig = string.Empty;
    private string message = string.Empty;
    private string textPath = string.Empty;
    private string textTargetPath = string.Empty;
    private string txtInfoPath = string.Empty;
    private WWW www = null;
    public bool isOver = false;
    /// <summary>
    /// progress divided by maxProgress; progress is raised before each file is read, so the value
    /// already includes the file being copied.
    /// </summary>
    public float GetProgress
    {
        get
        {
            if (maxProgress <= 0)
            {
                progress = 0;
            }
            var temp = progress / maxProgress;
            return temp;
        }
    }

    private char _Set = 'n';

    private char Set
    {
        get
        {
            if (File.Exists(copyConfig))
            {
                FileStream file = new FileStream(copyConfig, FileMode.Open);
                StreamReader sr = new StreamReader(file);
                List<byte> temp = new List<byte>();
                string line = null;
                while ((line = sr.ReadLine()) != null)
                {
                    temp.Add(Convert.ToByte(line));
                }
                char d = BitConverter.ToChar(temp.ToArray(), 0);
                _Set = d;
            }
            return _Set;
        }
        set
        {
            if (value == 'y')
            {
                if (File.Exists(copyConfig))
                {
                    File.Delete(copyConfig);
                }
                FileStream fs = new FileStream(copyConfig, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs);
                byte[] temp = BitConverter.GetBytes(value);
                for (int i = 0; i < temp.Length; i++)
                {
                    sw.WriteLine(temp[i]);
                }
                sw.Close(); fs.Close();
                _Set = value;
            }
        }
    }

    void Start()
    {
        Singleton<Global>.instance.HttpLog.ActLog(2);
        assetPath = Util.GetInnerAssetPath();
        assetTargetPath = Util.GetExternalAssetPath();
        bundleNames = Util.GetBundleNames();
        textPath = Util.GetInnerTextPath();
        textTargetPath = Util.GetExternalTextPath();
        txtInfoPath = Util.GetTextInfoPath();
        // copyConfig sits inside LOCAL_RES_PATH, which the delete below removes along with
        // everything else.
        copyConfig = Config.LOCAL_RES_PATH + "Config.txt";
        {
            if (Directory.Exists(Config.LOCAL_RES_PATH))
            {
                // Every run clears the local resource folder, so all files are copied again.
                Directory.Delete(Config.LOCAL_RES_PATH, true);
            }
            Directory.CreateDirectory(assetTargetPath);
            Directory.CreateDirectory(textTargetPath + "/protodata/");
            StartCoroutine("BeginCopy");
        }
    }

    IEnumerator BeginCopy()
    {
        List<string> files = new List<string>();
        for (int i = 0; i < bundleNames.Length; i++)
        {
            files.Add(bundleNames[i]);
        }
        maxProgress = files.Count;
        // Yielding the still-null www waits one frame before copying begins.
        yield return www;
        message = "开始解包资源!!!";
        foreach (var item in files)
        {
            message = string.Format("正在解包:{0}", item);
            progress += 1;
            string fname = assetPath + item;
            string outfile = assetTargetPath + item;
            // On Android bundles are read through WWW and written out; on other platforms they are
            // copied with File.Copy, overwriting existing targets.
            if (Application.platform == RuntimePlatform.Android)
            {
                www = new WWW(fname);
                yield return www;
                if (www.isDone)
                {
                    File.WriteAllBytes(outfile, www.bytes);
                }
            }
            else
            {
                File.Copy(fname, outfile, true);
            }
            yield return new WaitForEndOfFrame();
        }
        message = "资源解包完成!!!";

        message = "开始解包TXT";
        // The text phase restarts progress at 0, and maxProgress becomes the text list's count
        // below.
        progress = 0;
        www = new WWW(txtInfoPath);
        message = txtInfoPath;
        yield return www;
        if (www.isDone)
        {
            string tcon = null;
            tcon = www.text;
            // The text list is one comma-separated line; empty entries are skipped so no path
            // points to the folder itself.
            bundleNames = tcon.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            maxProgress = bundleNames.Length;
            message = bundleNames.Length.ToString();
        }
        foreach (var item in bundleNames)
        {
            // Only Android and the Windows editor copy text files; on any other platform each
            // entry just waits a frame.
            if (Application.platform == RuntimePlatform.Android)
            {
                string inner = textPath + item;
                string target = textTargetPath + item;
                www = new WWW(inner);
                message = string.Format("正在解包：{0}", new FileInfo(inner).Name);
                progress += 1;
                yield return www;
                if (www.isDone)
                {
                    File.WriteAllBytes(target, www.bytes);
                    message = string.Format("{0}解包完成！", new FileInfo(inner).Name);
                }
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor)
            {            
                string inner = Application.streamingAssetsPath + item;
                string target = "/sdcard/zxlf/" + item;
                message = string.Format("正在解包：{0}", new FileInfo(inner).Name);
                progress += 1;
                if (File.Exists(inner))
                {
                    File.Copy(inner, target);
                }
            }
            // One frame per entry lets the UI update between copies.
            yield return new WaitForEndOfFrame();
        }
        message = "解包完成 ！！";
        // isOver is the completion signal that polling code reads.
        isOver = true;


        Singleton<Global>.instance.HttpLog.ActLog(3);

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Adds every subfolder under path to filePaths, depth first.
    /// </summary>
    void RecursionDircetory(string path, ref List<string> filePaths)
    {
        foreach (var item in Directory.GetDirectories(path))
        {
            filePaths.Add(item);
            RecursionDircetory(item, ref filePaths);
        }
    }

    /// <summary>
    /// Adds the files of path, then recurses into each subfolder, so a folder's files come before
    /// those of its children.
    /// </summary>
    void RecursionFile(string path, ref List<string> filePaths)
    {
        foreach (var item in Directory.GetFiles(path))
        {
            filePaths.Add(item);
        }
        foreach (var item in Directory.GetDirectories(path))
        {
            RecursionFile(item, ref filePaths);
        }
    }
}
