// Stand-in for Uni Bullet Hell (UbhLinearShot): m_bulletNum bullets one after another, m_betweenDelay
// seconds apart, all flying straight up.
using System.Collections;
using UnityEngine;

public class UbhLinearShot : UbhBaseShot
{
    public override void Shot()
    {
        if (m_shooting) return;
        m_shooting = true;
        StartCoroutine(ShotCoroutine());
    }

    private IEnumerator ShotCoroutine()
    {
        for (int i = 0; i < m_bulletNum; i++)
        {
            ShotBullet(transform.position, 90f);
            yield return new WaitForSeconds(m_betweenDelay);
        }
        FinishedShot();
    }
}
