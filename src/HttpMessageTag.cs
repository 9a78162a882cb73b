/// <summary>
/// Carries one POST's URL, message id and unframed payload so a failed send can be repeated
/// unchanged.
/// </summary>
public class HttpMessageTag
{
    public string Url;
    public ushort Msgid;
    public byte[] MsgBin;

    public HttpMessageTag( string _Url, ushort _Msgid, byte[] _MsgBin )
    {
        Url = _Url;
        Msgid = _Msgid;
        MsgBin = _MsgBin;
    }

    ~HttpMessageTag()
    {

    }
}
