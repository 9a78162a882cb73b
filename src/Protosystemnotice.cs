/*
 * One row of systemnotice.txt: string and int-list columns plus an integer flag and a time string,
 * filled by ProtosystemnoticeMgr in field order.
 */
using System.Collections.Generic;
using LitJson;
// 自动生成的系统公告表数据对象


public class Protosystemnotice
{
    public int id;
    public string bigname;
    public string noticeatlas;
    public string noticeicon;
    public List<int> noticesmallname;
    public List<int> content;
    public List<int> awarftit;
    public List<int> award;
    public int important;
    public string time;
}
