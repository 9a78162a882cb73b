// Stand-in for Unity's audio output (UnityEngine): AudioSource, AudioClip and AudioListener hold their values; nothing sounds.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
        public int samples, channels = 1, frequency = 44100;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, time, minDistance = 1f, maxDistance = 500f, spatialBlend, panStereo;
        public bool loop, mute, playOnAwake = true, ignoreListenerVolume, ignoreListenerPause;
        public int priority = 128;
        bool playing;
        public bool isPlaying => playing;
        public void Play() => playing = clip != null;
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) => Play();
        public void Stop() => playing = false;
        public void Pause() => playing = false;
        public void UnPause() => playing = clip != null;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }
}
