using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;

using UnityEngine;

public class Copy : MonoBehaviour
{
    private static readonly string OUTER_PATH = Config.LOCAL_RES_PATH;
    private static readonly string VERSIONTXT_NAME = Config.VERSION_FILE;
    /// <summary>
    /// Ends with a slash, so file names are appended directly.
    /// </summary>
    private static readonly string INNER_PATH = Application.dataPath + "!/assets/";
    private UILabel copyFileLab;
    /// <summary>
    /// Set by the version checks; when true, the copy block in AndroidCopy runs.
    /// </summary>
    private bool whetherCoppay = false; //解压
    private float currprogress;
    private float maxprogress = 1;
    public bool WhetherCoppay { get { return whetherCoppay; } }

    /// <summary>
    /// maxprogress starts at 1, so this is 0 before copying and 1 after a skipped copy sets
    /// currprogress to 1.
    /// </summary>
    public float GetProgress { get { return currprogress / maxprogress; } }

    void Start()
    {
        // Needs a GameObject named MainPanel in the scene; the label prefab is added as its child.
        var global = GameObject.Find("MainPanel");
        var  globalGameObj = Resources.Load("prefab/CopyFileLable") as GameObject;
        copyFileLab = NGUITools.AddChild(global, globalGameObj).GetComponent<UILabel>();

        StartCoroutine(AndroidCopy(INNER_PATH, VERSIONTXT_NAME, OUTER_PATH));
    }


    /// <summary>
    /// Returns the entry lines after the header, as written in the index.
    /// </summary>
    private string[] GetSurplusFiles(string[] versionAllLine)
    {
        List<string> nofindPath = new List<string>();
        for (int i = 1; i < versionAllLine.Length; ++i)     //从第二行开始读(文件名+长度+MD5)
        {
            FileInfo file = new FileInfo(OUTER_PATH + versionAllLine[i].Split(',')[0]);
            if (file.Exists)
            {
                string fileVersion = versionAllLine[i].Split(',')[1];
            }
            nofindPath.Add(versionAllLine[i]);

        }

        return nofindPath.ToArray();
    }

    //判断是否需要检查
    void StartCheckingWhetherUpdate()
    {
        // An empty local path is treated as nothing to copy, and progress is reported as complete.
        if (string.IsNullOrEmpty(OUTER_PATH))   //如果当前资源不存在版本
        {
            currprogress = 1;
            return;
        }
        DirectoryInfo inner = new DirectoryInfo(INNER_PATH);  //内部路径
        DirectoryInfo outer = new DirectoryInfo(OUTER_PATH);  //外部路径

        FileInfo innerVersiontxtPath = new FileInfo(inner.FullName + "/" + VERSIONTXT_NAME); //首先确定内部路径下是否存在索引文件，如果不存在停止解压
        FileInfo outerVersiontxtPath = new FileInfo(outer.FullName + "/" + VERSIONTXT_NAME); //外部路径的判断

        // Without a package index nothing can be copied, so the label shows the path with Not
        // Found and progress is marked complete.
        if (!innerVersiontxtPath.Exists)    //如果内部索引文件不存在
        {
            copyFileLab.text = innerVersiontxtPath.FullName + "--->" + "Not Found";
            currprogress = 1;
            return;
        }
        else
        {
            if (!outerVersiontxtPath.Exists)//索引文件丢失
            {
                whetherCoppay = true;//拷贝索引文件
            }
        }



        // A missing local index starts StartCopy straight away; otherwise the version fields of
        // both first lines are compared.
        string[] innerAllLine = File.ReadAllLines(innerVersiontxtPath.FullName);  //索引文件内的每一行
        if (whetherCoppay)//默认不拷贝
        {
            copyFileLab.text = innerAllLine.Length + innerVersiontxtPath.FullName;
            StartCoroutine(StartCopy(inner, outer, innerAllLine));//对String进行拷贝
        }
        else
        {
            string[] outerAllLine = File.ReadAllLines(outerVersiontxtPath.FullName);

            // Example: 12 in the package against 11 locally sets whetherCoppay, while equal, older
            // or unparsable values mark progress complete.
            string innerversioninf = innerAllLine[0].Split(',')[2];                                              //索引文件第一行的版本号
            string outerversioninf = outerAllLine[0].Split(',')[2];
            long innerV = 0, outerV = 0;
            if (long.TryParse(innerversioninf, out innerV) && long.TryParse(outerversioninf, out outerV))
            {
                if (innerV > outerV)
                {
                    whetherCoppay = true;
                }
                else
                {
                    currprogress = 1;
                    return;
                }
            }
            else
            {
                currprogress = 1;
                return;
            }
        }

    }

    void OnDisable()
    {
        if (copyFileLab != null)
            NGUITools.Destroy(copyFileLab.gameObject);
    }

    /// <summary>
    /// Waits for the package index, then decides on and performs the copy within the same
    /// coroutine.
    /// </summary>
    private IEnumerator AndroidCopy(string INNERPath, string versiontxtxName, string outrPath)
    {
        var www = new WWW("jar:file://" + INNERPath + versiontxtxName);
        while (www.isDone == false)
        {
            yield return 0;
        }
        string[] allLain = www.text.Split('\n');//分割

        var outerVersiontxtPah = new FileInfo(outrPath + "/" + versiontxtxName);

        //如果要拷贝文件的路径不存在，就开始拷贝
        if (!outerVersiontxtPah.Exists)
        {
            whetherCoppay = true;
        }
        else
        {
            //确定拷贝的资源是否比当前的资源新
            var outerAllLine = File.ReadAllLines(outerVersiontxtPah.FullName.Replace('\\', '/'));

            string innerversioninf = allLain[0].Split(',')[2];       //安装包内版本
            string outerversioninf = outerAllLine[0].Split(',')[2];  //设备版本

            long innerV = 0, outerV = 0;
            // Equal, older or unparsable versions leave whetherCoppay false, so after one frame
            // the copy block below is skipped.
            if (long.TryParse(innerversioninf, out innerV) && long.TryParse(outerversioninf, out outerV))
            {
                if (innerV > outerV)
                {
                    whetherCoppay = true;
                }
                else
                {
                    currprogress = 1;
                    whetherCoppay = false;
                    yield return 0;
                }
            }
            else
            {
                currprogress = 1;
                whetherCoppay = false;
                yield return 0;
            }
        }//根据之前得到的文件覆盖数据

        if (whetherCoppay)
        {

            // The index file itself also bumps currprogress, so it is counted in place of the header line.
            maxprogress = allLain.Length; //索引文件本身占第一行的位置

            var info = new DirectoryInfo(outrPath);
            //如果外部路径目录原来就存在，就整个删除
            if (info.Exists)
            {
                // The whole local folder is removed, so no files from an older version remain.
                info.Delete(true);
            }
            info.Create();


            //索引文件
            FileStream fs = File.Create(outrPath + "/" + versiontxtxName);
            // The package index bytes become the local index, so the next run compares against
            // this version.
            fs.Write(www.bytes, 0, www.bytes.Length);
            fs.Close();
            currprogress++;

            // Example: with 4 split lines, maxprogress is 4, so after the index is written the
            // label shows 25.
            copyFileLab.text = "资源包解压进度：" + GetProgress * 100;
            yield return 0;
            for (int i = 1; i < allLain.Length; ++i)     //从第二行开始读(文件名+长度+MD5)
            {
                // Progress counts each line once it is handled, so blank lines such as a
                // trailing newline still count.
                string innerPath = INNERPath + allLain[i].Split(',')[0].Replace("StreamingAssets/", string.Empty);
                if (string.IsNullOrEmpty(allLain[i].Split(',')[0].Trim())) { currprogress++; continue; }
                // The local path uses the trimmed name, while the package path above keeps the
                // untrimmed name without its StreamingAssets/ prefix.
                string outerPath = outrPath + "/" + allLain[i].Split(',')[0].Trim();
                FileInfo finfo = new FileInfo(outerPath);
                // Creates any missing parent folders of the target file.
                finfo.Directory.Create();
                www = new WWW("jar:file://" + innerPath);//路径必须加jar：file://，安卓只能使用WWW读取安装包内的文件，readalltext读取不了
                while (www.isDone == false)
                {
                    yield return 0;
                }
                FileStream fs1 = File.Create(outerPath);
                fs1.Write(www.bytes, 0, www.bytes.Length);
                currprogress++;
                copyFileLab.text = "资源包解压进度：" + GetProgress * 100;
                fs1.Close();
                yield return 0;

            }
        }
    }

    /// <summary>
    /// File-system counterpart of the copy in AndroidCopy, started by StartCheckingWhetherUpdate.
    /// </summary>
    private IEnumerator StartCopy(DirectoryInfo inner, DirectoryInfo outer, string[] innerVersionTxt)
    {
        //如果外部路径已存在就删除
        if (outer.Exists)
        {
            outer.Delete(true);
        }
        outer.Create();

        //根据总数量设定进度条
        maxprogress = innerVersionTxt.Length;

        {
            // The index copy takes the header line's share, so after it progress is 1 divided by
            // the line count.
            File.Copy(inner.FullName + "/" + VERSIONTXT_NAME, outer.FullName + "/" + VERSIONTXT_NAME);//拷贝索引文件
            currprogress++;

            copyFileLab.text = "资源包解压进度：" + (GetProgress * 100).ToString("F1") + "%";
        }

        for (int i = 1; i < innerVersionTxt.Length; ++i)     //从第二行开始读(文件名+长度+MD5)
        {
            // The package path removes StreamingAssets from the name, while the local path keeps
            // it.
            FileInfo innerPath = new FileInfo(inner.FullName + "/" + innerVersionTxt[i].Split(',')[0].Replace("StreamingAssets", string.Empty));

            FileInfo outerPath = new FileInfo(outer.FullName + "/" + innerVersionTxt[i].Split(',')[0]);

            outerPath.Directory.Create();

            // Counted before the existence check, so missing package files still advance progress
            // and are only logged.
            currprogress++;

            copyFileLab.text = "资源包解压进度：" + (GetProgress * 100).ToString("F1") + "%";

            if (!innerPath.Exists)
            {
                Debug.Log("\"<b>" + innerPath.Name + "</b>\" file does not exist ");
                continue;
            }

            // Overwrites any file of the same name.
            innerPath.CopyTo(outerPath.FullName, true);


            yield return currprogress;
        }



    }

    /// <summary>
    /// Adds to count every file under p and its subfolders, recursively, skipping names that
    /// contain the index file name.
    /// </summary>
    private void GetFileCount(string p, ref int count)
    {
        DirectoryInfo info = new DirectoryInfo(p);
        var files = info.GetFiles();
        foreach (var item in files)
        {
            if (item.Name.Contains(VERSIONTXT_NAME))
            {

                continue;
            }
            count += 1;
        }

        var dires = info.GetDirectories();
        foreach (var item in dires)
        {
            GetFileCount(item.FullName, ref count);
        }
    }
}
