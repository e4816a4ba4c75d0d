// Host content of the regular enemies: the prefabs of level 1's enemies (R1 gunship, rocket warning,
// Z11 laser), their bullets and shots, and the pool's explosion effects, as the prefab files would hold them.
using System.Collections.Generic;
using UnityEngine;

namespace Play
{
    /// <summary>
    /// Builds the enemy, bullet and effect prefabs from code and adds them to the pool and the
    /// level wave lists.
    /// </summary>
    public static class EnemyPlay
    {
        /// <summary>The pool's explosion effects, one a TypeEffectExploision.</summary>
        public static void Pool(PoolController pool)
        {
            // Adds one explosion effect per enum value, in the order Enum.GetValues returns them.
            foreach (SkyForce.TypeEffectExploision type in System.Enum.GetValues(typeof(SkyForce.TypeEffectExploision)))
            {
                // A foreach variable is new on each pass, so each factory lambda keeps its own
                // type.
                pool.listFxExploision.Add(EngineHost.Asset(() => Build.Object("Fx_" + type)));
            }
            pool.listBattleBreak.Add(EngineHost.Asset(() => Build.Add<BattleBreakeMove>("BattleBreak_MiniBoss")));
        }

        /// <summary>Level 1's waves after its gunships: a rocket warning, then a laser.</summary>
        public static void Level1Waves(LevelController level)
        {
            // Two more waves go on the end of listPath, one with the rocket asset and one with the
            // laser asset; each gets its own time and offset.
            level.listPath.Add(Build.Wave(EngineHost.Asset(Rocket), 5f, new Vector3(0f, 0f)));
            level.listPath.Add(Build.Wave(EngineHost.Asset(Laser), 6f, new Vector3(1.5f, 0f)));
        }

        /// <summary>Level 2's last wave: the B2 mini boss.</summary>
        public static void Level2Waves(LevelController level)
        {
            level.listPath.Add(Build.Wave(EngineHost.Asset(MiniBossB2), 6f, new Vector3(0f, 6.5f)));
        }

        /// <summary>
        /// Every enemy moves along a spline at speed 0.25 and clamps at the path's end; stop is
        /// false only for the R1 gunship and true for the rocket, the laser and the B2.
        /// </summary>
        static T Mover<T>(string name, bool stop) where T : EnemyController
        {
            var enemy = Build.Add<T>(name);
            var mover = enemy.gameObject.AddComponent<SplineAnimatorChangePath>();
            mover.speed = 0.25f;
            mover.wrapMode = SplineAnimator.WrapMode.Clamp;
            mover.isStop = stop;
            return enemy;
        }

        /// <summary>The R1 gunship: a three-way shot down while turned up, a five-way fan otherwise.</summary>
        public static GameObject EnemyR1()
        {
            var enemy = Mover<EnemyR1>("EnemyR1", false);
            enemy.maxHp = 10;
            enemy.atk = 10;
            enemy.score = 10;
            enemy.coin = 2;
            enemy.shootPercent = 100;
            // R1 drops the coin item through listItem, and its circle collider has a radius of
            // 0.4.
            enemy.listItem.Add(EngineHost.Asset(() => ShipPlay.Item<CoinItem>("ItemCoin").gameObject));
            enemy.gameObject.AddComponent<CircleCollider2D>().radius = 0.4f;
            enemy.Set("animatorRotation", enemy.gameObject.AddComponent<Animator>());
            var bullets = Build.Add<MultiBulletController>("Guns", enemy.transform);
            var bullet = EngineHost.Asset(Bullet);
            // Both shots fire the same bullet asset; listWave keeps the 3-bullet, 15-degree shot
            // first and the 5-bullet, 20-degree fan second.
            bullets.listWave = new List<UbhBaseShot> { Shot(bullets.transform, bullet, 3, 3, 15f), Shot(bullets.transform, bullet, 5, 5, 20f) };
            enemy.bulletController = bullets;
            return enemy.gameObject;
        }

        /// <summary>
        /// A spread shot of number bullets across way directions with between degrees between them,
        /// all at speed 4.
        /// </summary>
        static UbhBaseShot Shot(Transform parent, GameObject bullet, int number, int way, float between)
        {
            var shot = Build.Add<UbhNwayShot>("Shot" + way, parent);
            shot.m_bulletPrefab = bullet;
            shot.m_bulletNum = number;
            shot.m_wayNum = way;
            shot.m_betweenAngle = between;
            shot.m_bulletSpeed = 4f;
            return shot;
        }

        public static GameObject Bullet()
        {
            // Every enemy bullet deals 5, lives for 4 seconds and has a 0.1-radius collider.
            var bullet = Build.Add<EnemyBullet>("EnemyBullet");
            bullet.atk = 5;
            bullet.m_lifeTime = 4f;
            bullet.gameObject.AddComponent<CircleCollider2D>().radius = 0.1f;
            return bullet.gameObject;
        }

        public static GameObject Rocket()
        {
            var rocket = Mover<RocketWarning>("RocketWarning", true);
            rocket.atk = 20;
            rocket.moveSpeed = 8;
            // The warning object starts built with the false flag and the rocket object without
            // it; the warning time is 1.5 and the blast radius is 1.
            rocket.Set("timeWarning", 1.5f).Set("radiusExplosion", 1f)
                .Set("objWarning", Build.Object("Warning", rocket.transform, false))
                .Set("objRocket", Build.Object("Rocket", rocket.transform));
            return rocket.gameObject;
        }

        public static GameObject Laser()
        {
            var laser = Mover<EnemyLaserZ11>("EnemyLaserZ11", true);
            laser.atk = 20;
            var collider = laser.gameObject.AddComponent<BoxCollider2D>();
            // The laser's hit box is a thin column, 0.6 wide and 12 tall.
            collider.size = new Vector2(0.6f, 12f);
            var animator = laser.gameObject.AddComponent<Animator>();
            // The animator gets a controller holding a single clip named "start", 1 long.
            animator.runtimeAnimatorController = new RuntimeAnimatorController
            {
                animationClips = new[] { new AnimationClip { name = "start", length = 1f } }
            };
            // The same animator and collider go into the laser's private fields, along with an
            // attack time of 2.
            laser.Set("_animator", animator).Set("_collider", collider).Set("TIME_ATTACK", 2f);
            return laser.gameObject;
        }
    
        /// <summary>The B2 mini boss: two guns aiming at the ship, silent until it has come down.</summary>
        public static GameObject MiniBossB2()
        {
            // The B2 has 60 HP and moves at speed 2; its two guns below are separate parts, each
            // with its own HP and its own shots.
            var boss = Mover<MiniBossB2>("MiniBossB2", true);
            boss.maxHp = 60;
            boss.moveSpeed = 2;
            boss.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1f);
            var bullet = EngineHost.Asset(Bullet);
            for (int i = 0; i < 2; i++)
            {
                var gun = Build.Add<PartEnemyC1>("Gun" + (i + 1), boss.transform);
                // The two guns are mirrored at x -0.8 and 0.8, both 0.3 below the body's centre.
                gun.transform.localPosition = new Vector3(i == 0 ? -0.8f : 0.8f, -0.3f, 0f);
                gun.maxHp = 20;
                gun.timeShoot = 1f;
                // The gun's boxCollider field is given a CircleCollider2D.
                gun.boxCollider = gun.gameObject.AddComponent<CircleCollider2D>();
                var guns = Build.Add<MultiBulletController>("Bullets", gun.transform);
                // Each gun fires a 3-bullet, 3-way shot 10 degrees apart every 1, using the shared
                // enemy bullet asset.
                guns.listWave = new List<UbhBaseShot> { Shot(guns.transform, bullet, 3, 3, 10f) };
                gun.bulletController = guns;
                boss.listGuns.Add(gun);
            }
            return boss.gameObject;
        }
    }
}
