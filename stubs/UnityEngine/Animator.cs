// Stand-in for Unity's Animator: the triggers and layer weights the scripts set, and the clips of
// its controller (name and length) as the host gives them. No animation is played: a clip the host
// ties to a parameter's value (or a trigger, or a state name) runs its clip events at their times,
// calling the event's function on the animator's game object as Unity does.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
        /// <summary>The clip a state plays, by what starts it: a trigger or state name, or "parameter=value".</summary>
        public Dictionary<string, AnimationClip> clipOn = new Dictionary<string, AnimationClip>();
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;

        private readonly HashSet<string> triggers = new HashSet<string>();
        private readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();

        public void SetTrigger(string name) { triggers.Add(name); PlayClip(name); }

        public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }

        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetInteger(string name, int value) { integers[name] = value; PlayClip(name + "=" + value); }

        public void SetBool(string name, bool value) { bools[name] = value; PlayClip(name + "=" + value); }

        public void Play(string stateName) { PlayClip(stateName); }

        // The clips playing: each event fires once the engine's time passes its start plus the event's time.
        private class Playing { public Animator animator; public AnimationClip clip; public float start; public float checkedTo; }
        private static readonly List<Playing> playing = new List<Playing>();

        static Animator()
        {
            EngineHost.FrameUpdate += FireEvents;
            EngineHost.WorldReset += playing.Clear;
        }

        private void PlayClip(string key)
        {
            AnimationClip clip;
            if (runtimeAnimatorController == null || !runtimeAnimatorController.clipOn.TryGetValue(key, out clip)) return;
            playing.Add(new Playing { animator = this, clip = clip, start = Time.time, checkedTo = Time.time - 1e-4f });
        }

        private static void FireEvents()
        {
            foreach (var p in playing.ToArray())
            {
                foreach (var e in p.clip.events)
                {
                    float at = p.start + e.time;
                    if (at <= Time.time && at > p.checkedTo && p.animator != null && p.animator.isActiveAndEnabled)
                    {
                        foreach (var b in p.animator.GetComponents<MonoBehaviour>()) EngineHost.Send(b, e.functionName);
                    }
                }
                p.checkedTo = Time.time;
                if (p.animator == null || Time.time >= p.start + p.clip.length) playing.Remove(p);
            }
        }

        // The clips this animator is playing.
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return playing.FindAll(p => p.animator == this).ConvertAll(p => new AnimatorClipInfo { clip = p.clip }).ToArray();
        }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }
}
