/*
 * Alternates firing and pausing: each Shoot call in the firing phase fires through the base class,
 * then switches to a pause after over three seconds, and back after over two.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlySE : SEController
{
    public List<Transform> listPosShot;

    private float timeInPhase;
    private bool isShot;
    private float timeWaitShot = 2;
    private float timeShot = 3f;

    public override void InitInfor()
    {
        base.InitInfor();
        // The bool defaults to false, so firing would otherwise begin only after a pause.
        isShot = true;
    }

    public override void Shoot()
    {
        timeInPhase += Time.deltaTime;

        if (isShot)
        {
            base.Shoot();

            if (timeInPhase > timeShot)
            {
                isShot = false;
                timeInPhase = 0f;
            }
        }
        else
        {
            if (timeInPhase > timeWaitShot)
            {
                isShot = true;
                timeInPhase = 0f;
            }
        }
    }
}
