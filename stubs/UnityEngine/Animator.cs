// Stand-in for Unity's Animator: the triggers and layer weights the scripts set, and the clips of
// its controller (name and length) as the host gives them. No animation is played. Ints and bools
// are kept; a clip the host ties to a parameter's value (RuntimeAnimatorController.clipsOnParameter,
// key "name=value") starts when the parameter is set so, and its events call the function they name
// on the animator's object's scripts once the clip has played to their time.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    public class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
        public Dictionary<string, AnimationClip> clipsOnParameter = new Dictionary<string, AnimationClip>();
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;

        private readonly HashSet<string> triggers = new HashSet<string>();
        private readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();

        public void SetTrigger(string name) { triggers.Add(name); }

        public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }

        private readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
        public void SetInteger(string name, int value) { ints[name] = value; Play(name + "=" + value); }
        public void SetBool(string name, bool value) { bools[name] = value; Play(name + "=" + value.ToString().ToLower()); }

        private static readonly List<KeyValuePair<float, System.Action>> due = new List<KeyValuePair<float, System.Action>>();
        private static bool hooked;

        private static void After(float seconds, System.Action action)
        {
            if (!hooked)
            {
                hooked = true;
                EngineHost.FrameUpdate += () =>
                {
                    foreach (var d in due.ToArray()) if (d.Key <= Time.time) { due.Remove(d); d.Value(); }
                };
                EngineHost.WorldReset += () => due.Clear();
            }
            due.Add(new KeyValuePair<float, System.Action>(Time.time + seconds, action));
        }

        private void Play(string key)
        {
            AnimationClip clip;
            if (runtimeAnimatorController == null || !runtimeAnimatorController.clipsOnParameter.TryGetValue(key, out clip)) return;
            foreach (var e in clip.events)
            {
                var ev = e;
                After(ev.time, () =>
                {
                    if (this == null || !isActiveAndEnabled) return;
                    foreach (var b in GetComponents<MonoBehaviour>()) EngineHost.Send(b, ev.functionName);
                });
            }
        }
    }
}
