// Host content of zone 11's boss levels: the prefabs of mini boss 1 (level 102), mini boss 2 with its
// side ship (level 105) and the big dragon boss with its body parts (level 110), their states, guns,
// lasers and bullets, and the main menu's boss buttons choosing the boss levels (these and the
// Octopus's, the Crab's, zone 10's and zone 9's), as the prefab and scene files would hold them.
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

namespace Play
{
    /// <summary>
    /// The zone's bosses are built in code, tree by tree, with their serialized values set by name.
    /// </summary>
    public static class BossZone11
    {
        public const int LevelMiniBoss1 = 102, LevelMiniBoss2 = 105, LevelBigBoss = 110;

        /// <summary>The main menu's boss choice: each button selects its boss level, then Play loads it.</summary>
        public static void MainMenu(Transform menu)
        {
            // The buttons form a grid, x −2, 0 and 2 on rows y 4, 5 and 6.
            Choice(menu, "BtnBossMini1Z11", LevelMiniBoss1, new Vector3(-2f, 4f, 0));
            Choice(menu, "BtnBossMini2Z11", LevelMiniBoss2, new Vector3(0f, 4f, 0));
            Choice(menu, "BtnBigBossZ11", LevelBigBoss, new Vector3(2f, 4f, 0));
            Choice(menu, "BtnBossOctopus", BossOctopusCrab.LevelOctopus, new Vector3(-2f, 5f, 0));
            Choice(menu, "BtnBossCrab", BossOctopusCrab.LevelCrab, new Vector3(0f, 5f, 0));
            Choice(menu, "BtnBossMini2Z10", BossZone9And10.LevelZone10MiniBoss2, new Vector3(2f, 5f, 0));
            Choice(menu, "BtnBossMini2Z9", BossZone9And10.LevelZone9MiniBoss2, new Vector3(-2f, 6f, 0));
            Choice(menu, "BtnBossTankZ9", BossZone9And10.LevelZone9Tank, new Vector3(0f, 6f, 0));
        }

        static void Choice(Transform menu, string name, int level, Vector3 pos)
        {
            // The label is the name without its first three characters, so "BtnBossCrab" shows
            // "BossCrab".
            var button = Build.Button(name, menu, name.Substring(3));
            button.transform.position = pos;
            // level is a parameter, so each lambda keeps its own value; clicking only stores the
            // selection in the profile.
            button.onClick.AddListener(() => Singleton<GameManager>.Instance.profileUser.SetCurrentLevelSelect(level));
        }

        /// <summary>The three boss levels, the small gun bullet of the pool, and the ship's body the lasers aim at
        /// on the player's layer (10), which the electric trap's beam looks for.</summary>
        public static void Levels(GameController controller)
        {
            controller.shipController.gameObject.layer = 10;
            controller.poolController.prefabBulletG1 = EngineHost.Asset(BulletG1).GetComponent<BulletGunSmallMiniBossG1>();
            // Mini boss 1's level has two waves: the boss from (0, 7) and its body from (8, 0).
            // Level 105 does the same with the body coming from (−5.2, 0).
            controller.listLevel.Add(Level(LevelMiniBoss1, "LevelMiniBoss1Z11",
                Build.Wave(EngineHost.Asset(MiniBoss1), 0f, new Vector3(0f, 7f)),
                Build.Wave(EngineHost.Asset(BodyBoss1), 1f, new Vector3(8f, 0f))));
            controller.listLevel.Add(Level(LevelMiniBoss2, "LevelMiniBoss2Z11",
                Build.Wave(EngineHost.Asset(MiniBoss2), 0f, new Vector3(0f, 7f)),
                Build.Wave(EngineHost.Asset(BodyBoss2), 1f, new Vector3(-5.2f, 0f))));
            controller.listLevel.Add(Level(LevelBigBoss, "LevelBigBossZ11",
                Build.Wave(EngineHost.Asset(BigBoss), 0f, new Vector3(0f, 7f))));
        }

        /// <summary>
        /// Copies the waves into listPath in the order given, on a cloud map.
        /// </summary>
        static LevelController Level(int number, string name, params PathData[] waves)
        {
            var level = Build.Add<LevelController>(name);
            level.level = number;
            level.typeMap = SkyForce.TypeMap.Cloud;
            level.transformPath = Build.Object("Paths", level.transform).transform;
            level.transformIsLand = Build.Object("Islands", level.transform).transform;
            level.listIsLand = new List<IslandData>();
            level.listPath = new List<PathData>(waves);
            return level;
        }

        // ---- shared parts ----

        static T Boss<T>(string name, float hp) where T : EnemyController
        {
            var boss = Build.Add<T>(name);
            var mover = boss.gameObject.AddComponent<SplineAnimatorChangePath>();
            mover.isStop = true;
            boss.splineAnimator = mover;
            boss.maxHp = hp;
            boss.moveSpeed = 0;
            boss.rotationEnemy = boss.transform;
            var col = boss.gameObject.AddComponent<BoxCollider2D>();
            col.size = new Vector2(2f, 1.5f);
            boss.col = col;
            Build.Add<WarningBoss>("WarningBoss", boss.transform);
            return boss;
        }

        static DataExplosion Explosion(Transform parent)
        {
            var explosion = Build.Add<DataExplosion>("Explosion", parent);
            explosion.objExploDie = Build.Object("ExploDie", explosion.transform, false);
            return explosion;
        }

        /// <summary>
        /// Reparents each action under the new FSM object; listAction follows the argument order,
        /// which becomes the state index.
        /// </summary>
        static FSMBoss Fsm(Transform parent, params FSMActionBoss[] actions)
        {
            var fsm = Build.Add<FSMBoss>("FSM", parent);
            foreach (var a in actions) a.transform.SetParent(fsm.transform, false);
            fsm.listAction = new List<FSMActionBoss>(actions);
            return fsm;
        }

        static T Action<T>() where T : FSMActionBoss
        {
            // Created unparented, so Fsm must adopt it; an action never passed to Fsm stays at the
            // root.
            return Build.Add<T>(typeof(T).Name);
        }

        /// <summary>
        /// The shot is built unparented; Guns reparents it.
        /// </summary>
        static UbhNwayShot Nway(Transform parent, GameObject bullet, int number, int way, float between)
        {
            return Shot(Build.Add<UbhNwayShot>("Nway", parent), bullet, number, way, between);
        }

        static T Shot<T>(T shot, GameObject bullet, int number, int way, float between) where T : UbhNwayShot
        {
            shot.m_bulletPrefab = bullet;
            shot.m_bulletNum = number;
            shot.m_wayNum = way;
            shot.m_betweenAngle = between;
            // Every N-way shot from here fires at speed 4.
            shot.m_bulletSpeed = 4f;
            return shot;
        }

        static UbhHomingShot Homing(Transform parent, GameObject bullet)
        {
            var shot = Build.Add<UbhHomingShot>("Homing", parent);
            shot.m_bulletPrefab = bullet;
            shot.m_bulletNum = 1;
            shot.m_bulletSpeed = 3f;
            shot.m_homingAngleSpeed = 60f;
            return shot;
        }

        /// <summary>
        /// Moves each shot under the new controller; listWave keeps the argument order, which the
        /// shot indices rely on.
        /// </summary>
        static MultiBulletController Guns(Transform parent, params UbhBaseShot[] waves)
        {
            var guns = Build.Add<MultiBulletController>("Bullets", parent);
            foreach (var w in waves) w.transform.SetParent(guns.transform, false);
            guns.listWave = new List<UbhBaseShot>(waves);
            return guns;
        }

        /// <summary>
        /// A side gun at (x, −0.5) with 40 hp and timeShoot 1.5, firing 3 bullets over 3 ways 10°
        /// apart.
        /// </summary>
        static PartEnemy Gun(EnemyController boss, string name, float x, GameObject bullet)
        {
            var gun = Build.Add<PartEnemy>(name, boss.transform);
            gun.transform.localPosition = new Vector3(x, -0.5f, 0f);
            gun.maxHp = 40;
            gun.timeShoot = 1.5f;
            gun.boxCollider = gun.gameObject.AddComponent<CircleCollider2D>();
            gun.bulletController = Guns(gun.transform, Nway(null, bullet, 3, 3, 10f));
            return gun;
        }

        static BossEnemyLaserDamage[] Lasers(Transform parent, int count, float length)
        {
            var lasers = new BossEnemyLaserDamage[count];
            for (int i = 0; i < count; i++)
            {
                lasers[i] = Build.Add<BossEnemyLaserDamage>("Laser" + i, parent, false);
                // 1.6f * i makes the division float. With count 2 the lasers sit at x −0.8 and
                // 0.8; with 3, at −0.8, 0 and 0.8; count 1 takes the 0 branch, avoiding a division
                // by zero. The y offset of −length/2 makes the collider run from the parent down
                // to −length.
                lasers[i].transform.localPosition = new Vector3(count == 1 ? 0f : -0.8f + 1.6f * i / (count - 1), -length / 2f, 0f);
                lasers[i].gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, length);
                Build.Add<SpriteRenderer>("laser", lasers[i].transform);
            }
            return lasers;
        }

        static GameObject Bullet()
        {
            return EnemyPlay.Bullet();
        }

        static GameObject BulletG1()
        {
            var bullet = Build.Add<BulletGunSmallMiniBossG1>("BulletGunSmallMiniBossG1");
            bullet.gameObject.AddComponent<CircleCollider2D>().radius = 0.15f;
            return bullet.gameObject;
        }

        // ---- mini boss 1 ----

        /// <summary>Mini boss 1: two guns, an electric trap, split lasers, split bullets, parallel and zigzag lasers, rockets and fire balls.</summary>
        public static GameObject MiniBoss1()
        {
            // Mini boss 1 root with 300 hp.
            var boss = Boss<MiniBoss1Z11Controller>("MiniBoss1Z11", 300);
            boss._animator = boss.gameObject.AddComponent<Animator>();
            boss._explosion = Explosion(boss.transform);
            boss.Set("TIME_DELAY_RANDOM_ATTACK", 0.5f).Set("deltaLeftRight", new Vector2(1f, -1f)).Set("deltaTopCenter", new Vector2(-1.5f, 1.5f));
            var bullet = EngineHost.Asset(Bullet);
            // The list ends with 22 shots. Index 0 is a 5-way spread, 1–4 homing, 5 one split
            // laser, 6 two split lasers 40° apart, 7–12 homing and 13–21 Base8; the loop bounds
            // name the indices they fill.
            var waves = new List<UbhBaseShot> { Nway(null, bullet, 5, 5, 15f) };
            for (int i = 1; i <= 4; i++) waves.Add(Homing(null, bullet));
            var split = EngineHost.Asset(MovingSplitLaser);
            waves.Add(Nway(null, split, 1, 1, 0f));
            waves.Add(Nway(null, split, 2, 2, 40f));
            for (int i = 7; i <= 12; i++) waves.Add(Homing(null, bullet));
            // Each Base8 shot fires 8 bullets over 8 ways 45° apart, a full 360° ring.
            for (int i = 13; i <= 21; i++) waves.Add(Shot(Build.Add<WaveBulletEnemyBase8>("Base8"), bullet, 8, 8, 45f));
            boss._multiBulletController = Guns(boss.transform, waves.ToArray());
            boss.listGuns.Add(Gun(boss, "GunLeft", -1f, bullet));
            boss.listGuns.Add(Gun(boss, "GunRight", 1f, bullet));

            var trap = Action<MB1Z11ElectricTrapAction>();
            var electrics = new List<ElectricTrapBullet>();
            // Four inactive electric trap bullets are kept under the trap action's own object.
            for (int i = 0; i < 4; i++) electrics.Add(Electric(trap.transform, i));
            trap.Set("damagePercent", 0.1f).Set("floatSpeed", 1f).Set("timeBetweenSpawn", 0.2f).Set("timeBetweenElectric", 0.3f).Set("electrics", electrics);
            var randomSplit = Action<MB1Z11RandomSplitBulletAction>();
            randomSplit.Set("damagePercentBullet_C", 0.05f).Set("damagePercentBullet_X", 0.08f)
                .Set("transSpawnPositions", new[] { Build.Object("SpawnL", boss.transform).transform, Build.Object("SpawnR", boss.transform).transform });
            var parallel = Action<MB1Z11ParallelLaserAction>();
            parallel.Set("TIME_ATTACK", 2f).Set("TIME_BETWEEN_BULLET", 0.4f).Set("laserDamagePercent", 0.1f).Set("lasers", Lasers(boss.transform, 2, 10f));
            var zigzag = Action<MB1Z11ZigzacLaserAction>();
            var lines = new LineRenderer[2];
            var starts = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                // Each zigzag laser is an inactive three-point line.
                lines[i] = Build.Add<LineRenderer>("ZigzagLaser" + i, boss.transform, false);
                lines[i].positionCount = 3;
                starts[i] = Build.Object("ZigzagStart" + i, boss.transform);
                // The start points sit at x ±0.6, tilted −30° on the left and 30° on the right.
                starts[i].transform.localPosition = new Vector3(i == 0 ? -0.6f : 0.6f, -0.5f, 0f);
                starts[i].transform.localEulerAngles = new Vector3(0f, 0f, i == 0 ? -30f : 30f);
            }
            zigzag.Set("TIME_ATTACK", 2f).Set("TIME_BETWEEN_ROCKET", 0.3f).Set("damageLaserPercent", 0.05f).Set("lasers", lines);
            zigzag.startPoints = starts;
            // State indices: 0 move in, 1 appear, 2 electric trap, 3 split laser bullets, 4 random
            // split, 5 parallel lasers, 6 zigzag lasers, 7 rockets, 8 fire balls.
            boss._fsm = Fsm(boss.transform, Action<MB1Z11MoveStartAction>(), Action<MB1Z11AppearAction>(), trap,
                Action<MB1Z11SplitLaserBulletAction>(), randomSplit, parallel, zigzag, Action<MB1Z11RocketBulletAction>(),
                Action<MB1Z11FireBallBulletAction>());
            return boss.gameObject;
        }

        static ElectricTrapBullet Electric(Transform parent, int i)
        {
            // The trap bullet's object is created inactive and holds a two-point trail line and a
            // sprite child.
            var go = Build.Object("Electric" + i, parent, false);
            Build.Add<LineRenderer>("Trail", go.transform).positionCount = 2;
            var electric = go.AddComponent<ElectricTrapBullet>();
            electric.sprite = Build.Object("Sprite", go.transform);
            return electric;
        }

        static GameObject MovingSplitLaser()
        {
            var bullet = Build.Add<MovingSplitLaserBullet>("MovingSplitLaserBullet");
            bullet.m_lifeTime = 8f;
            bullet.atk = 10;
            bullet.gameObject.AddComponent<CircleCollider2D>().radius = 0.2f;
            // The split laser bullet refers to the laser pair prefab, itself built through
            // EngineHost.Asset.
            bullet.Set("timeHoming", 0.8f).Set("prfSubBullet", EngineHost.Asset(LaserPairSplit)).Set("quantitySubBullet", 4).Set("spawnRange", 1.5f);
            return bullet.gameObject;
        }

        static GameObject LaserPairSplit()
        {
            var bullet = Build.Add<LaserPairSplitBullet>("LaserPairSplitBullet");
            bullet.m_lifeTime = 6f;
            bullet.atk = 10;
            bullet.animator = bullet.gameObject.AddComponent<Animator>();
            bullet.gameObject.AddComponent<CircleCollider2D>().radius = 0.2f;
            bullet.Set("timeAutoDestroy", 3f);
            return bullet.gameObject;
        }

        static GameObject BodyBoss1()
        {
            // The body boss that comes in as the level's second wave, with 1000 hp.
            var body = Build.Add<BodyBoss1Z11>("BodyBoss1Z11");
            body.gameObject.AddComponent<SplineAnimatorChangePath>().isStop = true;
            body.moveSpeed = 2f;
            body.maxHp = 1000;
            body.isAutoDie = true;
            body.autoRotateRounds = 1;
            return body.gameObject;
        }

        // ---- mini boss 2 ----

        /// <summary>Mini boss 2: its side ship's sweeping laser, body guns, arms, parallel and cluster lasers, rockets and fire balls.</summary>
        public static GameObject MiniBoss2()
        {
            // Mini boss 2 root with 300 hp.
            var boss = Boss<MiniBoss2Z11Controller>("MiniBoss2Z11", 300);
            boss._animator = boss.gameObject.AddComponent<Animator>();
            boss.gameObject.AddComponent<MB2Z11AnimationEventHandler>();
            // The clip lasts 1 s and raises atk at 0.5 s; MB2Z11AnimationEventHandler sits on the
            // same object as the Animator, which is where Unity delivers animation events.
            var attack = new AnimationClip { name = "arm_attack", length = 1f, events = new[] { new AnimationEvent { functionName = "atk", time = 0.5f } } };
            boss._animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { attack } };
            // Both clipOn keys map to the same attack clip.
            boss._animator.runtimeAnimatorController.clipOn["Layer1_Param=30"] = attack;
            boss._animator.runtimeAnimatorController.clipOn["Layer1_Param=31"] = attack;
            boss._explosion = Explosion(boss.transform);
            boss.Set("TIME_DELAY_RANDOM_ATTACK", 0.5f).Set("deltaLeftRight", new Vector2(1f, -1f)).Set("deltaTopCenter", new Vector2(-1.5f, 1.5f));
            var bullet = EngineHost.Asset(Bullet);
            // Indices: 0 is a 5-way spread, 1–6 homing, 7–13 are 3-way 20° shots, and 14 is the
            // fire ball.
            var waves = new List<UbhBaseShot> { Nway(null, bullet, 5, 5, 15f) };
            for (int i = 1; i <= 6; i++) waves.Add(Homing(null, bullet));
            for (int i = 7; i <= 13; i++) waves.Add(Nway(null, bullet, 3, 3, 20f));
            var fire = Build.Add<WaveBulletRandomAimingCenterScreen>("RandomAimingCenterScreen");
            // One fire ball per shot; the fire ball prefab in turn refers to the big fire ball as
            // its child bullet.
            waves.Add(Shot(fire, EngineHost.Asset(FireBall), 1, 1, 0f));
            boss._bulletController = Guns(boss.transform, waves.ToArray());
            boss.listGuns.Add(Gun(boss, "GunLeft", -1f, bullet));
            boss.listGuns.Add(Gun(boss, "GunRight", 1f, bullet));
            boss._SEenemyShip = SEShip(boss.transform);

            var bodyGun = Action<MB2Z11BodyGunAction>();
            var sins = new BulletMoveSinController[2];
            for (int i = 0; i < 2; i++)
            {
                // Two sine guns sit at x ±0.4, 0.6 below the boss, firing the shared bullet.
                sins[i] = Build.Add<BulletMoveSinController>("SinGun" + i, boss.transform);
                sins[i].transform.localPosition = new Vector3(i == 0 ? -0.4f : 0.4f, -0.6f, 0f);
                sins[i].prefabBullet = bullet;
            }
            bodyGun.Set("TIME_ATTACK", 2f).Set("timeBetweenDelay", 0.4f).Set("damagePercent", 5f).Set("speedBullet", 4f).Set("gunSinBullets", sins);
            var arm = Action<MB2Z11ArmAttackAction>();
            var hands = new MB2Z11ArmDamage[2];
            for (int i = 0; i < 2; i++)
            {
                // Each arm has a spine bone component and a radius 0.4 collider.
                hands[i] = Build.Add<MB2Z11ArmDamage>(i == 0 ? "ArmLeft" : "ArmRight", boss.transform);
                hands[i].transform.localPosition = new Vector3(i == 0 ? -1.2f : 1.2f, -0.3f, 0f);
                hands[i].gameObject.AddComponent<SkeletonUtilityBone>();
                hands[i].gameObject.AddComponent<CircleCollider2D>().radius = 0.4f;
            }
            arm.Set("timeBetweenDelay", 0.5f).Set("damagePercentOnHand", 0.15f).Set("hands", hands).Set("speedHandAttack", 8f).Set("timeDelayAttackHand", 0.3f);
            var parallel = Action<MB2Z11ParallelLaserAction>();
            parallel.Set("TIME_ATTACK", 2f).Set("damagePercent", 0.1f).Set("lasers", Lasers(boss.transform, 2, 10f));
            var cluster = Action<MB2Z11ClusterLaserAction>();
            cluster.Set("TIME_ATTACK", 2f).Set("timeDelayBetween", 0.3f).Set("timeBetweenBulletWay", 0.1f).Set("damagePercent", 0.1f).Set("lasers", Lasers(boss.transform, 3, 10f));
            // Set returns the action itself, so the rocket action can be set inline. Indices: 0
            // move in, 1 appear, 2 body guns, 3 arms, 4 parallel lasers, 5 cluster lasers, 6
            // rockets, 7 fire balls.
            boss._fsm = Fsm(boss.transform, Action<MB2Z11MoveStartAction>(), Action<MB2Z11AppearAction>(), bodyGun, arm, parallel, cluster,
                Action<MB2Z11BodyRocketAction>().Set("timeBetweenDelay", 0.5f), Action<MB2Z11FireBallBulletAction>());
            return boss.gameObject;
        }

        static MB2Z11SEShipLaser SEShip(Transform parent)
        {
            // The side ship has 80 hp, its own explosion, and a hidden hp bar with a fill
            // transform.
            var se = Build.Add<MB2Z11SEShipLaser>("SEShipLaser", parent);
            se.maxHp = 80;
            se.boxCollider = se.gameObject.AddComponent<BoxCollider2D>();
            se._explosion = Explosion(se.transform);
            se.g_Hp = Build.Object("HpBar", se.transform, false);
            se.progressHp = Build.Object("HpFill", se.g_Hp.transform).transform;
            var laser = Lasers(se.transform, 1, 10f)[0];
            // The single laser is switched on but given a y scale of 0, so it starts with no
            // length.
            laser.gameObject.SetActive(true);
            laser.transform.localScale = new Vector3(1f, 0f, 1f);
            se.Set("speedMove", 2f).Set("deltaLeftRight", new Vector2(0.5f, -0.5f)).Set("deltaTop", -1f).Set("damagePercent", 0.1f)
                .Set("laser", laser).Set("timeInterval", 3f).Set("timeActiveLaser", 1f);
            return se;
        }

        static GameObject FireBall()
        {
            var ball = Build.Add<MB2Z11BulletFireBall>("MB2Z11BulletFireBall");
            ball.m_lifeTime = 4f;
            ball.gameObject.AddComponent<CircleCollider2D>().radius = 0.2f;
            ball.Set("damagePercent", 0.05f).Set("timeBeforeSpawn", 0.8f).Set("prfChildBullet", EngineHost.Asset(BigFireBall));
            return ball.gameObject;
        }

        static GameObject BigFireBall()
        {
            var ball = Build.Add<MB2Z11BulletBigFireBall>("MB2Z11BulletBigFireBall");
            ball.m_lifeTime = 4f;
            ball.gameObject.AddComponent<CircleCollider2D>().radius = 0.4f;
            ball.Set("damagePercent", 0.08f).Set("timeAutoDestroy", 1f);
            return ball.gameObject;
        }

        static GameObject BodyBoss2()
        {
            // The second mini boss's body, with 1000 hp and moveSpeed 4.
            var body = Build.Add<BodyBoss2Z11>("BodyBoss2Z11");
            body.gameObject.AddComponent<SplineAnimatorChangePath>().isStop = true;
            body.moveSpeed = 4f;
            body.maxHp = 1000;
            return body.gameObject;
        }

        // ---- big boss ----

        /// <summary>The big dragon: a head on spline paths with its arm, bodies, gun bodies and tail trailing it.</summary>
        public static GameObject BigBoss()
        {
            var boss = Boss<BigBossZone11Controller>("BigBossZone11", 500);
            // Set after Boss, which had zeroed moveSpeed.
            boss.moveSpeed = 4f;
            boss._animator = boss.gameObject.AddComponent<Animator>();
            boss._explosion = Explosion(boss.transform);
            var bullet = EngineHost.Asset(() => SliceWavePlay.Wave(Bullet()));
            var waves = new List<UbhBaseShot>();
            // Twelve shots, each firing 3 bullets over 3 ways 30° apart.
            for (int i = 0; i < 12; i++) waves.Add(Nway(null, bullet, 3, 3, 30f));
            boss._bulletController = Guns(boss.transform, waves.ToArray());
            var parts = new[] { "prfArm", "prfBody", "prfBodyGun", "prfTail" };
            var types = new[] { BigBossZone11Part.DragonPartType.Arm, BigBossZone11Part.DragonPartType.Body, BigBossZone11Part.DragonPartType.BodyGun, BigBossZone11Part.DragonPartType.Tail };
            var prefabs = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                // The type is copied to a local because a C# for loop shares i across iterations.
                // A lambda reading types[i] could run with i already at 4; the copy keeps each
                // prefab's type correct whenever the lambda runs.
                var type = types[i];
                prefabs[i] = EngineHost.Asset(() => Part<BigBossZone11Part>(type));
                // The four part prefabs are also kept in an array so the fake dragon reuses the
                // same ones.
                boss.Set(parts[i], prefabs[i]);
            }
            boss.Set("speedFollow", 0.5f).Set("totalPartNum", 8).Set("easeMoving", DG.Tweening.Ease.Linear);
            // Each skill path becomes a child LevelController holding one PathData with these
            // points, stored on the boss under the same name; for example, pathSkill_MoveStart
            // runs from (0, 4) to (0, 2.5).
            var paths = new Dictionary<string, Vector3[]>
            {
                { "pathSkill_MoveStart", new[] { new Vector3(0f, 4f), new Vector3(0f, 2.5f) } },
                { "pathSkill_BodyHomingRocket", new[] { new Vector3(-2f, 3f), new Vector3(2f, 2f), new Vector3(0f, 2.5f) } },
                { "pathSkill_BodyRandomBullet", new[] { new Vector3(2f, 3f), new Vector3(-2f, 2f), new Vector3(0f, 3f) } },
                { "pathSkill_BodyShurikenBullet", new[] { new Vector3(1f, 3f), new Vector3(-2f, 2f), new Vector3(0f, 2.5f) } },
                { "pathSkill_EyeLaser", new[] { new Vector3(-1f, 1f), new Vector3(1f, 2f), new Vector3(0f, 3f) } },
                { "pathSkill_HeadSliceWave", new[] { new Vector3(2f, 1f), new Vector3(-2f, 3f), new Vector3(0f, 2f) } },
                { "pathSkill_MoveNoAttack", new[] { new Vector3(-2f, 2f), new Vector3(2f, 3f), new Vector3(0f, 2f) } },
            };
            foreach (var p in paths)
            {
                var level = Build.Add<LevelController>(p.Key, boss.transform);
                level.listPath = new List<PathData> { new PathData { listPos = new List<Vector3>(p.Value) } };
                boss.Set(p.Key, level);
            }

            var rocket = Action<BBZ11BodyHomingRocketAction>().Set("timeDelayBetween", 0.2f).Set("timeDelayBetweenElectric", 0.3f);
            // The fake dragon is built from the same four part prefabs as the real one.
            var shuriken = Action<BBZ11BodyShurikenAction>().Set("TIME_ATTACK", 2f).Set("prfFakeDragon", EngineHost.Asset(() => FakeDragon(prefabs)));
            var eyes = Action<BBZ11LaserEyesAction>().Set("TIME_ATTACK", 2f).Set("damagePercent", 0.1f).Set("lasers", Lasers(boss.transform, 2, 10f))
                .Set("prfFakeBodyPart", EngineHost.Asset(() => Part<BigBossZone11Part>(BigBossZone11Part.DragonPartType.FakeBody)));
            // State indices: 0 move in, 1 homing rockets, 2 random bullets, 3 shuriken, 4 eye
            // lasers, 5 slice wave, 6 move without attacking.
            boss._fsm = Fsm(boss.transform, Action<BBZ11MoveStartAction>(), rocket, Action<BBZ11BodyRandomBulletAction>(), shuriken, eyes,
                Action<BBZ11HeadSliceWaveAction>(), Action<BBZ11MoveNoAttackAction>());
            return boss.gameObject;
        }

        /// <summary>A dragon part: its animated mesh, its explosion, and for an arm or a gun body its guns.</summary>
        static GameObject Part<T>(BigBossZone11Part.DragonPartType type) where T : BigBossZone11Part
        {
            // The name joins the prefix and the enum name, for example "BBZ11PartArm".
            var part = Build.Add<T>("BBZ11Part" + type);
            part.partType = type;
            part.isRotation = false;
            part.boxCollider = part.gameObject.AddComponent<CircleCollider2D>();
            part.animatorGun = Build.Add<Animator>("Mesh", part.transform);
            part.animatorGun.gameObject.AddComponent<MeshRenderer>();
            part.explosion = Explosion(part.transform);
            var bullet = EngineHost.Asset(Bullet);
            // Only arms and gun bodies get guns. An arm fires two homing electric balls, and a gun
            // body one homing shot plus eight 2-way 20° shots. Other part types get no bullet
            // controller.
            if (type == BigBossZone11Part.DragonPartType.Arm)
            {
                var ball = EngineHost.Asset(ElectricBall);
                part.bulletController = Guns(part.transform, Homing(null, ball), Homing(null, ball));
            }
            else if (type == BigBossZone11Part.DragonPartType.BodyGun)
            {
                var waves = new List<UbhBaseShot> { Homing(null, bullet) };
                for (int i = 1; i <= 8; i++) waves.Add(Nway(null, bullet, 2, 2, 20f));
                part.bulletController = Guns(part.transform, waves.ToArray());
            }
            return part.gameObject;
        }

        static GameObject FakeDragon(GameObject[] prefabs)
        {
            // Built as a part, so it gets the collider, mesh and explosion, then set up like the
            // real dragon but with 6 parts instead of 8.
            var dragon = Part<BigBossZone11FakeDragon>(BigBossZone11Part.DragonPartType.FakeDragon);
            dragon.GetComponent<BigBossZone11FakeDragon>().Set("speedFollow", 0.5f).Set("totalPartNum", 6)
                .Set("prfArm", prefabs[0]).Set("prfBody", prefabs[1]).Set("prfBodyGun", prefabs[2]).Set("prfTail", prefabs[3]);
            return dragon;
        }

        static GameObject ElectricBall()
        {
            var ball = Build.Add<BBZ11CustomElectricBallBullet>("BBZ11ElectricBall");
            // The arm's electric ball: atk 15, lifetime 4 s.
            ball.atk = 15;
            ball.m_lifeTime = 4f;
            ball.gameObject.AddComponent<CircleCollider2D>().radius = 0.25f;
            return ball.gameObject;
        }
    }
}
