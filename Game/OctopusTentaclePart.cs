/*
 * Tentacle part of the octopus boss: it never shoots or turns toward the ship, switches extra
 * damage colliders together with its box collider, and places a water effect just below its
 * animator.
 */
using UnityEngine;

public class OctopusTentaclePart : PartEnemy
{

    [SerializeField] protected Collider2D[] damageColliders;
    [SerializeField] private GameObject fxWater;

    public override void InitPartEnemy(EnemyController enemy)
    {
        base.InitPartEnemy(enemy);
        ReSetPositionFxWater();
    }

    protected override void Shoot()
    {
    }

    public override void RotationToShip()
    {
    }

    /// <summary>
    /// A dead tentacle always has its colliders turned off, whatever is asked, so callers can pass
    /// true for every tentacle.
    /// </summary>
    public override void ActiveBoxCollider(bool isActive)
    {
        if (isDie) isActive = false;
        base.ActiveBoxCollider(isActive);
        for (int i = 0; i < damageColliders.Length; i++)
        {
            if (damageColliders[i] != null)
            {
                damageColliders[i].enabled = isActive;
            }
        }
    }

    public Animator GetAnimator()
    {
        return animatorGun;
    }
    public GameObject GetFxWater()
    {
        return fxWater;
    }
    public void ActiveFxWater(bool isActive)
    {
        fxWater.SetActive(isActive);
    }

    public void ReSetPositionFxWater()
    {
        // Puts the water effect 0.2 units below the animator object; called from InitPartEnemy.
        fxWater.transform.position = this.animatorGun.transform.position + new Vector3(0, -0.2f, 0);
    }

    /// <summary>
    /// Ignores the argument and always passes true to the base.
    /// </summary>
    public override void SetPartActiveWhenDie(bool isActive = false)
    {
        base.SetPartActiveWhenDie(true);
    }
}
