/*
 * Plays sounds tied to points in Animator states. Each frame, Update reads the current state of
 * layer 0. For every configured entry whose state name matches and whose normalized time has
 * reached aniTime, it plays the entry's audio through AudioManager. A set of entry indices keeps
 * an entry from playing again until its condition turns false.
 */
using UnityEngine;
using System.Collections.Generic;

public class CallAudioByAnimation : MonoBehaviour 
{
    [System.Serializable]
    public class CallAudioByAnimationModle
    {
        /// <summary>
        /// Compared with the state's normalizedTime, where 1 is the end of the first pass through
        /// the state; values above 1 wait for later loops.
        /// </summary>
        public float aniTime = 0f;
        public string stateName = string.Empty;
        public string audioName = string.Empty;
    }

    public Animator ani;
    public List<CallAudioByAnimationModle> allAudioData = new List<CallAudioByAnimationModle>();

    private AudioSource ad_source;
    private HashSet<int> playedEntries = new HashSet<int>();

	void Start () 
    {
        ad_source = GetComponent<AudioSource>();
        if (!ad_source) ad_source = gameObject.AddComponent<AudioSource>();
	}
	void Update () 
    {
		if(!ani) return;

        AnimatorStateInfo currentState = ani.GetCurrentAnimatorStateInfo(0);
        for (int i = 0; i < allAudioData.Count; i++)
        {

            // This fires once each time the condition becomes true for an entry;
            // normalizedTime keeps growing across loops, so it stays true until the state is left.
            if (currentState.IsName(allAudioData[i].stateName) && currentState.normalizedTime >= allAudioData[i].aniTime)
            {
                if (playedEntries.Add(i))
                    Singleton<AudioManager>.instance.PlayShortOnObj(gameObject, allAudioData[i].audioName, false, false);
            }
            else
            {
                playedEntries.Remove(i);
            }
        }        
	}
    public static void StopAudio(GameObject obj)//停止声音
    {
        if (obj)
        {
            CallAudioByAnimation cabAni = obj.GetComponent<CallAudioByAnimation>();
            if (cabAni)
            {
                // Stops only the AudioSource that Start found or added on this object.
                cabAni.ad_source.Stop();
            }
        }
    }
}
