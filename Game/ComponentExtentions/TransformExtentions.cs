using UnityEngine;

namespace ComponentExtentions
{
    /// <summary>
    /// Shortcuts on a Transform.
    /// </summary>
    public static class TransformExtentions
    {
        /// <summary>
        /// Sets the world rotation to z degrees around Z, keeping X and Y.
        /// </summary>
        public static void SetEulerAnglesZ(this Transform transform, float z)
        {
            var angles = transform.eulerAngles;
            transform.eulerAngles = new Vector3(angles.x, angles.y, z);
        }
    
        /// <summary>
        /// Puts the transform at zero: in its parent's space, or in the world's when isWorld.
        /// </summary>
        public static void ResetPosition(this Transform transform, bool isWorld = false)
        {
            if (isWorld) transform.position = Vector3.zero;
            else transform.localPosition = Vector3.zero;
        }
    }
}
