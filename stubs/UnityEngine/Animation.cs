// Stand-in for the Unity engine (UnityEngine): legacy Animation/AnimationState/AnimationClip, Animator and
// AnimationCurve. Clips of art that isn't shipped are blank (length 0): they play and end at once; the states'
// times run with Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        internal Animation owner;
        internal bool m_playing;
        float m_start, m_time;
        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public bool enabled { get { return m_playing; } set { if (value && !m_playing) { m_playing = true; m_start = Time.time - m_time / Speed; } else if (!value) { m_time = time; m_playing = false; } } }
        float Speed { get { return speed == 0f ? 1f : speed; } }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float time
        {
            get { return m_playing ? m_time + (Time.time - m_start) * speed : m_time; }
            set { m_time = value; m_start = Time.time; }
        }
        public float normalizedTime { get { return length > 0f ? time / length : (m_playing ? 0f : 1f); } set { time = value * length; } }
        WrapMode Wrap { get { return wrapMode != WrapMode.Default ? wrapMode : owner != null ? owner.wrapMode : WrapMode.Once; } }
        internal bool Running
        {
            get
            {
                if (!m_playing) return false;
                WrapMode w = Wrap;
                if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
                if (speed >= 0f ? time < length : time > 0f) return true;
                m_playing = false; m_time = 0f;
                return false;
            }
        }
        internal void Start() { m_time = speed < 0f ? length : 0f; m_start = Time.time; m_playing = true; }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_states = new List<AnimationState>();
        AnimationClip m_clip;
        // A placeholder's default clip is blank, as its named ones are: the art that would hold it isn't shipped.
        public AnimationClip clip
        {
            get { if (m_clip == null && gameObject.m_placeholder) m_clip = new AnimationClip { m_name = name }; return m_clip; }
            set { m_clip = value; }
        }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        // A clip that isn't there is made blank: the art that would hold it isn't shipped.
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s = m_states.FirstOrDefault(x => x.name == name);
                if (s == null) m_states.Add(s = new AnimationState { owner = this, name = name, clip = new AnimationClip { m_name = name } });
                return s;
            }
        }
        public IEnumerator GetEnumerator() { return m_states.ToArray().GetEnumerator(); }
        // Unset, the default is the first clip that the code named (a placeholder's prefab would hold it as its clip).
        string DefaultName { get { return m_clip != null ? m_clip.name : m_states.Count > 0 ? m_states[0].name : clip != null ? clip.name : null; } }
        public bool Play() { string n = DefaultName; return n != null && Play(n); }
        public bool Play(string animation)
        {
            if (animation == null) return false;
            AnimationState s = this[animation];
            foreach (AnimationState o in m_states) if (o != s && o.layer == s.layer) o.enabled = false;
            s.Start();
            return true;
        }
        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }
        /// <summary>
        /// The queue mode is ignored and the clip starts at once, stopping the others on its layer.
        /// Unity's PlayQueued instead waits for the others to end (or starts now with PlayNow) and
        /// returns a new copy of the state, not the named one.
        /// </summary>
        public AnimationState PlayQueued(string animation, QueueMode queue) { Play(animation); return this[animation]; }
        /// <summary>
        /// There is no fade: each of these plays at once through PlayQueued, whatever fadeLength
        /// is. Unity blends the clip in over fadeLength seconds.
        /// </summary>
        public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }
        public void Stop() { foreach (AnimationState s in m_states) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { AnimationState s = this[name]; s.enabled = false; s.time = 0f; }
        public void Rewind() { foreach (AnimationState s in m_states) s.time = 0f; }
        public void Rewind(string name) { this[name].time = 0f; }
        /// <summary>
        /// This is empty. Unity's Sample applies the states' current times to the object; here no
        /// clip moves anything.
        /// </summary>
        public void Sample() { }
        /// <summary>
        /// This is empty, unlike Unity, which makes the animations of that layer play in step.
        /// </summary>
        public void SyncLayer(int layer) { }
        public bool isPlaying { get { return m_states.Any(s => s.Running); } }
        public bool IsPlaying(string name) { AnimationState s = m_states.FirstOrDefault(x => x.name == name); return s != null && s.Running; }
    }

    /// <summary>Plays nothing here: the controller's art isn't shipped.</summary>
    public class Animator : Behaviour { }

    public struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    public class AnimationCurve
    {
        Keyframe[] m_keys;
        public AnimationCurve(params Keyframe[] keys) { m_keys = (keys ?? new Keyframe[0]).OrderBy(k => k.time).ToArray(); }
        public AnimationCurve() : this(new Keyframe[0]) { }
        public Keyframe[] keys { get { return (Keyframe[])m_keys.Clone(); } set { m_keys = (value ?? new Keyframe[0]).OrderBy(k => k.time).ToArray(); } }
        public int length { get { return m_keys.Length; } }
        public Keyframe this[int index] { get { return m_keys[index]; } }
        /// <summary>Hermite interpolation between the keys, clamped at the ends.</summary>
        public float Evaluate(float t)
        {
            if (m_keys.Length == 0) return 0f;
            if (t <= m_keys[0].time) return m_keys[0].value;
            Keyframe last = m_keys[m_keys.Length - 1];
            if (t >= last.time) return last.value;
            int i = 1;
            while (m_keys[i].time < t) i++;
            Keyframe a = m_keys[i - 1], b = m_keys[i];
            float dt = b.time - a.time, s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * dt * b.inTangent;
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tan = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tan), new Keyframe(timeEnd, valueEnd, tan, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }
    }
}
