/*
 * Returns Unity's persistent data directory, writable per platform and kept between runs.
 */
using UnityEngine;

public static class MyDataPath
{
    /// <summary>
    /// 缓存资源路径
    /// </summary>
    /// <returns></returns>
    public static string GetDataPath()
    {
        return Application.persistentDataPath;
    }
}
