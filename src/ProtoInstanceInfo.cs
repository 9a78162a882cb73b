/*
 * Plain record for an instance-table row: an id and two integer lists.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
//副本表
public class ProtoInstanceInfo
{
    public int id;		       //副本ID
    public List<int> needsave;
    public List<int> dotneedsave;
}
