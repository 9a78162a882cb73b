/*
 * Plain data classes that LitJson fills from update_version.json, one CdnInfo per channel id.
 */
using System.Collections.Generic;
using UnityEngine;

public class CdnInfo  {

    public string cid;

    public string apk_url;

    public string home_url;

    public string ext_url;

    public string content;

    public string description;
}


public class CdnInfoList
{
    public List<CdnInfo> cdninfo_list_new;
}
