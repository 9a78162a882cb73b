/*
 * Plays audioName each time OnClick is received, trimming the name and choosing between on-object
 * and plain playback as CallAudio does, but ignoring _delay.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class OnClickCallAudio : MonoBehaviour {
    public string audioName;
    public float _delay;
    public bool destroy;
    public bool distoryAudioLoop;

    void OnClick()
    {
        BeginPlay();
    }

    void BeginPlay()
    {
        Match temp = Regex.Match(audioName, @"\w*");
        if (destroy)
            ioo.audioManager.PlayShortOnObj(gameObject, temp.Value, distoryAudioLoop);
        else
            ioo.audioManager.PlayShort(temp.Value);
    }
}
