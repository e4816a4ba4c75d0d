/*
 * Enemy part whose Shoot and RotationToShip overrides do nothing.
 */
using UnityEngine;

public class Pincers : PartEnemy
{
    protected override void Shoot()
    {
    }

    public override void RotationToShip()
    {
    }
}
