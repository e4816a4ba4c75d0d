/*
 * Fires through the base class for over three seconds, idles for over two, then repeats.
 */
using UnityEngine;

public class MosquitoSE : SEController
{
    private float tmpTime;

    private bool isShot;

    private float timeWaitShot = 2;

    private float timeShot = 3f;

    public override void InitInfor()
    {
        base.InitInfor();
        isShot = true;
    }

    public override void Shoot()
    {
        tmpTime += Time.deltaTime;
        if (isShot)
        {
            base.Shoot();

            // The timer restarts at zero on each switch, so any overshoot is dropped; for example,
            // at 3.02 seconds the pause counts from zero.
            if (tmpTime > timeShot)
            {
                isShot = false;
                tmpTime = 0f;
            }
        }
        else
        {
            if (tmpTime > timeWaitShot)
            {
                isShot = true;
                tmpTime = 0f;
            }
        }
    }
}
