using System.Collections;
using UnityEngine;

/// <summary>
/// Fires, while it is on, volleys of m_bulletNum bullets one after another, m_betweenDelay apart,
/// each aimed at the target of the tag turned by a random angle within the spread.
/// </summary>
public class WaveBulletRandomAimingSpread : UbhBaseShot
{
    public string m_targetTagName = "Player";
    [Range(0, 360)] public float m_spreadAngle = 30f;

    private bool isShooting;

    public override void Shot()
    {
        Shoot(true);
    }

    /// <summary>Turns the shot on (a volley starts unless one is firing) or off (it stops).</summary>
    public void Shoot(bool isShoot)
    {
        isShooting = isShoot;
        if (!isShoot || m_shooting) return;
        m_shooting = true;
        StartCoroutine(ShotCoroutine());
    }

    private IEnumerator ShotCoroutine()
    {
        for (int i = 0; i < m_bulletNum && isShooting; i++)
        {
            Transform target = UbhUtil.GetTransformFromTagName(m_targetTagName);
            float angle = target != null ? UbhUtil.GetAngleFromTwoPosition(transform, target, UbhUtil.AXIS.X_AND_Y) : 270f;
            ShotBullet(transform.position, angle + Random.Range(-m_spreadAngle / 2f, m_spreadAngle / 2f));
            yield return new WaitForSeconds(m_betweenDelay);
        }
        FinishedShot();
    }
}
