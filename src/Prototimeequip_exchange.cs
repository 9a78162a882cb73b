/*
 * One timeequip_exchange.txt row: an int list, an integer type, a string list of icon names and an
 * integer.
 */
using System.Collections.Generic;
using LitJson;

// 自动生成的混装配置表数据对象


public class Prototimeequip_exchange
{
    public int id;
    public List<int> randomitem;
    public int randomitem_type;
    public List<string> iconName;
    public int mix_num;
}
