/*
 * One taskKB row: an id, two int lists and an integer, in column order.
 */
using System.Collections.Generic;
using LitJson;

// 自动生成的任务知识表数据对象 

public class PrototaskKB
{
    public int id;
    public List<int> needMaterials;
    public List<int> characterList;
    public int getReward;
}
