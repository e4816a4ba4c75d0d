/*
 * Shoot only forwards to the base SEController firing behaviour.
 */
using UnityEngine;

public class BeeSE : SEController
{
    public override void Shoot()
    {
        base.Shoot();
    }
}
