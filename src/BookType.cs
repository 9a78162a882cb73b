/// <summary>
/// Starts at 1; zero is neither kind.
/// </summary>
public enum BookType
{
    Collect = 1,    //图鉴收集
    Record  = 2,    //图鉴记录
}
