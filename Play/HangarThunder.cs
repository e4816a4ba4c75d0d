// Host content: the Thunder ship's hangar showcase as its prefab would hold it, a lightning
// controller with the three beam anchors (centre, right, left) and the beam prefab.
using UnityEngine;

namespace Play
{
    public static class HangarThunder
    {
        public static ShipLobby Ship(ActiveShipDevice device)
        {
            var ship = device.gameObject.AddComponent<ThunderAircraftLobby>();
            var lightning = Build.Add<BulletLightningController>("Lightning", device.transform);
            lightning.posBullet = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                lightning.posBullet[i] = Build.Object("Beam" + i, lightning.transform, false).transform;
                lightning.posBullet[i].localPosition = new Vector3(i == 0 ? 0f : i == 1 ? 0.3f : -0.3f, 0.5f, 0f);
            }
            lightning.prefabBulletLightning = EngineHost.Asset(() =>
            {
                var beam = Build.Add<LineRenderer>("BulletLightning").gameObject.AddComponent<BulletLighting>();
                beam.MaxBeamLength = 20f;
                beam.beamScale = 0.15f;
                beam.UVTime = -3f;
                return beam;
            });
            lightning.soundShot = lightning.gameObject.AddComponent<AudioSource>();
            lightning.soundShot.enabled = false;
            ship.bulletController = lightning;
            return ship;
        }
    }
}
