/// <summary>Progress of the resource version check and download.</summary>
public enum VERSION_STATE
{
    VERSION_TXT_DOWN,
    VERSION_TXT_DOWN_ERROR,
    VERSION_IS_NEWEST,
    VERSION_DOWN_COMPLETE,
}

/// <summary>Whether a Version was read from the local or the server version file.</summary>
public enum VERSION_TYPE
{
    LOCAL_VERSION,
    SERVER_VERSION,
}

public class UINameConst
{
    public const string panelLocalBox = "panelLocalBox";
}
