/*
 * A part that neither fires nor turns toward the player's ship.
 */
using UnityEngine;

public class PartEnemyNoHarm : PartEnemy
{
    protected override void Shoot()
    {

    }

    public override void RotationToShip()
    {
        //Disable rotation
    }
}
