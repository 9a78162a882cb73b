// Stand-in for Unity's audio output (UnityEngine): AudioSource, AudioClip and AudioListener hold their values; nothing sounds.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, mute, playOnAwake = true;
        bool playing;
        public bool isPlaying => playing;
        public void Play() => playing = clip != null;
        public void Stop() => playing = false;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }
}
