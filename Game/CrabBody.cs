/*
 * Crab body part that neither shoots nor turns toward the ship.
 */
using UnityEngine;

public class CrabBody : PartEnemy
{
    protected override void Shoot()
    {
    }

    public override void RotationToShip()
    {
        // Do not rotate
    }
}
