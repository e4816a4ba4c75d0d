// Stand-in for Spine's runtime (Spine.Unity.SkeletonAnimation, Spine.AnimationState): the state of
// a skeleton's animation tracks; SetAnimation puts an animation on a track, looping or not. There
// is no rendering.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        public string Animation;
        public bool Loop;
    }

    public class AnimationState
    {
        public readonly Dictionary<int, TrackEntry> Tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry { Animation = animationName, Loop = loop };
            Tracks[trackIndex] = entry;
            return entry;
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        private Spine.AnimationState state;

        public Spine.AnimationState AnimationState { get { return state ?? (state = new Spine.AnimationState()); } }
    }

    /// <summary>Marks a string field as a Spine animation name in the inspector.</summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SpineAnimationAttribute : System.Attribute
    {
    }
}
