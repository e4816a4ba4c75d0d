// Stand-in for Spine's SkeletonUtilityBone: a bone's object either follows the skeleton's animation
// (Follow) or is moved by the scripts and drives the bone (Override). No skeleton is drawn here,
// so the mode is kept for the scripts that set it.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonUtilityBone : MonoBehaviour
    {
        public enum Mode { Follow, Override }

        public Mode mode;
    }
}
