// Host content: the Swallow's main wave (WaveShip2) with its five muzzles, left to right, as the
// ship prefab would hold them.
using System.Collections.Generic;
using UnityEngine;

namespace Play
{
    public static class SwallowWavePlay
    {
        public static void Join(SwallowAircraft ship)
        {
            var gun = (MultiBulletController)ship.shipData.bulletController;
            var wave = Build.Add<WaveShip2>("WaveShip2", gun.transform);
            wave.m_bulletPrefab = gun.listWave[0].m_bulletPrefab;
            Object.Destroy(gun.listWave[0].gameObject);
            gun.listWave[0] = wave;
            ship.listPosShot = new List<Transform>();
            for (int i = 0; i < 5; i++)
            {
                var muzzle = Build.Object("Muzzle" + i, ship.transform).transform;
                muzzle.localPosition = new Vector3(-0.6f + 0.3f * i, 0.5f, 0f);
                ship.listPosShot.Add(muzzle);
            }
        }
    }
}
