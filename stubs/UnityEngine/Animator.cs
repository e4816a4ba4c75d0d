// Stand-in for Unity's Animator: the triggers and layer weights the scripts set, and the clips of
// its controller (name and length) as the host gives them. No animation is played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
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

        public void SetTrigger(string name) { triggers.Add(name); }

        public void SetLayerWeight(int layerIndex, float weight) { layerWeights[layerIndex] = weight; }
    }
}
