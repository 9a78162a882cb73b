/*
 * Supplies notice IDs to Lua and re-lays out the notice table once content is loaded. Start
 * registers the close button and queues the panel when Stat_Day is 0 and actstate is 1. Repstion
 * stores the table and scroll view, then a coroutine repositions them after a short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NoticeScrollView : MonoBehaviour
{

    private GameObject MyTable;
    private GameObject ScrollView;

    private Dictionary<int, Protosystemnotice> DAta = new Dictionary<int, Protosystemnotice>();
    private List<int> Notice = new List<int>();
	void Start ()
    {
        GetComponent<BaseLua>().AddClick("UIAnchor/Back/Close");
        if (ioo.SeverManger.Stat_Day == 0 && ioo.SeverManger.actstate == 1)
        {
            ioo.uiManager.AddShowUIpanel(this.gameObject, 41);

        }

    }
	void Update () 
    {
	
	}

    /// <summary>
    /// 获得所有的数据
    /// </summary>
    /// <returns></returns>
    public List<int> ALLData()
    {
        // Notice is rebuilt on each call, so every key appears once.
        DAta = ioo.protoManager.Protonotice.get();
        Notice.Clear();
        foreach (KeyValuePair<int, Protosystemnotice> dAta in DAta)
        {
            Notice.Add(dAta.Key);
        }
        // The same list instance is returned on every call, so a list from an earlier call changes
        // when ALLData runs again.
        return Notice;
    }
    /// <summary>
    /// 当加载完数据后重置位置
    /// </summary>
    /// <param name="table"></param>
    /// <param name="Scrll"></param>
    public void Repstion(GameObject table,GameObject Scrll)
    {
        MyTable = table;
        ScrollView = Scrll;
        // If called again before the wait ends, both coroutines run against the latest table and
        // scroll view.
        StartCoroutine(RetTable(0.02f));
    }

    IEnumerator RetTable(float wait)
    {
        ScrollView.gameObject.SetActive(true);
        ScrollView.gameObject.transform.localPosition = new Vector3(-1821, 27, 0);
        yield return new WaitForSeconds(wait);
        // Reposition runs only after the delay, and clipOffset is reset before the view is moved
        // to its final x position.
        MyTable.gameObject.GetComponent<UITable>().Reposition();
        ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
        ScrollView.gameObject.transform.localPosition = new Vector3(821, 27, 0);
    }

}
