using Spine.Unity;
using UnityEngine;

/// <summary>
/// The R1 enemy's skeleton: it turns up or down with the wave the enemy fires.
/// </summary>
public class AnimationR1Controller : MonoBehaviour
{
    [SerializeField] private SkeletonAnimation skeletonAnimation;
    [SpineAnimation] [SerializeField] private string animRotationUp = "rotation_up";
    [SpineAnimation] [SerializeField] private string animRotationDown = "rotation_down";

    public void RotationUp()
    {
        skeletonAnimation.AnimationState.SetAnimation(0, animRotationUp, false);
    }

    public void RotationDown()
    {
        skeletonAnimation.AnimationState.SetAnimation(0, animRotationDown, false);
    }
}
