// Stand-in for Uni Bullet Hell (UbhHomingShot): m_bulletNum bullets m_betweenDelay apart, each aimed
// at the target (the transform set, or the one of m_targetTagName) and turning toward it at
// m_homingAngleSpeed degrees a second.
using System.Collections;
using UnityEngine;

public class UbhHomingShot : UbhBaseShot
{
    public bool m_setTargetFromTag = true;
    public string m_targetTagName = "Player";
    public Transform m_targetTransform;
    public float m_homingAngleSpeed = 20f;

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
            if (0 < i && 0f < m_betweenDelay)
            {
                FiredShot();
                yield return UbhUtil.WaitForSeconds(m_betweenDelay);
            }
            if (m_targetTransform == null && m_setTargetFromTag)
            {
                m_targetTransform = UbhUtil.GetTransformFromTagName(m_targetTagName);
            }
            UbhBullet bullet = GetBullet(transform.position, transform.rotation);
            float angle = m_targetTransform != null ? UbhUtil.GetAngleFromTwoPosition(transform, m_targetTransform, UbhUtil.AXIS.X_AND_Y) : 270f;
            bullet.Shot(m_bulletSpeed, angle, m_accelerationSpeed, m_accelerationTurn, true, m_targetTransform, m_homingAngleSpeed,
                false, 0f, 0f, m_usePauseAndResume, m_pauseTime, m_resumeTime, UbhUtil.AXIS.X_AND_Y);
        }
        FiredShot();
        FinishedShot();
    }
}
