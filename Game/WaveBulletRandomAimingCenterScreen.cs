using UnityEngine;

/// <summary>
/// A wave aimed at a random point of the screen's middle band, on its left or right half.
/// </summary>
public class WaveBulletRandomAimingCenterScreen : UbhNwayShot
{
    public float rangeY = 2f;

    public void Shoot(bool isLeft)
    {
        GameManager gm = Singleton<GameManager>.Instance;
        float x = isLeft ? Random.Range(gm.tranSideLeft.position.x, 0f) : Random.Range(0f, gm.tranSideRight.position.x);
        Vector3 target = new Vector3(x, Random.Range(-rangeY, rangeY), 0f);
        m_centerAngle = Mathf.Atan2(target.y - transform.position.y, target.x - transform.position.x) * Mathf.Rad2Deg;
        Shot();
    }
}
