/*
 * One up_grade_price.txt row, keyed by a string id, with a float price.
 */
using LitJson;

// 自动生成的vip提升表数据对象


public class Protoup_grade_price
{
    public string id;
    public string name;
    public float price;
}
