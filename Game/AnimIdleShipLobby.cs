/*
 * On start, sets looping Spine animations on the assigned skeleton: the idle clip always goes on
 * track 0, then the trail clip on track 2 and the light clip on track 3.
 */
using Spine.Unity;
using UnityEngine;

public class AnimIdleShipLobby : MonoBehaviour
{
    [SpineAnimation] public string ANI_IDLE;
    [SpineAnimation] public string ANI_LIGHT;
    [SpineAnimation] public string ANI_TRAIL;
    [SerializeField] private SkeletonAnimation skeletonAnimation;

    private void Start()
    {
        PlayIdleLoops();
    }

    private void PlayIdleLoops()
    {
        SetAnimation(ANI_IDLE, 0, true);

        // The trail and light clips play only when their names are set, so leaving a name empty in
        // the inspector leaves just the idle loop.
        if (!string.IsNullOrEmpty(ANI_TRAIL))
        {
            SetAnimation(ANI_TRAIL, 2, true);
        }
        if (!string.IsNullOrEmpty(ANI_LIGHT))
        {
            SetAnimation(ANI_LIGHT, 3, true);
        }
    }
    private void SetAnimation(string name, int layer, bool loop = false)
    {
        skeletonAnimation.AnimationState.SetAnimation(layer, name, loop);
    }
}
