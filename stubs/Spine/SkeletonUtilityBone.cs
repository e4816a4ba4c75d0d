// Stand-in for Spine's SkeletonUtilityBone (Spine.Unity): a GameObject tied to a skeleton bone.
// Follow: the object is put where the bone is (its pose when the skeleton was set up; no
// animation is played). Override: the object is left to the scripts, which pose the bone.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonUtilityBone : MonoBehaviour
    {
        public enum Mode
        {
            Follow,
            Override
        }

        public Mode mode;

        private Vector3 bonePosition;
        private Quaternion boneRotation;

        private void Awake()
        {
            bonePosition = transform.localPosition;
            boneRotation = transform.localRotation;
        }

        private void LateUpdate()
        {
            if (mode != Mode.Follow) return;
            transform.localPosition = bonePosition;
            transform.localRotation = boneRotation;
        }
    }
}
