/*
 * Enemy part that neither shoots nor turns toward the ship, and on death always passes true to the
 * base.
 */
using UnityEngine;

public class OctopusBodyPart : PartEnemy
{
    protected override void Shoot()
    {
    }

    public override void RotationToShip()
    {
    }

    public override void SetPartActiveWhenDie(bool isActive = false)
    {
        base.SetPartActiveWhenDie(true);
    }
}
