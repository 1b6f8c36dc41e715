// Stand-in for the Spine runtime's animation state (spine-csharp; skeletal animation is not rebuilt): animations by name with their durations, tracks of entries whose time runs on the updates, mixes by name.
using System;
using System.Collections.Generic;

namespace Spine
{
    /// <summary>
    /// The runtime's MixBlend also has First, valued 1, between Setup and Replace; this stub leaves
    /// it out.
    /// </summary>
    public enum MixBlend { Setup = 0, Replace = 2, Add = 3 }

    public class Animation
    {
        public string Name;
        public float Duration;

        public Animation(string name, float duration) { Name = name; Duration = duration; }
    }

    public class SkeletonData
    {
        public List<Animation> Animations = new List<Animation>();

        public Animation FindAnimation(string name) { return Animations.Find(a => a.Name == name); }
    }

    public class AnimationStateData
    {
        public SkeletonData SkeletonData;
        public float DefaultMix;
        readonly Dictionary<string, float> mixes = new Dictionary<string, float>();

        public AnimationStateData(SkeletonData skeletonData) { SkeletonData = skeletonData; }

        /// <summary>
        /// The names are stored as given here, while spine-csharp's SetMix looks both animations up
        /// and throws when either is missing.
        /// </summary>
        public void SetMix(string fromName, string toName, float duration) { mixes[fromName + "|" + toName] = duration; }
        public float GetMix(Animation from, Animation to)
        {
            float d;
            return mixes.TryGetValue(from.Name + "|" + to.Name, out d) ? d : DefaultMix;
        }
    }

    public class TrackEntry
    {
        // The lower-case fields are the ones the project's scripts set; the properties are the runtime's public names.
        public float mixTime;
        public MixBlend mixBlend = MixBlend.Replace;
        public bool Loop, HoldPrevious;
        public float Delay, TrackTime, AnimationStart, AnimationEnd, AnimationLast = -1f, MixDuration;
        public float TrackEnd = float.MaxValue, TimeScale = 1f, Alpha = 1f;
        public float EventThreshold, AttachmentThreshold, DrawOrderThreshold;

        public int TrackIndex { get; internal set; }
        public Animation Animation { get; internal set; }
        public TrackEntry Next { get; internal set; }
        public TrackEntry MixingFrom { get; internal set; }
        public TrackEntry MixingTo { get; internal set; }
        public float MixTime { get { return mixTime; } set { mixTime = value; } }
        public MixBlend MixBlend { get { return mixBlend; } set { mixBlend = value; } }
        public bool IsComplete { get { return TrackTime >= AnimationEnd - AnimationStart; } }

        // Where in the animation the track is: wrapped when looping, held at the end when not.
        public float AnimationTime
        {
            get
            {
                if (!Loop) return Math.Min(TrackTime + AnimationStart, AnimationEnd);
                float duration = AnimationEnd - AnimationStart;
                return duration == 0 ? AnimationStart : TrackTime % duration + AnimationStart;
            }
        }

        public void Reset() { Next = MixingFrom = MixingTo = null; Animation = null; }
        /// <summary>
        /// This is empty here; in the runtime it clears the stored rotation directions used while
        /// mixing.
        /// </summary>
        public void ResetRotationDirections() { }
        public void AllowImmediateQueue() { }
    }

    public class AnimationState
    {
        static readonly Animation EmptyAnimation = new Animation("<empty>", 0);
        public float TimeScale = 1f;
        public AnimationStateData Data;
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public AnimationState(AnimationStateData data) { Data = data; }

        public TrackEntry GetCurrent(int trackIndex) { TrackEntry e; tracks.TryGetValue(trackIndex, out e); return e; }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation animation = Data.SkeletonData.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName, "animationName");
            return SetAnimation(trackIndex, animation, loop);
        }

        // The new entry mixes from the current one for the mix the data gives the pair.
        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            TrackEntry current = GetCurrent(trackIndex);
            TrackEntry entry = new TrackEntry { TrackIndex = trackIndex, Animation = animation, Loop = loop, AnimationEnd = animation.Duration, MixingFrom = current };
            if (current != null) { current.MixingTo = entry; entry.MixDuration = Data.GetMix(current.Animation, animation); }
            return tracks[trackIndex] = entry;
        }

        public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration)
        {
            TrackEntry entry = SetAnimation(trackIndex, EmptyAnimation, false);
            entry.MixDuration = mixDuration;
            entry.TrackEnd = mixDuration;
            return entry;
        }

        // Advances every track by delta times the state's and the entry's time scales.
        public void Update(float delta)
        {
            // Only the times advance here: unlike the runtime, Update ignores Delay, TrackEnd and
            // queued Next entries and fires no events, so no track is ever replaced or cleared.
            foreach (TrackEntry e in tracks.Values)
            {
                float d = delta * TimeScale * e.TimeScale;
                e.TrackTime += d;
                e.mixTime += d;
                if (e.MixingFrom != null && e.mixTime >= e.MixDuration) e.MixingFrom = null;
            }
        }
    }
}
