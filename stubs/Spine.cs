// Stand-in for the Spine runtime (Spine, Spine.Unity): no skeleton is drawn; SetAnimation records the
// animation and, on the frame loop, raises AnimationState.Event at the times the start registered for
// that animation, then Complete at its end (again each cycle when looping). An animation registered
// as "skeleton/name" is that skeleton's own (SkeletonAnimation.skeletonDataAsset's name); others are
// shared.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class EventData { public string Name; public EventData(string name) { Name = name; } }

    public class Event
    {
        public EventData Data;
        public int Int;
        public float Float;
        public string String;
        public Event(EventData data) { Data = data; }
    }

    public class Animation { public string Name; public float Duration; }

    public class TrackEntry
    {
        public int TrackIndex;
        public Animation Animation;
        public bool Loop;
        public float TrackTime;
        public float TimeScale = 1f;
    }

    public delegate void TrackEntryDelegate(TrackEntry trackEntry);
    public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

    /// <summary>The animations' lengths and events, as the missing skeleton data would hold them.</summary>
    public static class SpineAnimations
    {
        class Data { public float duration; public List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>(); }
        static readonly Dictionary<string, Data> all = new Dictionary<string, Data>();
        public static float DefaultDuration = 1f;

        public static void Register(string animation, float duration, params (float time, string name)[] events)
        {
            var d = new Data { duration = duration };
            foreach (var e in events) d.events.Add(new KeyValuePair<float, string>(e.time, e.name));
            all[animation] = d;
        }
        static Data Find(string skeleton, string name)
        {
            Data d;
            return all.TryGetValue(skeleton + "/" + name, out d) || all.TryGetValue(name, out d) ? d : null;
        }
        internal static float Duration(string skeleton, string name) { var d = Find(skeleton, name); return d != null ? d.duration : DefaultDuration; }
        internal static List<KeyValuePair<float, string>> Events(string skeleton, string name)
        {
            var d = Find(skeleton, name); return d != null ? d.events : new List<KeyValuePair<float, string>>();
        }
        public static void Clear() { all.Clear(); }
    }

    public class AnimationState
    {
        public event TrackEntryEventDelegate Event;
        public event TrackEntryDelegate Complete;
        public event TrackEntryDelegate Start;
        public float TimeScale = 1f;
        internal Component owner;
        TrackEntry current;
        List<KeyValuePair<float, string>> currentEvents;
        bool hooked;
        string Skeleton { get { var sa = owner as Unity.SkeletonAnimation; return sa != null && sa.skeletonDataAsset != null ? sa.skeletonDataAsset.name : ""; } }

        /// <summary>
        /// Every track index shares one current entry here, so setting any track replaces whatever
        /// is playing; the Spine runtime keeps a separate entry per track. A name never registered
        /// plays for DefaultDuration with no events, where the runtime throws ArgumentException for
        /// an animation missing from the skeleton data.
        /// </summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            current = new TrackEntry
            {
                TrackIndex = trackIndex, Loop = loop,
                Animation = new Animation { Name = animationName, Duration = SpineAnimations.Duration(Skeleton, animationName) }
            };
            currentEvents = SpineAnimations.Events(Skeleton, animationName);
            // Time advances from Engine.Tickers, after Update and the coroutines of each frame,
            // rather than in the component's own Update as the runtime's SkeletonAnimation does,
            // so Event and Complete reach listeners later in the frame.
            if (!hooked) { hooked = true; Engine.Tickers += Tick; }
            Start?.Invoke(current);
            return current;
        }

        void Tick(float dt, float unscaled)
        {
            if ((object)owner != null && owner == null) { Engine.Tickers -= Tick; hooked = false; return; }
            if (current == null || owner != null && !owner.gameObject.activeInHierarchy) return;
            var entry = current;
            float scale = TimeScale * (owner is Unity.SkeletonAnimation sa ? sa.timeScale : 1f);
            float before = entry.TrackTime, now = before + dt * scale * entry.TimeScale, length = entry.Animation.Duration;
            entry.TrackTime = now;
            var events = currentEvents;
            float cycleStart = entry.Loop && length > 0 ? (float)Math.Floor(before / length) * length : 0;
            foreach (var e in events)
            {
                float at = cycleStart + e.Key;
                if ((before < at || before == 0 && at == 0) && at <= now && (entry.Loop || at <= length))
                {
                    Event?.Invoke(entry, new Spine.Event(new EventData(e.Value)));
                    if (current != entry) return;
                }
            }
            if (now >= cycleStart + length && before < cycleStart + length && length > 0)
            {
                if (!entry.Loop && before >= length) return;
                Complete?.Invoke(entry);
            }
        }
    }

    public class Skin { public string Name; }

    public class Skeleton
    {
        public float R = 1, G = 1, B = 1, A = 1;
        public Skin Skin;
        public void SetSkin(string skinName) { Skin = new Skin { Name = skinName }; }
        public void SetColor(Color c) { R = c.r; G = c.g; B = c.b; A = c.a; }
    }
}

namespace Spine.Unity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineAnimation : Attribute { }

    /// <summary>A skeleton's data; its name picks the animations registered for that skeleton.</summary>
    public class SkeletonDataAsset : UnityEngine.Object { }

    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        /// <summary>
        /// Setting AnimationName only stores the text here, while in spine-unity the property
        /// starts that animation on track 0.
        /// </summary>
        public string AnimationName = "";
        public bool loop;
        public float timeScale = 1f;
        readonly Spine.AnimationState _state = new Spine.AnimationState();
        readonly Skeleton _skeleton = new Skeleton();
        public SkeletonAnimation() { _state.owner = this; }
        public Spine.AnimationState state { get { return _state; } }
        public Spine.AnimationState AnimationState { get { return _state; } }
        public Skeleton Skeleton { get { return _skeleton; } }
        public Skeleton skeleton { get { return _skeleton; } }
    }

    public class SkeletonGraphic : MonoBehaviour
    {
        public float timeScale = 1f;
        readonly Spine.AnimationState _state = new Spine.AnimationState();
        readonly Skeleton _skeleton = new Skeleton();
        public SkeletonGraphic() { _state.owner = this; }
        public Spine.AnimationState AnimationState { get { return _state; } }
        public Skeleton Skeleton { get { return _skeleton; } }
        public Color color = Color.white;
    }
}
