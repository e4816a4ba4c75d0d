// Host content: the shock-wave sprite on the zone 11 big boss's wave bullets (BulletSliceWave), as
// the bullet prefab would hold it: it grows from 0.3 to 1 over 0.5 s and fades in.
using UnityEngine;

namespace Play
{
    public static class SliceWavePlay
    {
        public static GameObject Wave(GameObject bullet)
        {
            var sprite = Build.Add<SpriteRenderer>("SliceWave", bullet.transform);
            bullet.AddComponent<BulletSliceWave>().Set("sprite", sprite).Set("scaleStart", new Vector3(0.3f, 0.3f, 1f))
                .Set("scaleEnd", Vector3.one).Set("timeScale", 0.5f);
            return bullet;
        }
    }
}
