// Stand-in for Uni Bullet Hell (UbhLinearShot): m_bulletNum bullets side by side, all flying
// straight up.
using UnityEngine;

public class UbhLinearShot : UbhBaseShot
{
    public float m_spacing = 0.3f;

    public override void Shot()
    {
        for (int i = 0; i < m_bulletNum; i++)
        {
            var offset = (i - (m_bulletNum - 1) / 2f) * m_spacing;
            ShotBullet(transform.position + Vector3.right * offset, 90f);
        }
    }
}
