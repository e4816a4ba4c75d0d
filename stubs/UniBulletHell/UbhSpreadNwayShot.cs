// Stand-in for Uni Bullet Hell (UbhSpreadNwayShot): an n-way shot whose lines get faster and faster,
// each line m_diffSpeed quicker than the one before.
using System.Collections;
using UnityEngine;

public class UbhSpreadNwayShot : UbhNwayShot
{
    public float m_diffSpeed = 0.5f;

    public override void Shot()
    {
        if (m_shooting) return;
        m_shooting = true;
        StartCoroutine(ShotCoroutine());
    }

    private IEnumerator ShotCoroutine()
    {
        int wayIndex = 0;
        float speed = m_bulletSpeed;
        for (int i = 0; i < m_bulletNum; i++)
        {
            if (m_wayNum <= wayIndex)
            {
                wayIndex = 0;
                speed += m_diffSpeed;
                if (m_nextLineDelay > 0f)
                {
                    yield return new WaitForSeconds(m_nextLineDelay);
                }
            }
            ShotBullet(GetBullet(transform.position, Quaternion.identity), speed, WayAngle(wayIndex));
            wayIndex++;
        }
        FinishedShot();
    }
}
