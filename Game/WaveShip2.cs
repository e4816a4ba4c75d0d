/*
 * Fires one volley from up to five muzzle transforms taken from the ship, choosing muzzles
 * symmetrically for the bullet count. Init copies the muzzle list from either the lobby ship or
 * the in-game ship. Shot runs ProcessShot at once, and ShotCoroutine repeats the same steps as an
 * iterator. Both paths refuse to fire while m_shooting is true and set it before spawning bullets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class WaveShip2 : UbhBaseShot
{
    [Range(0f, 360f)]
    [FormerlySerializedAs("_Angle")]
    public float m_angle = 0f;
	SwallowAircraft ship;
    public List<Transform> listPosShot;
    /// <summary>
    /// A fixed five-slot buffer reused by every shot. Only the first m_bulletNum slots are
    /// refilled, so later slots can still hold muzzles from an earlier, larger volley.
    /// </summary>
    Transform[] listPos = new Transform[5];
    /// <summary>
    /// Casts character to the lobby or in-game ship type according to isLobby. It keeps a reference
    /// to that ship's listPosShot rather than a copy.
    /// </summary>
    public override void Init(Object character, bool isLobby = false)
    {
        base.Init(character, isLobby);
        if (isLobby)
        {
            SwallowAircraftLobby shipLobby = (SwallowAircraftLobby)character;

            listPosShot = shipLobby.listPosShot;
        }
        else
        {
            SwallowAircraft ship = (SwallowAircraft)character;
            listPosShot = ship.listPosShot;
        }
    }
    /// <summary>
    /// Fires synchronously through ProcessShot, not through ShotCoroutine.
    /// </summary>
    public override void Shot()
    {
        ProcessShot();
    }
    /// <summary>
    /// Does the same steps as ProcessShot. It ends during its first MoveNext, so running it as a
    /// coroutine adds no delay between bullets.
    /// </summary>
    IEnumerator ShotCoroutine()
    {
        // 弾数と弾速のチェック
        if (m_bulletNum <= 0 || m_bulletSpeed <= 0f)
        {
            yield break;
        }

        // シューティング中かどうかのチェック
        if (m_shooting)
        {
            yield break;
        }

        m_shooting = true;

        switch (m_bulletNum)
        {
            case 1:
                listPos[0] = listPosShot[2];
                break;
            case 2:
                listPos[0] = listPosShot[1];
                listPos[1] = listPosShot[3];
                break;
            case 3:
                listPos[0] = listPosShot[1];
                listPos[1] = listPosShot[2];
                listPos[2] = listPosShot[3];
                break;
            case 4:
                listPos[0] = listPosShot[0];
                listPos[1] = listPosShot[1];
                listPos[2] = listPosShot[3];
                listPos[3] = listPosShot[4];
                break;
            case 5:
                listPos[0] = listPosShot[0];
                listPos[1] = listPosShot[1];
                listPos[2] = listPosShot[2];
                listPos[3] = listPosShot[3];
                listPos[4] = listPosShot[4];
                break;
        }
        for (int i = 0; i < m_bulletNum; ++i)
        {
            UbhBullet bullet = GetBullet(listPos[i].position, transform.rotation);
            if (bullet == null)
            {
                break;
            }

            ShotBullet(bullet, m_bulletSpeed, m_angle);

            if (isLooby)
            {
                AutoReleaseBullet(bullet);
            }
        }
        FiredShot();
        FinishedShot();

        yield break;
    }
    void ProcessShot()
    {
        // 弾数と弾速のチェック
        if (m_bulletNum <= 0 || m_bulletSpeed <= 0f)
        {
            return;
        }

        // シューティング中かどうかのチェック
        if (m_shooting)
        {
            return;
        }

        m_shooting = true;

        // Centres the pattern on muzzle 2. For example, 2 bullets use muzzles 1 and 3, and 4
        // bullets skip the centre and use 0, 1, 3 and 4. This needs listPosShot to hold at least
        // five entries.
        switch (m_bulletNum)
        {
            case 1:
                listPos[0] = listPosShot[2];
                break;
            case 2:
                listPos[0] = listPosShot[1];
                listPos[1] = listPosShot[3];
                break;
            case 3:
                listPos[0] = listPosShot[1];
                listPos[1] = listPosShot[2];
                listPos[2] = listPosShot[3];
                break;
            case 4:
                listPos[0] = listPosShot[0];
                listPos[1] = listPosShot[1];
                listPos[2] = listPosShot[3];
                listPos[3] = listPosShot[4];
                break;
            case 5:
                listPos[0] = listPosShot[0];
                listPos[1] = listPosShot[1];
                listPos[2] = listPosShot[2];
                listPos[3] = listPosShot[3];
                listPos[4] = listPosShot[4];
                break;
        }
        // Each bullet spawns at its muzzle with the ship's rotation and travels at m_angle. If
        // GetBullet returns null, the volley stops and the remaining muzzles stay unfired.
        for (int i = 0; i < m_bulletNum; ++i)
        {
            UbhBullet bullet = GetBullet(listPos[i].position, transform.rotation);
            if (bullet == null)
            {
                break;
            }

            ShotBullet(bullet, m_bulletSpeed, m_angle);

            // In the lobby, every bullet fired is also passed to AutoReleaseBullet.
            if (isLooby)
            {
                AutoReleaseBullet(bullet);
            }
        }
        FiredShot();
        FinishedShot();
    }
}
