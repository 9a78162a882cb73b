// Stand-in for Unity's animation (UnityEngine): Animator, Animation, clips and events. No blending and no
// state machine: a state is entered by Play/CrossFade, by a trigger of its name or a bool of its name set
// true (set false, the state before it returns). Time advances by deltaTime*speed; normalizedTime =
// time/length (clip length from the override controller's clip of the state's name, else 1 s); a clip's
// AnimationEvents are sent to the GameObject by name as their time passes (each loop only for Loop clips).
// A state loops if its clip's wrapMode is Loop, PingPong or ClampForever or its name says it is held (contains
// idle, Idle, ide, walk, run, loop, death, dead or weak); any other state is one-shot: once its time reaches its
// length the Animator goes back, as a controller's exit transition does, to the state it came from if that state's bool
// is still set (walk, death...), else to its idle state: the last state with idle, Idle or ide in its name entered by
// Play, CrossFade or a bool ("idle" if none; a trigger's state does not count). A trigger is used up as it is set.
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public enum AnimatorCullingMode { AlwaysAnimate = 0, BasedOnRenderers = 1, CullUpdateTransforms = 1, CullCompletely = 2 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
        public float floatParameter;
        public string stringParameter;
        public Object objectReferenceParameter;
        public SendMessageOptions messageOptions;

        internal static void Fire(GameObject g, AnimationClip clip, float from, float to)
        {
            if (clip == null || clip.evs.Count == 0 || to <= from) return;
            float len = clip.length > 0 ? clip.length : 1f;
            foreach (var e in clip.events)
            {
                if (clip.wrapMode != WrapMode.Loop) { if (from < e.time && e.time <= to || from == 0 && e.time == 0) e.Send(g); continue; }
                for (float k = (float)Math.Floor(from / len); k * len + e.time <= to; k++)
                    if (k * len + e.time > from || from == 0 && e.time == 0) e.Send(g);
            }
        }
        /// <summary>
        /// messageOptions is not read: a missing receiver is passed over quietly, whereas Unity
        /// logs an error for an animation event with no receiver.
        /// </summary>
        void Send(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.comps.ToArray())
            {
                if (c.dead || !(c is MonoBehaviour)) continue;
                var m = Host.Method(c.GetType(), functionName, true);
                if (m == null) continue;
                var ps = m.GetParameters();
                object a = ps.Length == 0 ? null : ps[0].ParameterType == typeof(int) ? intParameter : ps[0].ParameterType == typeof(float) ? floatParameter
                    : ps[0].ParameterType == typeof(string) ? stringParameter : ps[0].ParameterType == typeof(AnimationEvent) ? this : (object)objectReferenceParameter;
                Host.Call(c, functionName, a, ps.Length == 1);
            }
        }
    }

    public class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> evs = new List<AnimationEvent>();
        public AnimationEvent[] events { get { return evs.ToArray(); } set { evs.Clear(); evs.AddRange(value); } }
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public void AddEvent(AnimationEvent evt) { evs.Add(evt); evs.Sort((a, b) => a.time.CompareTo(b.time)); }
    }

    public class RuntimeAnimatorController : Object
    {
        /// <summary>
        /// Always empty, even when an override controller holds clips, whereas Unity lists the
        /// clips the controller uses.
        /// </summary>
        public AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
    }
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClip this[string name]
        {
            get { return clips.TryGetValue(name, out var c) ? c : (runtimeAnimatorController as AnimatorOverrideController)?[name]; }
            set { clips[name] = value; }
        }
    }
    public class Avatar : Object { public bool isValid { get { return true; } } }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        public int nameHash { get { return Animator.StringToHash(state ?? ""); } }
        public int shortNameHash { get { return nameHash; } }
        public bool loop { get; internal set; }
        public bool IsName(string name) { return state != null && (name == state || name.EndsWith("." + state)); }
        /// <summary>
        /// Always false, as states carry no tags here; Unity matches the tag set on the current
        /// state.
        /// </summary>
        public bool IsTag(string tag) { return false; }
    }

    public class Animator : Behaviour, ITick
    {
        readonly Dictionary<string, object> ps = new Dictionary<string, object>();
        string state, before, idle = "idle";
        float t;
        public Animator() { Host.ticks.Add(this); }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public Avatar avatar { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public int layerCount { get { return 1; } }
        AnimationClip Clip { get { return state == null ? null : (runtimeAnimatorController as AnimatorOverrideController)?[state]; } }
        float Len { get { var c = Clip; return c != null && c.length > 0 ? c.length : 1f; } }
        static bool Idle(string s) { return s.Contains("idle") || s.Contains("Idle") || s.Contains("ide"); }
        bool Loops
        {
            get
            {
                var w = Clip?.wrapMode;
                if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || Idle(state)) return true;
                foreach (var k in new[] { "walk", "run", "loop", "death", "dead", "weak" }) if (state.Contains(k)) return true;
                return false;
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { state = state, normalizedTime = t / Len, length = Len, loop = Clip?.wrapMode == WrapMode.Loop };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { length = 1f }; }
        public bool IsInTransition(int layerIndex) { return false; }
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            Enter(stateName);
            if (Idle(stateName)) idle = stateName;
            // The default normalizedTime restarts the state from 0 even when it is already
            // playing, whereas Unity keeps the running state's time in that case.
            t = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * Len;
        }
        void Enter(string stateName)
        {
            if (stateName != state) before = state;
            state = stateName;
            t = 0f;
        }
        public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = float.NegativeInfinity) { Play(stateName, layer, normalizedTime); }
        public void SetTrigger(string name) { Enter(name); }
        public void ResetTrigger(string name) { ps[name] = false; }
        public void SetBool(string name, bool value)
        {
            ps[name] = value;
            if (value && state != name) Play(name);
            else if (!value && state == name && before != null) Play(before);
        }
        public bool GetBool(string name) { return ps.TryGetValue(name, out var v) && v is bool b && b; }
        public void SetFloat(string name, float value) { ps[name] = value; }
        /// <summary>
        /// dampTime and deltaTime are ignored and the value is set at once; Unity moves it toward
        /// the target over dampTime.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { ps[name] = value; }
        public float GetFloat(string name) { return ps.TryGetValue(name, out var v) && v is float f ? f : 0f; }
        public void SetInteger(string name, int value) { ps[name] = value; }
        public int GetInteger(string name) { return ps.TryGetValue(name, out var v) && v is int i ? i : 0; }
        /// <summary>
        /// Layer weights are dropped and read back as 1, whereas Unity keeps a settable weight for
        /// each layer above the base layer.
        /// </summary>
        public void SetLayerWeight(int layerIndex, float weight) { }
        public float GetLayerWeight(int layerIndex) { return 1f; }
        /// <summary>
        /// Does nothing, so state, time and parameters stay; Unity's Rebind returns the Animator to
        /// its default state.
        /// </summary>
        public void Rebind() { }
        public void Update(float deltaTime) { Tick(deltaTime); }
        public static int StringToHash(string name) { unchecked { int h = 17; foreach (var ch in name) h = h * 31 + ch; return h; } }
        public void Tick(float dt)
        {
            if (!enabled || state == null) return;
            float old = t;
            t += dt * speed;
            AnimationEvent.Fire(go, Clip, old, t);
            if (t >= Len && !Loops) Enter(before != null && GetBool(before) ? before : idle);
        }
    }

    public sealed class AnimationState
    {
        internal bool playing;
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public bool enabled { get { return playing; } set { playing = value; } }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip.length > 0 ? clip.length : 1f; } }
        public float normalizedTime { get { return time / length; } set { time = value * length; } }
    }

    public sealed class Animation : Behaviour, ITick, System.Collections.IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public Animation() { Host.ticks.Add(this); }
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationState this[string name]
        {
            get
            {
                // An unknown name gets a new state with a blank one-second clip, where Unity
                // returns null.
                if (!states.TryGetValue(name, out var s))
                    states[name] = s = new AnimationState { name = name, clip = clip != null && clip.name == name ? clip : new AnimationClip { name = name }, wrapMode = wrapMode };
                return s;
            }
        }
        public System.Collections.IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
        public void AddClip(AnimationClip c, string name) { states[name] = new AnimationState { name = name, clip = c, wrapMode = wrapMode }; }
        public AnimationClip GetClip(string name) { return states.TryGetValue(name, out var s) ? s.clip : null; }
        public int GetClipCount() { return states.Count; }
        public bool isPlaying { get { foreach (var s in states.Values) if (s.playing) return true; return false; } }
        public bool IsPlaying(string name) { return states.TryGetValue(name, out var s) && s.playing; }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(PlayMode mode) { return Play(); }
        /// <summary>
        /// Always returns true, even for a name with no added clip; Unity returns false there.
        /// </summary>
        public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer)
        {
            Stop();
            var s = this[name]; s.playing = true; s.time = 0f;
            return true;
        }
        public void CrossFade(string name, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { Play(name); }
        public void Stop() { foreach (var s in states.Values) { s.playing = false; s.time = 0f; } }
        public void Stop(string name) { if (states.TryGetValue(name, out var s)) { s.playing = false; s.time = 0f; } }
        /// <summary>
        /// Does nothing; Unity applies the current states to the object at their present time.
        /// </summary>
        public void Sample() { }
        public void Tick(float dt)
        {
            if (!enabled) return;
            foreach (var s in new List<AnimationState>(states.Values))
            {
                if (!s.playing) continue;
                float old = s.time;
                s.time += dt * s.speed;
                AnimationEvent.Fire(go, s.clip, old, s.time);
                var wm = s.wrapMode == WrapMode.Default ? s.clip.wrapMode : s.wrapMode;
                if (s.time >= s.length && wm != WrapMode.Loop && wm != WrapMode.PingPong && wm != WrapMode.ClampForever) { s.playing = false; s.time = 0f; }
            }
        }
    }
}
