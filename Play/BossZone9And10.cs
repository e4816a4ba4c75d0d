// Host content of the zone 10 and zone 9 boss levels: the boss prefabs (their parts, state machines,
// shots, bullets and animation clips with their events) and one level for each, as the prefab and scene
// files would hold them. A level is chosen by its number (PlayerPrefs "level_select").
using System.Collections.Generic;
using UnityEngine;

namespace Play
{
    /// <summary>
    /// Builds the zone 9 and zone 10 boss prefabs in code and registers one single-wave level for
    /// each. Levels wraps each public boss factory in EngineHost.Asset and hands the result to
    /// Level, which places it on the only path of a new LevelController. The factories share small
    /// helpers: Boss adds the spline mover and hit points, Shot and Bullet make n-way shots and
    /// bullets, Children and Hands lay out child points, and Part and Guns build the tank's parts.
    /// Action appends FSM actions to a boss FSM's listAction, so the order of Action calls sets the
    /// order of the FSM's list. Each boss's child objects, colliders and prefab fields must exist
    /// before the prefab is returned.
    /// </summary>
    public static class BossZone9And10
    {
        /// <summary>
        /// Level numbers. Level stores each one in level.level and names the level object after it,
        /// so 95 gives "Level95".
        /// </summary>
        public const int LevelZone10MiniBoss2 = 95;
        public const int LevelZone9MiniBoss2 = 85;
        public const int LevelZone9Tank = 90;

        /// <summary>The boss levels, one boss each, and the kill mission's counter.</summary>
        public static void Levels(GameController controller)
        {
            // Each boss factory is passed as a method group, and the GameObject it yields becomes
            // the prefab on that level's only wave.
            controller.listLevel.Add(Level(LevelZone10MiniBoss2, EngineHost.Asset(MiniBoss2Zone10)));
            controller.listLevel.Add(Level(LevelZone9MiniBoss2, EngineHost.Asset(Miniboss2Zone9)));
            controller.listLevel.Add(Level(LevelZone9Tank, EngineHost.Asset(BigbossTankZone9)));
            // The mission panel is parented under the UI controller's transform, and its text
            // starts at "0".
            var mission = Build.Add<UIMissionIngame>("UIMissionIngame", controller.uiController.transform);
            mission.txtMission = Build.Text("TxtMission", mission.transform, "0");
            controller.uiController.uiMissionIngame = mission;
        }

        static LevelController Level(int number, GameObject boss)
        {
            // Every level has an empty island list and exactly one path, so the boss is its only
            // enemy.
            var level = Build.Add<LevelController>("Level" + number);
            level.level = number;
            level.transformPath = Build.Object("Paths", level.transform).transform;
            level.transformIsLand = Build.Object("Islands", level.transform).transform;
            level.listIsLand = new List<IslandData>();
            // The wave starts at y 6.5. MiniBoss2Zone10's move-start action later targets y 2.5,
            // lower on the screen.
            var pos = new Vector3(0f, 6.5f, 0f);
            level.listPath = new List<PathData> { Build.Wave(boss.gameObject, 1f, pos) };
            return level;
        }

        static T Boss<T>(string name, float hp) where T : EnemyController
        {
            // Each boss gets a SplineAnimatorChangePath that starts stopped (isStop), runs at
            // speed 0.25 and clamps at the path's end instead of wrapping.
            var boss = Build.Add<T>(name);
            var mover = boss.gameObject.AddComponent<SplineAnimatorChangePath>();
            mover.speed = 0.25f;
            mover.wrapMode = SplineAnimator.WrapMode.Clamp;
            mover.isStop = true;
            boss.maxHp = hp;
            // moveSpeed is zeroed for every boss. A boss that should roam sets it again after this
            // call; the tank sets 1.
            boss.moveSpeed = 0f;
            return boss;
        }

        static T Action<T>(FSMBoss fsm) where T : FSMActionBoss
        {
            // The child is named after the action type, so repeated types share a name. Appending
            // to listAction makes the call order the list order.
            var action = Build.Add<T>(typeof(T).Name, fsm.transform);
            fsm.listAction.Add(action);
            return action;
        }

        static UbhNwayShot Shot(Transform parent, string name, GameObject bullet, int number, int way, float angle = 270f)
        {
            // The n-way shot spreads m_wayNum bullets 15 degrees apart around m_centerAngle. With
            // way 3 at the default 270 (straight down), bullets leave at 255, 270 and 285.
            var shot = Build.Add<UbhNwayShot>(name, parent);
            shot.m_bulletPrefab = bullet;
            shot.m_bulletNum = number;
            shot.m_wayNum = way;
            shot.m_centerAngle = angle;
            shot.m_betweenAngle = 15f;
            shot.m_bulletSpeed = 4f;
            return shot;
        }

        static T Bullet<T>(string name, float atk) where T : UbhBullet
        {
            var bullet = Build.Add<T>(name);
            bullet.atk = atk;
            // Bullets live for 4 seconds and are hit through a 0.1 radius circle collider; only
            // atk varies between callers.
            bullet.m_lifeTime = 4f;
            bullet.gameObject.AddComponent<CircleCollider2D>().radius = 0.1f;
            return bullet;
        }

        static AnimationClip Clip(string name, float length, params AnimationEvent[] events)
        {
            // Each event calls the named function at its time in the clip. The 0.8 s slash clip
            // calls "atk" at 0.3 s and "end" at 0.6 s.
            return new AnimationClip { name = name, length = length, events = events };
        }

        static AnimationEvent At(float time, string function)
        {
            return new AnimationEvent { time = time, functionName = function };
        }

        static Transform[] Children(Transform parent, string name, int count, bool active = true)
        {
            var list = new Transform[count];
            for (int i = 0; i < count; i++)
            {
                list[i] = Build.Object(name + i, parent, active).transform;
                // Points spread evenly from x -1 to x 1 at y -0.5. For count 6 the step is 2/5,
                // giving -1, -0.6, -0.2, 0.2, 0.6, 1. Max(1, …) stops a zero divisor when count is
                // 1, which leaves one point at x -1.
                list[i].localPosition = new Vector3(-1f + 2f * i / Mathf.Max(1, count - 1), -0.5f, 0f);
            }
            return list;
        }

        static MB2Z10HandDamage[] Hands(Transform parent, string name)
        {
            var hands = new MB2Z10HandDamage[2];
            for (int i = 0; i < 2; i++)
            {
                // Both hands are created inactive at x -1 and x 1, y -1.5, each with a 0.6 by 1.5
                // box collider.
                hands[i] = Build.Add<MB2Z10HandDamage>(name + i, parent, false);
                hands[i].transform.localPosition = new Vector3(i == 0 ? -1f : 1f, -1.5f, 0f);
                hands[i].gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 1.5f);
            }
            return hands;
        }

        /// <summary>
        /// Zone 10's mini boss 2: two armour guns shield its body; it comes down, then roams and runs
        /// its seven attacks (rockets, curving bullets, parallel and cluster lasers, hands, slashes,
        /// arrows) in a random order, each once before any repeats.
        /// </summary>
        public static GameObject MiniBoss2Zone10()
        {
            var boss = Boss<MiniBoss2Zone10Controller>("MiniBoss2Zone10", 300f);
            var t = boss.transform;
            Build.Add<WarningBoss>("WarningBoss", t);
            boss.Set("TIME_DELAY_RANDOM_ATTACK", 1f);
            // The body collider starts disabled and is kept in _colliderBody. While it stays
            // disabled, shots cannot hit the body itself.
            var body = boss.gameObject.AddComponent<BoxCollider2D>();
            body.size = new Vector2(2f, 1.5f);
            body.enabled = false;
            boss._colliderBody = body;
            boss._explosion = Build.Add<DataExplosion>("Explosion", t);
            // ExploDie is created inactive under the explosion data.
            boss._explosion.objExploDie = Build.Object("ExploDie", boss._explosion.transform, false);

            var robot = Build.Add<MB2Z10AnimationEventHandler>("Robot", t);
            boss._animator = robot.gameObject.AddComponent<Animator>();
            var slash = Clip("slash", 0.8f, At(0.3f, "atk"), At(0.6f, "end"));
            // clipOn maps "parameter=value" keys to clips. AttackAction 7 plays the 1.5 s arrow
            // clip, which fires "atk" at 0.5 s and "atk2" at 1 s. ArmAttackAction 0, 1 and 2 all
            // share the one slash clip.
            var controller = new RuntimeAnimatorController();
            controller.clipOn["AttackAction=7"] = Clip("arrow", 1.5f, At(0.5f, "atk"), At(1f, "atk2"));
            for (int i = 0; i < 3; i++) controller.clipOn["ArmAttackAction=" + i] = slash;
            boss._animator.runtimeAnimatorController = controller;

            var bullet = EngineHost.Asset(() => Bullet<EnemyBullet>("MB2Z10Bullet", 10f).gameObject);
            var curve = EngineHost.Asset(() => Bullet<MB2Z10CustomCurveBullet>("MB2Z10CurveBullet", 10f).gameObject);
            var guns = Build.Add<MultiBulletController>("Guns", t);
            guns.listWave = new List<UbhBaseShot>();
            // The six rockets take listWave slots 0 to 5. Each fires 3 bullets in 3 ways at 255,
            // 270 and 285.
            for (int i = 0; i < 6; i++) guns.listWave.Add(Shot(guns.transform, "Rocket" + i, bullet, 3, 3));
            // The curve guns take slots 6 to 9 and alternate between x -1 and x 1. Guns 0 and 1
            // start at 270, gun 2 at 240 and gun 3 at 300.
            for (int i = 0; i < 4; i++)
            {
                var way = Build.Add<TestCurveWayBullet>("Curve" + i, guns.transform);
                way.transform.localPosition = new Vector3(i % 2 == 0 ? -1f : 1f, 0f, 0f);
                way.m_bulletPrefab = curve;
                way.m_bulletNum = 4;
                way.m_bulletSpeed = 3f;
                way.m_startAngle = i < 2 ? 270f : (i % 2 == 0 ? 240f : 300f);
                way.timeRunningBeforeCallback = 1f;
                guns.listWave.Add(way);
            }
            // The arrow shots take slots 10 and 11, aimed 20 degrees to each side of straight
            // down.
            guns.listWave.Add(Shot(guns.transform, "ArrowLeft", bullet, 1, 1, 250f));
            guns.listWave.Add(Shot(guns.transform, "ArrowRight", bullet, 1, 1, 290f));
            boss._multiBulletController = guns;

            // Two armour guns sit at x -1.2 and 1.2 with 60 hp each. Each owns a one-bullet
            // MultiBulletController and is added to listGuns in left-then-right order.
            for (int i = 0; i < 2; i++)
            {
                var gun = Build.Add<PartEnemy>("Armour" + i, t);
                gun.transform.localPosition = new Vector3(i == 0 ? -1.2f : 1.2f, 0f, 0f);
                gun.maxHp = 60f;
                gun.boxCollider = gun.gameObject.AddComponent<CircleCollider2D>();
                var armourGuns = Build.Add<MultiBulletController>("Bullets", gun.transform);
                armourGuns.listWave = new List<UbhBaseShot> { Shot(armourGuns.transform, "Shot", bullet, 1, 1) };
                gun.bulletController = armourGuns;
                boss.listGuns.Add(gun);
            }

            // listAction ends up as move start, rocket, curve bullet, parallel laser, cluster
            // laser, hand, slash, arrow. Those are one entry and seven attacks, in that order.
            var fsm = boss._fsm = Build.Add<FSMBoss>("FSM", t);
            // The move-start target y 2.5 is below the 6.5 spawn height set in Level.
            Action<MB2Z10MoveStartAction>(fsm).Set("moveStartTarget", new Vector3(0f, 2.5f, 0f));
            Action<MB2Z10RocketAction>(fsm).Set("TOTAL_TIME_ACTION", 3f).Set("timeShootDelay", 0.5f);
            Action<MB2Z10CurveBulletAction>(fsm).Set("timeBetweenAttackTurn", 1f).Set("timeBetweenGunTurn", 0.5f);
            var parallel = Action<MB2Z10LaserParallelAction>(fsm);
            // Two laser guns under the robot sit at x -1 and 1. Each gets an inactive Laser child,
            // so lasers[i] belongs to bodyGuns[i].
            var bodyGuns = Children(robot.transform, "LaserGun", 2);
            parallel.Set("TIME_ACTION", 3f).Set("bodyGuns", bodyGuns).Set("lasers", new[]
            {
                Build.Object("Laser", bodyGuns[0], false).transform, Build.Object("Laser", bodyGuns[1], false).transform
            });
            parallel.damagePerSecond = 0.1f;
            parallel.speedRotateLaze = 5f;
            var cluster = Action<MB2Z10LaserClusterAction>(fsm);
            // Six cluster guns spread from x -1 to 1 in steps of 0.4, each with an inactive Laser
            // at the same index in clusterLasers.
            var clusterGuns = Children(robot.transform, "ClusterGun", 6);
            var clusterLasers = new Transform[6];
            for (int i = 0; i < 6; i++) clusterLasers[i] = Build.Object("Laser", clusterGuns[i], false).transform;
            cluster.Set("TIME_ACTION", 3f).Set("lasers", clusterLasers).Set("laserGuns", clusterGuns);
            cluster.damagePerSecond = 0.1f;
            cluster.timeRotate = 1f;
            cluster.speedRotateLaze = 5f;
            var hand = Action<MB2Z10HandAttackAction>(fsm).Set("damageHandRatio", 0.2f);
            // Hand and slash attacks each get their own inactive pair, "Hand0/1" and "Arm0/1",
            // built by Hands at the same positions.
            hand.hands = Hands(t, "Hand");
            var slashAction = Action<MB2Z10SlashAction>(fsm).Set("damageHandRatio", 0.2f).Set("timeShootDelay", 1f)
                .Set("deltaLeftRight", new Vector2(1f, -1f)).Set("deltaTopCenter", new Vector2(-1.5f, 2f));
            slashAction.hands = Hands(t, "Arm");
            // Both arrow points are created inactive at x -1 and 1, y -0.5 under the boss root.
            var arrows = Children(t, "Arrow", 2, false);
            Action<MB2Z10ArrowAttackAction>(fsm).Set("TIME_ACTION", 3f)
                .Set("goArrows", new[] { arrows[0].gameObject, arrows[1].gameObject })
                .Set("leftHand", Build.Object("LeftHand", t)).Set("rightHand", Build.Object("RightHand", t));
            return boss.gameObject;
        }

        /// <summary>
        /// Zone 9's mini boss 2: it comes down and its shield goes up; the shield broken, it flies off and
        /// splits into two halves; both down, it comes back with its shield re-armed, and only then can it be hurt.
        /// </summary>
        public static GameObject Miniboss2Zone9()
        {
            // Both halves are built through EngineHost.Asset with 80 hp. Only the left one gets
            // isPartLeft true.
            var halves = new List<EnemyController>
            {
                EngineHost.Asset(() => Zone9Body<PartMiniboss2Zone9>("PartMiniboss2Zone9Left", 80f, true).gameObject).GetComponent<EnemyController>(),
                EngineHost.Asset(() => Zone9Body<PartMiniboss2Zone9>("PartMiniboss2Zone9Right", 80f, false).gameObject).GetComponent<EnemyController>(),
            };
            // The main body has 200 hp. Its left flag has no effect, because Zone9Body sets
            // isPartLeft only on a PartMiniboss2Zone9.
            var boss = Zone9Body<Miniboss2Zone9Controller>("Miniboss2Zone9", 200f, false);
            Build.Add<WarningBoss>("WarningBoss", boss.transform);
            boss.listPartEnemy = halves;
            return boss.gameObject;
        }

        /// <summary>
        /// The generic constraint lets the halves and the main body share this whole build. The
        /// "as" cast below is the one test that separates them.
        /// </summary>
        static T Zone9Body<T>(string name, float hp, bool left) where T : Miniboss2Zone9Controller
        {
            var boss = Boss<T>(name, hp);
            var t = boss.transform;
            var part = boss as PartMiniboss2Zone9;
            if (part != null) part.isPartLeft = left;
            // Halves and main body carry the same score (100) and coin (20).
            boss.score = 100;
            boss.coin = 20;
            boss.moveLineBody = ScriptableObject.CreateInstance<MoveLineAction>();
            boss.col = boss.gameObject.AddComponent<CircleCollider2D>();
            boss.boxBody = boss.gameObject.AddComponent<BoxCollider2D>();
            boss.animator = boss.gameObject.AddComponent<Animator>();
            boss.explosion = Build.Add<DataExplosion>("Explosion", t);
            boss.explosion.objExploDie = Build.Object("ExploDie", boss.explosion.transform, false);
            boss.g_Hp = Build.Object("HpBar", t, false);
            boss.progressHp = Build.Object("HpFill", boss.g_Hp.transform).transform;
            boss.Set("ratioDmgLaze", 0.05f);

            // The shield starts inactive, with hpRatio 0.5 and a 1.5 radius collider. Its own hp
            // bar also starts inactive.
            var shield = Build.Add<ShieldBoss2Z9>("Shield", t, false);
            shield.hpRatio = 0.5f;
            shield.gameObject.AddComponent<CircleCollider2D>().radius = 1.5f;
            shield.g_Hp = Build.Object("ShieldHpBar", shield.transform, false);
            shield.progressHp = Build.Object("ShieldHpFill", shield.g_Hp.transform).transform;
            shield.Set("animator", shield.gameObject.AddComponent<Animator>());
            boss.shieldBoss = shield;

            var lines = new LineRenderer[8];
            for (int i = 0; i < 8; i++)
            {
                // Indices 0 to 3 become LineWarning1 to 4 and indices 4 to 7 become LineLaze1 to
                // 4, since i % 4 + 1 restarts the numbering; index 5 gives "LineLaze2". All start
                // inactive with three points each.
                lines[i] = Build.Add<LineRenderer>((i < 4 ? "LineWarning" : "LineLaze") + (i % 4 + 1), t, false);
                lines[i].positionCount = 3;
            }
            boss.lineWarningL1 = lines[0]; boss.lineWarningL2 = lines[1]; boss.lineWarningL3 = lines[2]; boss.lineWarningL4 = lines[3];
            boss.lineLazeL1 = lines[4]; boss.lineLazeL2 = lines[5]; boss.lineLazeL3 = lines[6]; boss.lineLazeL4 = lines[7];
            boss.transLineLeft = Build.Object("LineLeft", t).transform;
            boss.transLineLeft.localPosition = new Vector3(-0.8f, -0.5f, 0f);
            boss.transLineRight = Build.Object("LineRight", t).transform;
            boss.transLineRight.localPosition = new Vector3(0.8f, -0.5f, 0f);
            boss.transGunLeft = Build.Object("GunLeft", t).transform;
            boss.transGunLeft.localPosition = new Vector3(-1f, -0.3f, 0f);
            boss.transGunRight = Build.Object("GunRight", t).transform;
            boss.transGunRight.localPosition = new Vector3(1f, -0.3f, 0f);

            // The warning rocket is built without a parent, as its own root object, and is stored
            // as a prefab reference.
            var rocket = Build.Add<RocketWarningZ9>("RocketWarningZ9");
            rocket.ratioDmg = 0.1f;
            rocket.Set("timeWarning", 1f).Set("radiusExplosion", 1f).Set("moveSpeed", 10f)
                .Set("objWarning", Build.Object("Warning", rocket.transform, false))
                .Set("objRocket", Build.Object("Rocket", rocket.transform));
            boss.rocketWarningPrefab = rocket;

            var bullet = EngineHost.Asset(() => Bullet<EnemyBullet>("Z9Bullet", 10f).gameObject);
            var guns = Build.Add<MultiBulletController>("Guns", t);
            guns.listWave = new List<UbhBaseShot>();
            // The three guns are centred at 240, 270 and 300. With 3 ways each, gun 0 covers 225
            // to 255 and gun 2 covers 285 to 315.
            for (int i = 0; i < 3; i++) guns.listWave.Add(Shot(guns.transform, "Gun" + i, bullet, 3, 3, 240f + 30f * i));
            // The four rockets fire single bullets at 255, 265, 275 and 285.
            for (int i = 0; i < 4; i++) guns.listWave.Add(Shot(guns.transform, "Rocket" + i, bullet, 1, 1, 255f + 10f * i));
            boss.bulletController = guns;

            var fsm = boss.fsmController = Build.Add<FSMBoss>("FSM", t);
            // Halves swap three actions for Part versions, so both FSMs hold eight actions at the
            // same indices.
            if (part != null) Action<Part2MoveStart>(fsm); else Action<Boss2Z9MoveStart>(fsm);
            if (part != null) Action<Part2Gun3Bullet>(fsm); else Action<Boss2Z9Gun3Bullet>(fsm);
            Action<Boss2Z9GunLaze>(fsm);
            Action<Boss2Z9GunRocket>(fsm);
            if (part != null) Action<PartGunLazeHand>(fsm); else Action<Boss2Z9GunLazeHand>(fsm);
            Action<Boss2Z9GunRocketWarning>(fsm);
            Action<Boss2Z9MoveOut>(fsm);
            Action<Boss2Z9Die>(fsm);
            return boss;
        }

        static MultiBulletController Guns(Transform parent, params UbhBaseShot[] shots)
        {
            // listWave keeps the argument order.
            var guns = Build.Add<MultiBulletController>("Guns", parent);
            guns.listWave = new List<UbhBaseShot>(shots);
            // Shots made elsewhere are moved under this Guns object. Passing false keeps their
            // local transform values rather than their world positions.
            foreach (var shot in shots) shot.transform.SetParent(guns.transform, false);
            return guns;
        }

        static T Part<T>(Transform tank, string name, float hp, Vector3 pos) where T : PartEnemy
        {
            // Every tank part has rotation off, a circle collider, and an inactive "Broken" child
            // for its destroyed look.
            var part = Build.Add<T>(name, tank);
            part.transform.localPosition = pos;
            part.maxHp = hp;
            part.isRotation = false;
            part.boxCollider = part.gameObject.AddComponent<CircleCollider2D>();
            part.objBreakBattle = Build.Object("Broken", part.transform, false);
            return part;
        }

        /// <summary>
        /// Zone 9's big tank: its body and two hands attack in turns while it roams; once they have fallen
        /// it goes to the middle, frees its head (the small boss) and sinks; the head's fall ends it.
        /// </summary>
        public static GameObject BigbossTankZone9()
        {
            // The tank itself has only 10 hp. The parts built below carry 100, 60, 60 and 80.
            var tank = Boss<BigbossTankZone9>("BigbossTankZone9", 10f);
            var t = tank.transform;
            Build.Add<WarningBoss>("WarningBoss", t);
            // This restores roaming speed after Boss zeroed moveSpeed.
            tank.moveSpeed = 1f;
            tank.score = 500;
            tank.coin = 100;
            tank.moveLine = ScriptableObject.CreateInstance<MoveLineAction>();
            var hull = tank.gameObject.AddComponent<BoxCollider2D>();
            hull.size = new Vector2(3f, 2f);
            tank.col = hull;
            tank.animatorController = tank.gameObject.AddComponent<Animator>();
            tank.explosion = Build.Add<DataExplosion>("Explosion", t);
            tank.explosion.objExploDie = Build.Object("ExploDie", tank.explosion.transform, false);

            var bullet = EngineHost.Asset(() => Bullet<EnemyBullet>("TankBullet", 10f).gameObject);
            var side = EngineHost.Asset(() => Bullet<BulletGunSideTank>("BulletGunSideTank", 10f).gameObject);
            var rocket = EngineHost.Asset(() => Bullet<BulletRocketTank>("BulletRocketTank", 15f).gameObject);
            // These two bullets are built directly as inactive objects, not through
            // EngineHost.Asset, and are stored as the tank's prefabs.
            var random = Bullet<BulletMoveRandom>("BulletMoveRandom", 10f);
            random.gameObject.SetActive(false);
            tank.prefabBulletMoveRandom = random;
            var target = Bullet<BulletMoveTarget>("BulletMoveTarget", 10f);
            target.gameObject.SetActive(false);
            // The cluster bullet gets its own SpriteRenderer as its icon and a small and a big
            // sprite in that order.
            target.Set("speed", 3f).Set("icon", target.gameObject.AddComponent<SpriteRenderer>())
                .Set("listSpr", new List<Sprite> { Build.Sprite("ClusterSmall"), Build.Sprite("ClusterBig") });
            tank.prefabBulletMoveTarget = target;
            // Single and cluster gun points are each a pair at x -1 and 1, y -0.5.
            tank.listTransformGunBulletSingle = new List<Transform>(Children(t, "GunSingle", 2));
            tank.listTransformGunBulletCluster = new List<Transform>(Children(t, "GunCluster", 2));

            var body = Part<BodyBoss>(t, "Body", 100f, Vector3.zero);
            // The three side strips at 255, 270 and 285 fan out 3 bullets each. The radiate shot
            // fires 12 ways 15 degrees apart around 270, so it spans 165 degrees, from 187.5 to
            // 352.5.
            body.bulletController = Guns(body.transform, Shot(t, "Strip0", side, 3, 3, 255f), Shot(t, "Strip1", side, 3, 3, 270f),
                Shot(t, "Strip2", side, 3, 3, 285f), Shot(t, "Radiate", bullet, 12, 12, 270f));
            tank.listGuns.Add(body);
            for (int i = 0; i < 2; i++)
            {
                // The hands sit at x -1.5 and 1.5, y -0.5 with 60 hp each. Each gets a "Gun" child
                // passed as transGun.
                var hand = Part<HandBossAttack>(t, i == 0 ? "HandLeft" : "HandRight", 60f, new Vector3(i == 0 ? -1.5f : 1.5f, -0.5f, 0f));
                hand.Set("transGun", Build.Object("Gun", hand.transform).transform);
                // Each hand's wave order is strip, two single follow shots, then a rocket.
                hand.bulletController = Guns(hand.transform, Shot(t, "Strip", bullet, 3, 3), Shot(t, "Follow1", bullet, 1, 1),
                    Shot(t, "Follow2", bullet, 1, 1), Shot(t, "Rocket", rocket, 1, 1));
                tank.listGuns.Add(hand);
            }
            // The head at y 0.5 with 80 hp is added to listGuns last. listGuns is then body, left
            // hand, right hand, head.
            var head = Part<BossSmallController>(t, "BossSmall", 80f, new Vector3(0f, 0.5f, 0f));
            head.bulletController = Guns(head.transform, Shot(t, "RocketLeft", rocket, 1, 1, 260f), Shot(t, "RocketRight", rocket, 1, 1, 280f));
            head.listTransGunCluster = new List<Transform>(Children(head.transform, "GunCluster", 2));
            head.move = ScriptableObject.CreateInstance<MoveLineAction>();
            head.g_Hp = Build.Object("HpBar", head.transform, false);
            head.progressHp = Build.Object("HpFill", head.g_Hp.transform).transform;
            // The head runs its own FSM with start, rocket and cluster actions, separate from the
            // tank's body and hand FSMs.
            head.fsm = Build.Add<FSMBoss>("FSM", head.transform);
            Action<BossSmallStart>(head.fsm);
            Action<GunRocketBossSmallAction>(head.fsm);
            Action<GunCluster>(head.fsm);
            tank.listGuns.Add(head);

            // The body FSM lists move start, strip, then three TankBodyGunAction entries told
            // apart only by their gun field, then two BigBossDie entries.
            var fsmBody = tank.fsmBodyBoss = Build.Add<FSMBoss>("FSMBody", t);
            Action<TankMoveStart>(fsmBody);
            Action<GunBulletStrip>(fsmBody);
            Action<TankBodyGunAction>(fsmBody).gun = TankBodyGunAction.Gun.Radiate;
            Action<TankBodyGunAction>(fsmBody).gun = TankBodyGunAction.Gun.Cluster;
            Action<TankBodyGunAction>(fsmBody).gun = TankBodyGunAction.Gun.Single;
            Action<BigBossDie>(fsmBody);
            Action<BigBossDie>(fsmBody);
            // The hand FSM holds three TankHandGunAction entries (strip, follow-ship, rocket),
            // then two BigBossDie entries.
            var fsmHand = tank.fsmHandBoss = Build.Add<FSMBoss>("FSMHand", t);
            Action<TankHandGunAction>(fsmHand).gun = TankHandGunAction.Gun.Strip;
            Action<TankHandGunAction>(fsmHand).gun = TankHandGunAction.Gun.FollowShip;
            Action<TankHandGunAction>(fsmHand).gun = TankHandGunAction.Gun.Rocket;
            Action<BigBossDie>(fsmHand);
            Action<BigBossDie>(fsmHand);
            return tank.gameObject;
        }
    }
}
