/*
 * Runtime models for the level-select map. ChapterInfo groups a chapter's scene objects with its
 * LevelInfo list, and LevelInfo pairs each level's ordinary and hero data with its plain and
 * active marker objects and connecting lines. The chapter indexer keeps the selected level index
 * in PlayerPrefs and seeds it on the first read from the last enterable level. NewLevelInfo
 * carries ordinary-mode level state without scene objects.
 */
using System.Collections.Generic;
using UnityEngine;


public class ChapterInfo
{
    /// <summary>
    /// Every chapter and both modes use this one PlayerPrefs key, so the stored index is shared
    /// rather than kept per chapter or per mode.
    /// </summary>
    const  string  selectLevelIDPlayerPrefsName = "SelectLevelID";
    public CameraPathBezierAnimator lastCameraPath = null;
    public CameraPathBezierAnimator nextCameraPath = null;
    public GameObject ordinaryWardObject = null;
    public GameObject ordinaryActiveWardObject = null;
    public GameObject heroWardObject = null;
    public GameObject heroActiveWardObject = null;
    public GameObject chapterObjece = null;
    public GameObject enterChapter = null;
    public RotateAndFloat rotObject = null;
    public List<LevelInfo> level = new List<LevelInfo>();
    public GameObject levelPoint = null;
    public bool canEnter = false;
    public bool heroCanEnter = false;
    public int ID = 0;
    public int chapterID = 0;
    public bool special = false;
    public GameObject lockObject = null;
    public bool isInsufficient = true;          //是否能普通挑战
    public bool isInsufficient_Hero = true;     //是否能英雄挑战
    public Vector3 chapterUIposition = Vector3.zero;
    /// <summary>
    /// isHero matters only while the key is missing. After that, the getter returns whatever was
    /// stored, whichever mode is asked for.
    /// </summary>
    public int this[bool isHero]
    {
        get
        {
            if (!PlayerPrefs.HasKey(selectLevelIDPlayerPrefsName))
            {
                PlayerPrefs.SetInt(selectLevelIDPlayerPrefsName,GetLastActiveLevelIndex(isHero));
            }
            return PlayerPrefs.GetInt(selectLevelIDPlayerPrefsName);
        }
        set
        {
            PlayerPrefs.SetInt(selectLevelIDPlayerPrefsName, value);
        }
    }
    //获取最后一个关卡的下标 
    public int GetLastActiveLevelIndex(bool isHero)
    {
        int index = 0;
        for (int i =0;i<level.Count;i++)
        {
            if(isHero)
            {
                if(level[i].canEnterHeroLevel)
                {
                    index = i;
                }
            }
            else
            {
                if(level[i].canEnterOrdinaryLevel)
                {
                    index = i;
                }
            }
        }
        return index;
    }
    public void SetWardVisble(bool b)
    {
        // Only the plain ward object is checked, so its active counterpart must be set whenever
        // the plain one is.
        if (ordinaryWardObject)
        {
            ordinaryWardObject.SetActive(b);
            ordinaryActiveWardObject.SetActive(b);
        }
        if(heroWardObject)
        {
            heroWardObject.SetActive(b);
            heroActiveWardObject.SetActive(b);
        }
    }
    public void SetLevelVisble(bool b)
    {
        for (int i = 0; i < level.Count; i++)
        {
            // Toggles only the plain level objects, not the active or hero markers, and every
            // entry needs levelObject set.
            level[i].levelObject.SetActive(b);
        }
    }
    /// <summary>
    /// Unlike SetWardVisble, this checks nothing, so both ward objects must be set. It also hides
    /// every plain level object.
    /// </summary>
    public void ShowOrdinary()
    {
        ordinaryWardObject.SetActive(true);
        heroWardObject.SetActive(false);
        SetLevelVisble(false);
    }
}

/// <summary>
/// Holds only ordinary-mode data and progress flags, with no hero fields and no scene objects.
/// </summary>
public class NewLevelInfo
{
    public Protoinstance_level ordinary;     //关卡
    public float startCount;
    public int treasureCount;
    public bool canEnterOrdinaryLevel;
    public bool clear_boss;
    public bool passOrdinaryLevel;
    public bool isBigLevel = false;
    public List<uint> puzzle = new List<uint>();
    public bool isNewOpen;
}

public class LevelInfo
{
    public Protoinstance_level ordinary;     //关卡
    public Protoinstance_level hero;         //末日关卡
    public GameObject levelObject = null;
    public GameObject levelActiveObject = null;
    public GameObject[] nextLevelLineObject = null;
    public GameObject[] nexLevelActiveLineObject = null;
    public GameObject heroLevelObject = null;
    public GameObject heroLevelActiveObject = null;
    public GameObject[] heroNextLevelLineObject = null;
    public GameObject[] heroNextLevelActiveLineObject = null;
    public float performProgress = 0;
    public float startCount = 0;
    public int treasureCount = 0;
    public List<GameObject> numObj = new List<GameObject>();
    public bool clear_boss;
    public bool canEnterOrdinaryLevel;
    public bool canEnterHeroLevel;
    public bool passOrdinaryLevel = false;
    public bool passHeroLevel = false;
    public bool isBigLevel = false;
    public List<uint> puzzle = new List<uint>();
    /// <summary>
    /// Gives each target point the marker's own height, so every existing marker turns only around
    /// its vertical axis to face the point.
    /// </summary>
    public void ObjLookAtPoint(Transform point)
    {
        Vector3 target = point.position;
        if (levelObject != null)
        {
            target.y = levelObject.transform.position.y;
            levelObject.transform.LookAt(target);
        }
        if(levelActiveObject != null)
        {
            target.y = levelActiveObject.transform.position.y;
            levelActiveObject.transform.LookAt(target);
        }
        if(heroLevelObject != null)
        {
            target.y = heroLevelObject.transform.position.y;
            heroLevelObject.transform.LookAt(target);
        }
        if(heroLevelActiveObject != null)
        {
            target.y = heroLevelActiveObject.transform.position.y;
            heroLevelActiveObject.transform.LookAt(target);
        }
    }

    /// <summary>
    /// Null arrays and unset or destroyed entries are skipped, so partly filled line arrays are
    /// allowed.
    /// </summary>
    public void SetLineObjectActive(bool b)
    {
        if (heroNextLevelLineObject != null)
        {
            for (int i = 0; i < heroNextLevelLineObject.Length; i++)
            {
                if(heroNextLevelLineObject[i])
                    heroNextLevelLineObject[i].SetActive(b);
            }
        }
        if(heroNextLevelActiveLineObject != null)
        {
            for(int i = 0;i<heroNextLevelActiveLineObject.Length;i++)
            {
                if (heroNextLevelActiveLineObject[i])
                    heroNextLevelActiveLineObject[i].SetActive(b);
            }
        }
        if (nextLevelLineObject != null)
        {
            for (int i = 0; i < nextLevelLineObject.Length; i++)
            {
                if (nextLevelLineObject[i])
                    nextLevelLineObject[i].SetActive(b);
            }
        }
        if (nexLevelActiveLineObject != null)
        {
            for (int i = 0; i < nexLevelActiveLineObject.Length; i++)
            {
                if (nexLevelActiveLineObject[i])
                {
                    nexLevelActiveLineObject[i].SetActive(b);
                }
            }
        }
    }

    /// <summary>
    /// Picks the active marker when the level can be entered in the given mode, and the plain
    /// marker otherwise. The result is null if that marker was never set.
    /// </summary>
    public GameObject GetCurrentActiveObject(bool isHero)
    {
        GameObject go = null;
        if(isHero)
        {
            if(canEnterHeroLevel)
            {
                go = heroLevelActiveObject;
            }
            else
            {
                go = heroLevelObject;
            }
        }
        else
        {
            if (canEnterOrdinaryLevel)
            {
                go = levelActiveObject;
            }
            else
            {
                go = levelObject;
            }
        }
        return go;
    }

    /// <summary>
    /// Hides all four markers, destroys the spawned number objects and then empties the list, so a
    /// later call does not destroy them again. Finally it hides every line.
    /// </summary>
    public void HideAll()
    {
        if (levelObject)
            levelObject.SetActive(false);
        if (levelActiveObject)
            levelActiveObject.SetActive(false);
        if (heroLevelObject)
            heroLevelObject.SetActive(false);
        if (heroLevelActiveObject)
            heroLevelActiveObject.SetActive(false);
        if (numObj.Count > 0)
        {
            for (int i = 0; i < numObj.Count; i++)
            {
                GameObject.Destroy(numObj[i].gameObject);
            }
        }
        numObj.Clear();
        SetLineObjectActive(false);
    }
}
