/*
 * Alternates between firing and pausing. Shoot adds frame time, forwards to the base Shoot until
 * more than three seconds pass, then skips it for over two seconds before resuming. InitInfor
 * starts in the firing phase.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class MosquitoSELobby : SELobby
{
    private float tmpTime;

    private bool isShot;
    private float timeWaitShot = 2f;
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
            if (tmpTime > timeShot)
            {
                isShot = false;
                tmpTime = 0;
            }
        }
        else
        {
            if (tmpTime > timeWaitShot)
            {
                isShot = true;
                tmpTime = 0;
            }
        }
    }
}
