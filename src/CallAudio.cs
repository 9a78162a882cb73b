/*
 * Plays a named sound after _delay seconds, either on this object or as a plain short sound, and
 * can destroy the object once playback ends.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class CallAudio : MonoBehaviour {
    public string audioName;
    public float _delay;
    public bool destroy;
    public bool distoryAudioLoop;

    bool destorySlef;

    public bool DestorySlef
    {
        get { return destorySlef; }
        set { destorySlef = value; }
    }

    // Use this for initialization
    void Start () {
        StartCoroutine(BeginPlay());
    }

    IEnumerator BeginPlay()
    {
        yield return new WaitForSeconds(_delay);
        // Only the leading run of word characters is used, so "hit_01.wav" becomes "hit_01".
        Match temp = Regex.Match(audioName, @"\w*");
        if(destroy)
        {
            ioo.audioManager.PlayShortOnObj(gameObject, temp.Value, distoryAudioLoop);

            // destorySlef has no inspector field, so it must be set through DestorySlef before the
            // delay runs out.
            if (destorySlef)
            {
                // Waits one frame before reading the AudioSource, then polls each frame until it
                // has a clip and is no longer playing.
                yield return 0;
                AudioSource source = gameObject.GetComponent<AudioSource>();
                while (source.clip == null || source.isPlaying)
                    yield return 0;
                Destroy(gameObject);
            }
        }
        else
        {
            ioo.audioManager.PlayShort(temp.Value);
        }
    
    }
}
