/// <summary>
/// Flag
/// 值类型作为位标志,来提高操作效率,进行大量数据挑选时，可以用这种方式大大提供速度
/// 主要用解决快速过滤大量的对象，并根据参数来快速定位对象
/// 这也是各种数据库为什么有各种用来定位特殊数据很多的列
/// </summary>
public enum MetaOp
{    
    /// <summary>
    /// Each operation has one bit. ALL is 0x01|0x02|0x04|0x08|0x10|0x20 = 0x3F, so combine with |
    /// and test with &amp;.
    /// </summary>
    None = 0x0000,
    Add = 0x0001,  
    Sub = 0x0002,  
    Mul = 0x0004,  
    Div = 0x0008,  
    Eq  = 0x0010,  
    Neg = 0x0020,  
    ALL = 0x003F, 
}
