/// <summary>
/// BuffType
/// </summary>
public class BuffType
{
    //无,属性编辑器默认选中该项
    public const int Default = 0;

    //正面
    public const int Positive = 1;

    //反面
    public const int Negative = 2;

}
