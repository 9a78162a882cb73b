/*
 * One third_name.txt row: an integer key and its name.
 */
using LitJson;
// 自动生成的名称表数据对象


public class Protothird_name
{
    public int key;
    public string name;
}
