/*
 * Plays game audio on three channels: background music, short effects and voice. Each channel has
 * a volume, a mute flag and a volume saved while muted. Awake adds one AudioSource per channel to
 * this GameObject, and Init reads stored music and sound volumes from PlayerPrefs. Effects and
 * voice can also play on AudioSources attached to other GameObjects; those sources are tracked in
 * two lists so that volume changes and scene clears reach them. Clips arrive either as AudioClip
 * arguments or by name through ResourceManager, loaded on the spot for the shared sources and
 * through a callback for the background and per-object sources.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : Singleton<AudioManager>, IManagerBase {
    #region variables

    //播放器

    #region PlayAudio Wrapper

    public AudioSource ShortAudio {
        // Returns the shared effects source, the same object PlayShort plays on and returns; it is
        // null until Awake has run.
        get { return _shortAudio; }
    }

    #endregion

    /// <summary>
    /// These channel sources are created in Awake, and the shared play and Adjust methods use them
    /// without null checks, so Awake must run before any of those calls.
    /// </summary>
    private AudioSource _shortAudio = null;
    private AudioSource _voicAudioSource = null;
    private AudioSource _backGroundAudio = null;
    /// <summary>
    /// Sources on other GameObjects that played effects or voice. Entries turn null once their
    /// GameObject is destroyed, and a source can be listed more than once if it is played again
    /// while still playing.
    /// </summary>
    private List<AudioSource> _shourtOnObject = new List<AudioSource>();
    private List<AudioSource> _voicOnObject = new List<AudioSource>();

    #region Property

    /// <summary>
    /// The Adjust methods clamp any volume they store to 0..1; Init may overwrite the first two
    /// values from PlayerPrefs.
    /// </summary>
    private float _currentBackgroundVolume = 1;
    private float _currentShortVolume = 0.5f;
    private float _currentVoiceVolume = 0.5f;

    //是否静音  
    public bool _mute = false;
    /// <summary>
    /// Changing these flags through BackGroundMute, ShortMute and VoicMute, rather than setting
    /// them directly, keeps the saved volumes below in step; _mute above is the global switch that
    /// Mute sets and the play methods check.
    /// </summary>
    public bool _backgroundMute = false;
    public bool _shortMute = false;
    public bool _voiceMute = false;

    /// <summary>
    /// Each holds the volume its channel had when it went from unmuted to muted. Example: short
    /// volume 0.5, ShortMute(true) saves 0.5 and sets 0; a second ShortMute(true) keeps 0.5;
    /// ShortMute(false) sets 0.5 back.
    /// </summary>
    private float _muteBackgroundVolume;
    private float _muteShortVolume;
    private float _muteVoiceVolume;

    /// <summary>
    /// Setting goes through AdjustBackgroundVolume, so a value such as 1.4 is stored as 1 and
    /// applied to the background source at once.
    /// </summary>
    public float currentBackgroundVolume {
        get { return _currentBackgroundVolume; }
        set { AdjustBackgroundVolume(value); }
    }

    /// <summary>
    /// Setting clamps the value and also updates every live tracked per-object effect source.
    /// </summary>
    public float currentShortVolume {
        get { return _currentShortVolume; }
        set { AdjustShortVolume(value); }
    }

    /// <summary>
    /// Setting clamps the value and also updates every live tracked per-object voice source.
    /// </summary>
    public float currentVoiceVolume {
        get { return _currentVoiceVolume; }
        set { AdjustVoiceVolume(value); }
    }

    /// <summary>
    /// The setters run the channel's mute method, which saves or restores the volume; the getters
    /// only read the flags.
    /// </summary>
    public bool muteBackgroundVolume {
        get { return _backgroundMute; }
        set { BackGroundMute(value); }
    }

    public bool muteShortVolume {
        get { return _shortMute; }
        set { ShortMute(value); }
    }

    public bool mutetVoiceVolume {
        get { return _voiceMute; }
        set { VoicMute(value); }
    }

    #endregion

    #endregion

    #region lift cycle

    void Awake() {
        // Sets the singleton instance directly, so other code can reach this manager as soon as it
        // has woken.
        _instance = this;

        // Each channel gets its own AudioSource, so stopping one or changing its volume leaves the
        // other two alone.
        _backGroundAudio = gameObject.AddComponent<AudioSource>();
        _shortAudio = gameObject.AddComponent<AudioSource>();
        _voicAudioSource = gameObject.AddComponent<AudioSource>();

        _backGroundAudio.playOnAwake = false;
        _shortAudio.playOnAwake = false;

        // Init runs after the sources exist but only sets the stored volume fields; the sources
        // take those volumes when a play method assigns one.
        Init();
    }

    /// <summary>
    /// Acts on whatever clip is already assigned to the background source; the null check covers
    /// calls made before Awake or after the source is gone.
    /// </summary>
    public void StopBackGround() {
        if (_backGroundAudio) {
            _backGroundAudio.Stop();
        }
    }

    /// <summary>
    /// Replays the assigned background clip without reloading it and without checking the global
    /// mute flag.
    /// </summary>
    public void PlayBackGround() {
        if (_backGroundAudio) {
            _backGroundAudio.Play();
        }
    }

    #endregion

    #region Init coderoot

    /// <summary>
    /// When a key is missing, the field default stays (1 for background, 0.5 for short). The voice
    /// volume and the mute flags are not read here.
    /// </summary>
    private void Init() {

        bool hasMusicKey = PlayerPrefs.HasKey("music");
        bool hasSoundKey = PlayerPrefs.HasKey("sound");

        if (hasMusicKey) {
            var musicValue = PlayerPrefs.GetFloat("music");
            _currentBackgroundVolume = musicValue;
        }
        if (hasSoundKey) {
            var soundValue = PlayerPrefs.GetFloat("sound");
            _currentShortVolume = soundValue;
        }
    }

    #endregion

    #region event

    //注册事件
    private void OnEnable() {
        // Subscribing in OnEnable and unsubscribing in OnDisable keeps the static event from
        // calling into a disabled manager.
        SceneManager.onSceneClear += ScenelClera;
    }

    //注销事件
    private void OnDisable() {
        SceneManager.onSceneClear -= ScenelClera;
    }

    //清理场景事件方法
    private void ScenelClera(int sceneID, int chunkId) {
        // The scene and chunk IDs are not used. Every clear stops the background and shared effect
        // sources, while the shared voice source is left as it is.
        if (_backGroundAudio != null) {
            _backGroundAudio.Stop();
        }
        if (_shortAudio != null) {
            _shortAudio.Stop();
        }
        // Destroys each tracked source component and removes it; i-- is needed because removal
        // shifts the next item into slot i. Example: [a, b] at i = 0 removes a, giving [b], and i
        // returns to 0 so b is handled. Null entries are skipped and stay in the list.
        for (int i = 0; i < _shourtOnObject.Count; i++) {
            if (_shourtOnObject[i] != null) {
                GameObject.Destroy(_shourtOnObject[i]);
                _shourtOnObject.Remove(_shourtOnObject[i]);
                i--;
            }
        }
        for (int i = 0; i < _voicOnObject.Count; i++) {
            if (_voicOnObject[i] != null) {
                GameObject.Destroy(_voicOnObject[i]);
                _voicOnObject.Remove(_voicOnObject[i]);
                i--;
            }
        }

        // Releases loaded audio assets only after the sources that used them have been stopped or
        // destroyed.
        ResourceManager.instance.DestoryAsset(AssetType.Audio);
    }

    #endregion

    #region Player Method

    /// <summary>  
    /// 音效  
    /// </summary>  
    /// <param name="audoiName">  
    /// 音效名称  
    /// </param>  
    /// <param name="breakLast">  
    /// 是否打断上一次播放  
    /// </param>  
    public AudioSource PlayShort(string audoiName, bool breakLast = false, bool loop = false) {
        // Returns null at once while globally muted, without touching the shared source.
        if (_mute) {
            return null;
        }
        if (!string.IsNullOrEmpty(audoiName)) {
            // Loads the named clip within this call, so it can play straight away. breakLast stops
            // the shared source even when the load then returns null.
            AssetBundle object_asset = ResourceManager.instance.AddAssetOnMainThread(audoiName, AssetType.Audio, AssetExtension.wav);

            if (breakLast) {
                _shortAudio.Stop();
            }

            if (object_asset != null) {
                // A one-shot layers over anything already sounding on the shared source and leaves
                // its clip unchanged. The looped path replaces the clip and restarts the source,
                // which cuts off a previously looped clip.
                if (!loop) {
                    _shortAudio.volume = _currentShortVolume;
                    _shortAudio.loop = loop;
                    _shortAudio.volume = _currentShortVolume;
                    _shortAudio.PlayOneShot((AudioClip)object_asset.mainAsset);
                } else {
                    _shortAudio.clip = (AudioClip)object_asset.mainAsset;
                    _shortAudio.loop = loop;
                    _shortAudio.volume = _currentShortVolume;
                    _shortAudio.Play();
                }
                // Returns the same shared source every time. It returns null when muted, when the
                // name is empty, or when no asset was found.
                return _shortAudio;
            }
        }
        return null;
    }

    /// <summary>
    /// 音效
    /// </summary>
    /// <param name="clip"> 音效 </param>
    /// <param name="breakLast"> 是否停止上一次音效 </param>
    public void PlayShort(AudioClip clip, bool breakLast = false, bool loop = false) {
        if (_mute) {
            return;
        }

        if (clip != null) {

            if (breakLast) {
                _shortAudio.Stop();
            }

            // Makes the same one-shot or loop choice as the name overload, but without loading
            // anything and without returning the source.
            if (clip != null && !loop) {
                _shortAudio.volume = _currentShortVolume;
                _shortAudio.loop = loop;
                _shortAudio.PlayOneShot(clip);
            }
            else {
                _shortAudio.clip = clip;
                _shortAudio.loop = loop;
                _shortAudio.volume = _currentShortVolume;
                _shortAudio.Play();
            }
        }
    }

    public void PlayShortOnObj(GameObject obj, string audoiName, bool loop = false, bool breakLast = false) {
        if (_mute) {
            return;
        }
        if (!string.IsNullOrEmpty(audoiName) && obj != null) {
            if (breakLast) {
                // breakLast stops every tracked per-object effect source on any GameObject, not
                // just the sources on obj.
                _shourtOnObject.ForEach((x) => {
                    if (x != null) {
                        x.Stop();
                    }
                });
            }

            // Drops destroyed and finished sources before adding the new one, so idle entries do
            // not pile up; sources just stopped by breakLast are dropped here too.
            _shourtOnObject.RemoveAll((x) => x == null || !x.isPlaying);

            // Reuses any existing AudioSource on obj, whatever it was used for, or adds one; the
            // source is chosen before the load callback runs.
            var source = obj.GetComponent<AudioSource>();
            source = source == null ? obj.AddComponent<AudioSource>() : source;

            ResourceManager.instance.AddAsset(audoiName, AssetType.Audio, AssetExtension.wav, (_asser, _obj) => {
                // If obj has been destroyed by the time the callback runs, Unity's == null check
                // is true and nothing plays or is tracked.
                if (obj == null) {
                    return;
                }

                if (!loop) {
                    source.loop = loop;
                    source.volume = _currentShortVolume;
                    source.PlayOneShot((AudioClip)_obj);
                    _shourtOnObject.Add(source);
                }
                else {
                    source.clip = (AudioClip)_obj;
                    source.loop = loop;
                    source.volume = _currentShortVolume;
                    source.Play();
                    _shourtOnObject.Add(source);
                }
            });
        }
    }

    public void PlayShortOnObj(GameObject obj, AudioClip clip, bool loop = false, bool breakLast = false) {
        if (_mute) {
            return;
        }
        if (clip != null && obj != null) {
            if (breakLast) {
                _shourtOnObject.ForEach((x) => {
                    if (x != null) {
                        x.Stop();
                    }
                });
            }

            // Follows the same steps as the name overload, except that the clip plays straight
            // away with no load callback.
            _shourtOnObject.RemoveAll((x) => x == null || !x.isPlaying);

            var source = obj.GetComponent<AudioSource>();
            source = source == null ? obj.AddComponent<AudioSource>() : source;

            if (!loop) {
                source.loop = loop;
                source.volume = _currentShortVolume;
                source.PlayOneShot(clip);
                _shourtOnObject.Add(source);
            }
            else {
                source.clip = clip;
                source.loop = loop;
                source.volume = _currentShortVolume;
                source.Play();
                _shourtOnObject.Add(source);
            }
        }
    }

    /// <summary>
    /// All sound mute.
    /// </summary>
    /// <param name="ismute"></param>
    public void Mute(bool ismute) {
        // Besides setting the flag that makes PlayShort, PlayShortOnObj, PlayVoic, PlayVoicOnObj
        // and PlayBackGround(string) return early, this mutes or unmutes all three channel
        // volumes; sources already playing keep playing at volume 0.
        _mute = ismute;
        BackGroundMute(ismute);
        ShortMute(ismute);
        VoicMute(ismute);
    }

    /// <summary>
    /// 背景音静音
    /// </summary>
    /// <param name="ismute"></param>
    /// <returns></returns>
    public float BackGroundMute(bool ismute) {
        // Compares against the previous flag so that only a real change from unmuted to muted
        // saves the volume. Returns the background volume after the change, which is 0 when muted.
        bool wasMute = _backgroundMute;
        _backgroundMute = ismute;

        if (ismute) {
            // The current volume is saved before it is forced to 0, so unmuting can restore it;
            // muting again while already muted keeps the saved volume.
            if (!wasMute) {
                _muteBackgroundVolume = _currentBackgroundVolume;
            }
            currentBackgroundVolume = 0;
        }
        else if (wasMute) {
            // Only a muted channel restores its saved volume; otherwise the volume is left as is.
            currentBackgroundVolume = _muteBackgroundVolume;
        }
        return currentBackgroundVolume;
    }

    /// <summary>
    /// 短效音静音
    /// </summary>
    /// <param name="ismute"></param>
    /// <returns></returns>
    public float ShortMute(bool ismute) {
        // Uses the same save-and-restore steps as BackGroundMute. Setting currentShortVolume also
        // zeroes or restores every live tracked per-object effect source.
        bool wasMute = _shortMute;
        _shortMute = ismute;

        if (ismute) {
            if (!wasMute) {
                _muteShortVolume = _currentShortVolume;
            }
            currentShortVolume = 0;
        }
        else if (wasMute) {
            currentShortVolume = _muteShortVolume;
        }
        return currentShortVolume;
    }

    /// <summary>
    /// 语音静音
    /// </summary>
    /// <param name="ismute"></param>
    /// <returns></returns>
    public float VoicMute(bool ismute) {
        // Uses the same save-and-restore steps as BackGroundMute. Setting currentVoiceVolume also
        // reaches every live tracked per-object voice source.
        bool wasMute = _voiceMute;
        _voiceMute = ismute;

        if (ismute) {
            if (!wasMute) {
                _muteVoiceVolume = _currentVoiceVolume;
            }
            currentVoiceVolume = 0;
        }
        else if (wasMute) {
            currentVoiceVolume = _muteVoiceVolume;
        }
        return currentVoiceVolume;
    }

    /// <summary>
    /// Holds the most recent background track requested by name. It is set before the load, so it
    /// holds the name even before the clip has arrived.
    /// </summary>
    private string lastBgm = string.Empty;

    /// <summary>
    ///背景音  
    /// </summary>
    /// <param name="audoiName">  
    /// 音效名称  
    /// </param>  
    public void PlayBackGround(string audoiName, bool isLoop = true) {
        // While globally muted the request is dropped entirely; unmuting later does not start this
        // track.
        if (_mute) {
            return;
        }
        if (!string.IsNullOrEmpty(audoiName)) {
            lastBgm = audoiName;
            // Background tracks load as ogg, while effects and voice load as wav. When the
            // callback runs, its clip replaces whatever was playing; an object that is not an
            // AudioClip becomes null through as.
            ResourceManager.instance.AddAsset(audoiName, AssetType.Audio, AssetExtension.ogg, (_asset, _obj) => {
                AudioClip clip = _obj as AudioClip;
                _backGroundAudio.clip = clip;
                _backGroundAudio.volume = _currentBackgroundVolume;
                _backGroundAudio.Play();
                _backGroundAudio.loop = isLoop;
            });
        }
    }

    /// <summary>  
    /// BGA播放  
    /// </summary>  
    /// <param name="audioName">BGA名称</param>  
    public void PlayBackground_Local(string audioName, bool isLoop = true) {
        // Loads synchronously from Resources (for "menu" the path is UI/UILocal/menu) and skips
        // the global mute check; a missing or non-clip asset leaves the clip null.
        string url = "UI/UILocal/";
        url += audioName;
        AudioClip a = Resources.Load(url) as AudioClip;
        _backGroundAudio.clip = a;
        _backGroundAudio.volume = _currentBackgroundVolume;
        _backGroundAudio.Play();
        _backGroundAudio.loop = isLoop;
    }


    /// <summary>  
    /// 语音 
    /// </summary>  
    /// <param name="audoiName">  
    /// 语音名称  
    /// </param>  
    public void PlayVoic(string audoiName, bool breakLast = false, bool loop = false) {
        if (_mute) {
            return;
        }
        if (!string.IsNullOrEmpty(audoiName)) {

            // Loads the clip within this call like PlayShort(string), but returns nothing.
            // breakLast stops the shared voice source before it is known whether the clip exists.
            AssetBundle object_asset = ResourceManager.instance.AddAssetOnMainThread(audoiName, AssetType.Audio, AssetExtension.wav );

            if (breakLast) {
                _voicAudioSource.Stop();
            }

            if (object_asset != null) {
                if (!loop) {
                    // This overload plays voice lines at the voice volume, like the AudioClip
                    // overload.
                    _voicAudioSource.volume = _currentVoiceVolume;
                    _voicAudioSource.loop = loop;
                    _voicAudioSource.PlayOneShot((AudioClip)object_asset.mainAsset);
                }
                else {
                    _voicAudioSource.volume = _currentVoiceVolume;
                    _voicAudioSource.loop = loop;
                    _voicAudioSource.clip = (AudioClip)object_asset.mainAsset;
                    _voicAudioSource.Play();
                }
            }
        }
    }

    /// <summary>
    /// 语音
    /// </summary>
    /// <param name="clip"> 语音 clip </param>
    /// <param name="breakLast"> 是否停止上一次语音 </param>
    public void PlayVoic(AudioClip clip, bool breakLast = false, bool loop = false) {
        if (_mute) {
            return;
        }
        if (clip != null) {

            if (breakLast) {
                _voicAudioSource.Stop();
            }

            // One-shots layer on the shared voice source; the looped path swaps its clip and
            // restarts it.
            if (!loop) {
                _voicAudioSource.volume = _currentVoiceVolume;
                _voicAudioSource.loop = loop;
                _voicAudioSource.PlayOneShot(clip);
            }
            else {
                _voicAudioSource.volume = _currentVoiceVolume;
                _voicAudioSource.loop = loop;
                _voicAudioSource.clip = clip;
                _voicAudioSource.Play();
            }
        }
    }

    public void PlayVoicOnObj(GameObject obj, string audoiName, bool loop = false, bool breakLast = false) {
        if (_mute) {
            return;
        }
        if (!string.IsNullOrEmpty(audoiName) && obj != null) {
            if (breakLast) {
                // Unlike the effect version, breakLast destroys every tracked voice AudioSource
                // component on any GameObject instead of stopping it; RemoveAll drops those
                // sources from the list, and null entries stay.
                _voicOnObject.RemoveAll((x) => {
                    if (x != null) {
                        GameObject.Destroy(x);
                        return true;
                    }
                    return false;
                });
            }

            // Drops live sources that have finished. Unlike the effect version, null entries are
            // kept here.
            _voicOnObject.RemoveAll((x) => x != null && !x.isPlaying);

            ResourceManager.instance.AddAsset(audoiName, AssetType.Audio, AssetExtension.wav, (_asser, _obj) => {
                // The source on obj is looked up or added inside the callback, that is, only after
                // the load.
                var source = obj.GetComponent<AudioSource>();
                source = source == null ? obj.AddComponent<AudioSource>() : source;

                if (!loop) {
                    source.volume = _currentVoiceVolume;
                    source.loop = loop;
                    source.PlayOneShot((AudioClip)_obj);
                }
                else {
                    source.volume = _currentVoiceVolume;
                    source.loop = loop;
                    source.clip = (AudioClip)_obj;
                    source.Play();
                }
                // Every call adds the source, even a reused one that is still listed.
                _voicOnObject.Add(source);
            });
        }
    }

    /// <summary>
    /// Follows the same steps as the name overload, but the source is found or added on obj right
    /// away and plays with no load callback.
    /// </summary>
    public void PlayVoicOnObj(GameObject obj, AudioClip clip, bool loop = false, bool breakLast = false) {
        if (_mute) {
            return;
        }
        if (clip != null && obj != null) {
            if (breakLast) {
                _voicOnObject.RemoveAll((x) => {
                    if (x != null) {
                        GameObject.Destroy(x);
                        return true;
                    }
                    return false;
                });
            }

            _voicOnObject.RemoveAll((x) => x != null && !x.isPlaying);

            var source = obj.GetComponent<AudioSource>();
            source = source == null ? obj.AddComponent<AudioSource>() : source;

            if (!loop) {
                source.volume = _currentVoiceVolume;
                source.loop = loop;
                source.PlayOneShot(clip);
            }
            else {
                source.volume = _currentVoiceVolume;
                source.loop = loop;
                source.clip = clip;
                source.Play();
            }
            _voicOnObject.Add(source);
        }
    }

    #endregion

    #region Adjust Volume
    //调整音量
    /// <summary>
    /// 调整背景音乐音量
    /// </summary>
    /// <param name="volume">音量</param>
    public void AdjustBackgroundVolume(float volume) {
        // Clamps before storing and applying, so 1.3 becomes 1 and -0.2 becomes 0.
        float vol = volume;
        vol = Mathf.Clamp(vol, 0, 1);
        _currentBackgroundVolume = vol;
        _backGroundAudio.volume = vol;
    }

    /// <summary>
    /// 调整短音乐音量
    /// </summary>
    /// <param name="volume">音量</param>
    public void AdjustShortVolume(float volume) {
        // Also applies the clamped value to every live tracked per-object effect source, so
        // objects playing effects follow the channel volume.
        float vol = volume;
        vol = Mathf.Clamp(vol, 0, 1);
        _currentShortVolume = vol;
        _shortAudio.volume = vol;
        _shourtOnObject.ForEach((x) => {
            if (x != null) {
                x.volume = vol;
            }
        });
    }

    /// <summary>
    /// 调整语音音量
    /// </summary>
    /// <param name="volume">音量</param>
    public void AdjustVoiceVolume(float volume) {
        // Also applies the clamped value to every live tracked per-object voice source.
        float vol = volume;
        vol = Mathf.Clamp(vol, 0, 1);
        _currentVoiceVolume = vol;
        _voicAudioSource.volume = vol;
        _voicOnObject.ForEach((x) => {
            if (x != null) {
                x.volume = vol;
            }
        });
    }
    #endregion

    /// <summary>
    /// Leaves all state as it is: volumes, mute flags and tracked lists are not reset.
    /// </summary>
    public void reset() { }
}

/// <summary>
/// Codes for the manager's three channels. Because they are plain int constants, any integer can be
/// passed where one of them is expected.
/// </summary>
public class PlayAudioType {

    public const int Short = 0;

    public const int BackGround = 1;

    public const int Voic = 2;
}
