/*
 * Hand variant that keeps PartHand1's HandAttack, aiming and destruction but fires its waves one
 * after another. For example, three waves fire at 0, 0.3 and 0.6 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PartHand2 : PartHand1
{
    protected override void Shoot()
    {
        StartCoroutine(GunRocekt());
    }


    IEnumerator GunRocekt(){
        MultiBulletController multiBulletController = (MultiBulletController) bulletController;
        for(int i = 0; i < multiBulletController.listWave.Count; i++){
            multiBulletController.listWave[i].Shot();
            yield return new WaitForSeconds(0.3f);
        }
    }
}
