/*
 * Keeps a duplicate-free list of integer IDs taken from the names of colliders overlapping this
 * trigger. Entering or staying adds an ID, leaving removes it, and names that are not integers are
 * ignored. RefreshAttrLabels hands that list to PanelAttrLabelsHolder when its instance exists.
 * The static instance points at whichever component ran Awake last.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 检测
/// </summary>
public class TriggerBoxAttrLabel : MonoBehaviour {
    private const float _TIME_STEP = 0.2f;
    private static TriggerBoxAttrLabel _instance = null;

    private float _timeCounter = 0.0f;

    private List<int> _ListStoneIDs = new List<int>();  //宝石

    public TriggerBoxAttrLabel()
    {
    }

    public static TriggerBoxAttrLabel instance
    {
        get 
        {
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
      
    }
	/// <summary>
	/// 触发碰撞
	/// </summary>
	/// <param name="obj"></param>
    void OnTriggerEnter(Collider obj)
    {
        string stone = obj.gameObject.name;
        int id;
        bool isNu = int.TryParse(stone, out id);
        if (isNu)
        {
            bool isExit = false;
            foreach(int i in _ListStoneIDs)
            {
                if (i == id)
                    isExit = true;
            }
            if (!isExit)
                _ListStoneIDs.Add(id);
       
        }
    }

    /// <summary>
    /// Adding on Stay as well recovers an ID whose Enter was not seen. It also re-adds an ID that
    /// was removed when one of two same-named colliders left while the other still overlaps.
    /// </summary>
    void OnTriggerStay(Collider obj)
    {
        string stone = obj.gameObject.name;
        int id;
        bool isNu = int.TryParse(stone, out id);
        if (isNu)
        {
            bool isExit = false;
            foreach (int i in _ListStoneIDs)
            {
                if (i == id)
                    isExit = true;
            }
            if(!isExit)
                _ListStoneIDs.Add(id);
        }
    }

    void OnTriggerExit(Collider obj)
    {
        string stone = obj.gameObject.name;
        int id;
        bool isNu = int.TryParse(stone, out id);
        if (isNu)
        {
            bool isExit = false;
            foreach (int i in _ListStoneIDs)
            {
                if (i == id)
                    isExit = true;
            }
            if (isExit)
                _ListStoneIDs.Remove(id);
        }
    }

    public void RefreshAttrLabels()
    {
        if (PanelAttrLabelsHolder.instance == null)
        {
            return;
        }
        // Passes the live list rather than a copy, so later trigger changes alter the same list
        // the holder received.
        PanelAttrLabelsHolder.instance.ShowAttrLabels(_ListStoneIDs);
    }

}
