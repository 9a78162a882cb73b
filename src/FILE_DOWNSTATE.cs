/// <summary>
/// Values follow the download lifecycle: none, ready, downloading, then OK or failed.
/// </summary>
public enum FILE_DOWNSTATE
{
    STATE_NONE = 0,
    STATE_DOWN_READY = 1,  //准备下载
    STATE_DOWN_ING = 2, //正在下载
    STATE_DOWN_OK = 3, //下载成功
    STATE_DOWN_FAILED = 4,  //下载失败
}
