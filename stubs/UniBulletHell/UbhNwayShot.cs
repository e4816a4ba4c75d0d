// Stand-in for Uni Bullet Hell (UbhNwayShot): m_bulletNum bullets in lines of m_wayNum ways, the ways
// m_betweenAngle apart around m_centerAngle (degrees, 270 is straight down), the lines
// m_nextLineDelay seconds apart.
using System.Collections;
using UnityEngine;

public class UbhNwayShot : UbhBaseShot
{
    public int m_wayNum = 5;
    public float m_centerAngle = 270f;
    public float m_betweenAngle = 10f;
    public float m_nextLineDelay = 0.1f;

    public override void Shot()
    {
        if (m_shooting) return;
        m_shooting = true;
        StartCoroutine(ShotCoroutine());
    }

    private IEnumerator ShotCoroutine()
    {
        int wayIndex = 0;
        for (int i = 0; i < m_bulletNum; i++)
        {
            if (m_wayNum <= wayIndex)
            {
                wayIndex = 0;
                if (m_nextLineDelay > 0f)
                {
                    yield return new WaitForSeconds(m_nextLineDelay);
                }
            }
            ShotBullet(transform.position, WayAngle(wayIndex));
            wayIndex++;
        }
        FinishedShot();
    }

    /// <summary>The angle of a way: the ways alternate either side of the center angle.</summary>
    protected float WayAngle(int wayIndex)
    {
        float baseAngle = m_wayNum % 2 == 0 ? m_centerAngle - m_betweenAngle / 2f : m_centerAngle;
        return baseAngle + m_betweenAngle * ((wayIndex + 1) / 2) * (wayIndex % 2 == 0 ? -1 : 1);
    }
}
