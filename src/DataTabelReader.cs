/*
 * Reads a data table stored as text inside an asset bundle and hands it out line by line through
 * the TextReader ReadLine method. The constructor builds the bundle path and loads the whole text
 * at once, so later reads only step through the split lines.
 */
using System;
using System.IO;
using UnityEngine;
//读取数据表的类
public class DataTabelReader : TextReader
{
    private string dataTabelBundlePath = string.Empty;
    private string[] allLine;
    private int index = 0;
    private char[] splitString = new char[] { '\n' };
    /// <summary>
    /// Only the file name is used, so Tables/Hero.txt becomes Hero.u3d under the data table folder;
    /// when no split characters are given, lines split on newline.
    /// </summary>
    public DataTabelReader(string dataTabelBundleName, params char[] splitString)
    {
        this.dataTabelBundlePath = ResourceManager.path + "/" + AssetType.DataTabel + "/" + AssetExtension.txt + "/";
        FileInfo isInStreamingAssets = new FileInfo(dataTabelBundleName);
        this.dataTabelBundlePath += Path.GetFileNameWithoutExtension(isInStreamingAssets.Name) + ".u3d";

        if (splitString.Length != 0)
            this.splitString = splitString;
        Initialize();
    }

    private void Initialize()
    {
        if (string.IsNullOrEmpty(dataTabelBundlePath)) return;
        AssetBundle bundle = null;
        if (Config.isEncryption)
        {
            // When Config.isEncryption is set, the file bytes pass through EncryptionCode.deCode
            // before the bundle is built.
            bundle = AssetBundle.CreateFromMemoryImmediate(EncryptionCode.deCode(File.ReadAllBytes(dataTabelBundlePath), 47));
        }
        else
        {
            bundle = AssetBundle.CreateFromMemoryImmediate(File.ReadAllBytes(dataTabelBundlePath));
        }

        string tempContent = bundle.mainAsset.ToString();

        allLine = tempContent.Split(splitString);
        // Unloading with true also frees the loaded assets; the text has already been split.
        bundle.Unload(true);
        tempContent = null;
        bundle = null;

    }
    public override string ReadLine()
    {
        if (allLine == null) return null;
        if (index == allLine.Length) return null;
        string tempValue = allLine[index];
        index++;
        // An empty line returns null just like the end does, so a caller reading until null stops
        // there.
        if (string.IsNullOrEmpty(tempValue)) return null;
        return tempValue;
    }
}
