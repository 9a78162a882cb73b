/// <summary>
/// 加载的类型
/// </summary>
public enum LoadingType
{
    /// <summary>
    /// Numbering starts at 1, so default(LoadingType), which is 0, matches no member.
    /// </summary>
    DownLoading = 1,
    LoadingAssetBundle = 2,
    UnZipResource = 3,
    DownLoadAPK = 4,
}
