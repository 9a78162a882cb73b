/// <summary>
/// Copyfile config.类文件拷贝
/// </summary>
public class CopyfileConfig
{
    /// <summary>
    /// Prefab source folder under the project's Assets path.
    /// </summary>
    public static string GetCopyPath()
    {
        string copyPath = UnityEngine.Application.dataPath + "/Resources/UI/Prefabs/";
        return copyPath;

    }
    /// <summary>
    /// Export folder under Assets, ending with a slash.
    /// </summary>
    public static string GetTargetPath()
    {
        string targetPath = UnityEngine.Application.dataPath + "/AssetbundleExport/";
        return targetPath;
    }
    /// <summary>
    /// Names of the four UI subfolders.
    /// </summary>
    public static string[] GetTargetDirectoryInifo()
    {
        string[] DirectoryName = { "CommonUI", "FightUI", "MainSceneUI", "NewcomerUI" };
        return DirectoryName;
    }
}
