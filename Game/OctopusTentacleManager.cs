/*
 * Sets animator layer weights for the octopus tentacles and picks living tentacles at random. The
 * boss controller calls Init once, then PlayAnimationAction and ResetAnimation when an action
 * starts, and PlayDeadAnimation(index) when a tentacle part falls, passing its listGuns index
 * minus one. Attack and reset methods reach each animator through listTentacles and GetAnimator,
 * while the dead and appear paths use the animators list, so both lists must hold the tentacles in
 * the same order. The only state kept between calls is the last tentacle picked at random.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// Drives the tentacle animators; index i in animators matches listTentacles[i] and listGuns[i +
/// 1].
/// </summary>
public class OctopusTentacleManager : MonoBehaviour
{
    /// <summary>
    /// Values are cast to animator layer indices, so their order must match the layer order in
    /// every tentacle animator; Base, at index 0, is never weighted here.
    /// </summary>
    public enum ETentacleLayer
    {
        Base,
        MainLayer,
        AttackTentacle,
        AttackPincer,
        Dead
    }

    private BossOctopusController _controller;

    public List<OctopusTentaclePart> listTentacles;
    public List<Animator> animators;
    /// <summary>
    /// Starts as null, so the first pick draws from every living tentacle; later picks skip this
    /// one while another tentacle is alive.
    /// </summary>
    private OctopusTentaclePart lastPartRandom = null;

    public void Init(BossOctopusController controller)
    {
        this._controller = controller;
    }

    public void PlayDeadAnimation()
    {
        // Applies the dead pose to every animator in the list, whether or not its part has died;
        // the indexed overload handles a single tentacle.
        animators.ForEach(x =>
        {
            x.SetLayerWeight((int)ETentacleLayer.MainLayer, 0f);
            x.SetLayerWeight((int)ETentacleLayer.AttackTentacle, 0f);
            x.SetLayerWeight((int)ETentacleLayer.AttackPincer, 0f);
            x.SetLayerWeight((int)ETentacleLayer.Dead, 1f);
            x.SetTrigger("TentacleDead");
        });
    }
    public void PlayDeadAnimation(int index)
    {
        // The boss passes its listGuns index minus one, so index 0 is the first tentacle; an index
        // outside the list makes the List indexer throw.
        var anim = animators[index];
        anim.SetLayerWeight((int)ETentacleLayer.MainLayer, 0f);
        anim.SetLayerWeight((int)ETentacleLayer.AttackTentacle, 0f);
        anim.SetLayerWeight((int)ETentacleLayer.AttackPincer, 0f);
        anim.SetLayerWeight((int)ETentacleLayer.Dead, 1f);
        anim.SetTrigger("TentacleDead");
    }

    /// <summary>
    /// Aiming and all-range attacks animate only living tentacles; other ids are ignored here.
    /// </summary>
    public void PlayAnimationAction(int state)
    {
        switch (state)
        {
            case (int)BossOctopusController.EAttackAction.Appear:
                // Clears the Dead layer on every animator, including those of tentacles that have
                // already died.
                animators.ForEach(x =>
                {
                    x.SetLayerWeight((int)ETentacleLayer.MainLayer, 1f);
                    x.SetLayerWeight((int)ETentacleLayer.AttackTentacle, 0f);
                    x.SetLayerWeight((int)ETentacleLayer.AttackPincer, 0f);
                    x.SetLayerWeight((int)ETentacleLayer.Dead, 0f);
                });
                break;

            case (int)BossOctopusController.EAttackAction.TentacleAimingAttack:
                listTentacles.Where(y => !y.isDie).ToList().ForEach(z =>
                {
                    var anim = z.GetAnimator();
                    // Only the attack layers change here; MainLayer keeps the weight set by the
                    // ResetAnimation call that the boss makes just before this.
                    anim.SetLayerWeight((int)ETentacleLayer.AttackTentacle, 1f);
                    anim.SetLayerWeight((int)ETentacleLayer.AttackPincer, 0f);
                    anim.SetLayerWeight((int)ETentacleLayer.Dead, 0f);
                });
                break;

            case (int)BossOctopusController.EAttackAction.TentacleAllRangeBullet:
                listTentacles.Where(y => !y.isDie).ToList().ForEach(z =>
                {
                    var anim = z.GetAnimator();
                    anim.SetLayerWeight((int)ETentacleLayer.AttackTentacle, 0f);
                    anim.SetLayerWeight((int)ETentacleLayer.AttackPincer, 1f);
                    anim.SetLayerWeight((int)ETentacleLayer.Dead, 0f);
                });
                break;
        }
    }

    public void ResetAnimation()
    {
        // Dead tentacles keep the Dead layer at full weight over the main layer, so resets do not
        // revive their pose.
        listTentacles.Where(y => y.isDie).ToList().ForEach(z =>
        {
            var anim = z.GetAnimator();
            anim.SetLayerWeight((int)ETentacleLayer.MainLayer, 1f);
            anim.SetLayerWeight((int)ETentacleLayer.AttackTentacle, 0f);
            anim.SetLayerWeight((int)ETentacleLayer.AttackPincer, 0f);
            anim.SetLayerWeight((int)ETentacleLayer.Dead, 1f);
        });

        listTentacles.Where(y => !y.isDie).ToList().ForEach(z =>
        {
            var anim = z.GetAnimator();
            anim.SetLayerWeight((int)ETentacleLayer.MainLayer, 1f);
            anim.SetLayerWeight((int)ETentacleLayer.AttackTentacle, 0f);
            anim.SetLayerWeight((int)ETentacleLayer.AttackPincer, 0f);
            anim.SetLayerWeight((int)ETentacleLayer.Dead, 0f);
        });
    }

    /// <summary>
    /// Picks a living tentacle, avoiding the last pick when possible; returns null when all are
    /// dead.
    /// </summary>
    public OctopusTentaclePart GetRandomAliveTentacle()
    {
        try
        {
            var lstActiveTentacle = listTentacles.Where(x => !x.isDie).ToList();
            if (lstActiveTentacle != null && lstActiveTentacle.Count > 0)
            {
                // With one survivor that was also the last pick, it is returned again and not
                // removed, which would leave the list empty.
                if (lstActiveTentacle.Count == 1 && lstActiveTentacle[0] == lastPartRandom) return lstActiveTentacle[0];

                // For example, with three tentacles alive and the last pick among them, the draw
                // below is made from the other two.
                if (lstActiveTentacle.Contains(lastPartRandom)) lstActiveTentacle.Remove(lastPartRandom);

                // The integer Range excludes its upper bound, so idx runs from 0 to Count minus 1.
                int idx = UnityEngine.Random.Range(0, lstActiveTentacle.Count);
                lastPartRandom = lstActiveTentacle[idx];
                return lstActiveTentacle[idx];
            }
            return null;
        }
        catch (Exception ex)
        {
            // Logs the failure and returns null, the same result callers get when no tentacle is
            // alive.
            Debug.LogError(ex.Message + " - " + ex.StackTrace);
            return null;
        }
    }
}
