// Stand-in for Unity's Animator: the triggers, integers and layer weights the scripts set, and the clips of
// its controller (name, length, events) as the host gives them. A clip plays as a state when Play or a
// trigger names it: on engine time its events call their functions on the object's scripts as it
// passes them (nothing is drawn).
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
        public float time;
        public string functionName;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;

        private readonly HashSet<string> triggers = new HashSet<string>();
        private readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();

        public void SetTrigger(string name) { triggers.Add(name); Play(name); }

        public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }
    
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        private static readonly List<Animator> playing = new List<Animator>();
        private static bool hooked;
        private AnimationClip clip;
        private float clipTime;

        public void SetInteger(string name, int value) { integers[name] = value; }

        /// <summary>Plays the state of that name if the controller has its clip.</summary>
        public void Play(string stateName)
        {
            AnimationClip next = runtimeAnimatorController == null ? null
                : System.Array.Find(runtimeAnimatorController.animationClips, c => c.name == stateName);
            if (next == null) return;
            clip = next;
            clipTime = 0f;
            if (!hooked)
            {
                hooked = true;
                EngineHost.FrameUpdate += PlayAll;
                EngineHost.WorldReset += () => playing.Clear();
            }
            if (!playing.Contains(this)) playing.Add(this);
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = clip } };
        }

        private static void PlayAll()
        {
            foreach (Animator a in playing.ToArray())
            {
                if (a == null) playing.Remove(a);
                else if (a.isActiveAndEnabled) a.Advance(Time.deltaTime);
            }
        }

        /// <summary>The clip runs on; each event it passes calls its function on the object's scripts.</summary>
        private void Advance(float dt)
        {
            float from = clipTime;
            clipTime += dt;
            foreach (AnimationEvent e in clip.events)
            {
                if (e.time >= from && e.time < clipTime)
                {
                    foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>()) EngineHost.Send(b, e.functionName);
                }
            }
            if (clipTime >= clip.length) playing.Remove(this);
        }
    }
}
