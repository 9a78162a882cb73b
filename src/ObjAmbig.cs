/// <summary>
/// Obj所对应的类型
/// </summary>
public enum ObjAmbig
{
    /// <summary>
    /// These are bit flags, with All = U3dObj | NetObj = 0x003. Test membership with &amp;.
    /// </summary>
    None  = 0x000,
    U3dObj = 0x001,
    NetObj = 0x002,
    All   = 0x003,
}
