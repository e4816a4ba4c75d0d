using System.Collections;
using UnityEngine;

/// <summary>
/// Fires m_bulletNum bullets one after another, m_betweenDelay apart, along m_angle (degrees from
/// straight up, turning left: 180 is straight down).
/// </summary>
public class WaveBulletEnemyBase7 : UbhBaseShot
{
    public float m_angle = 180f;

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
            ShotBullet(transform.position, m_angle + 90f);
            yield return new WaitForSeconds(m_betweenDelay);
        }
        FinishedShot();
    }
}
