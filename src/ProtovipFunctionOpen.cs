/*
 * One vipFunctionOpen.txt row of three integers.
 */
using LitJson;

// 自动生成的VIP功能开启数据对象


public class ProtovipFunctionOpen
{
    public int id;
    public int vipLevel;
    public int messageBoxID;
}
