/*
 * Holds device thresholds and static disk figures, and answers whether a resource download may
 * proceed and whether the device has enough memory; isDowload_disk reads disk_surplus_space as
 * last assigned.
 */
using UnityEngine;

public class _SystemInfo
{
    /// <summary>
    /// 资源下载需要磁盘空间（600M）
    /// </summary>
    public const float need_disk_space = 600;

    /// <summary>
    /// IOS需求最低内存
    /// </summary>
    public const int iOS_MinMemory = 300;

    /// <summary>
    /// Android 最低内存设备要求
    /// </summary>
    public const int Android_MinMemory = 700;


    public static float sdcard_max_space = 0;
    public static float sdcard_surplus_space;

    public static float disk_max_space;
    public static float disk_surplus_space;

    public _SystemInfo()
    {
    }
    /// <summary>
    /// 是否可以下载
    /// </summary>
    public static bool isDowload_disk
    {
        get
        {
            // A surplus of zero or below, including the default 0 before any assignment, allows
            // the download; otherwise it must exceed 600, so exactly 600 gives false.
            if (disk_surplus_space <= 0)
                return true;

            return (disk_surplus_space) > need_disk_space;
        }
    }

    /// <summary>
    /// 内存大小判断
    /// </summary>
    public static bool CheckMemory
    {
        get
        {
            // systemMemorySize is in megabytes, so a device reporting 1100 passes and 1099 fails.
            return SystemInfo.systemMemorySize >= 1100;
        }
    }
}
