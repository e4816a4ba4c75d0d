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
    }
}
