// Host content of the Octopus and Crab boss levels: each boss's prefab (controller, state machines
// with their states, parts, guns, damage colliders, lasers, bullets and animation clips) and the
// level whose boss wave brings it in, as the prefab and scene files would hold them.
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

namespace Play
{
    /// <summary>
    /// Each method builds its prefab's whole object tree in code, wiring components and serialized
    /// values by hand.
    /// </summary>
    public static class BossOctopusCrab
    {
        /// <summary>The boss levels (played in boss mode) and the crab's mini crab in the pool.</summary>
        public const int LevelOctopus = 35, LevelCrab = 40;

        /// <summary>
        /// Registers both boss levels and adds the mini crab's EnemyController to the pool's enemy
        /// prefab list.
        /// </summary>
        public static void Levels(GameController controller)
        {
            controller.listLevel.Add(Level("LevelOctopus", LevelOctopus, EngineHost.Asset(Octopus)));
            controller.listLevel.Add(Level("LevelCrab", LevelCrab, EngineHost.Asset(Crab)));
            controller.poolController.listEnemyPrefab.Add(EngineHost.Asset(MiniCrab).GetComponent<EnemyController>());
        }

        /// <summary>
        /// A single-boss level: empty path and island holders, no islands, and one wave that brings
        /// the boss in at (0, 6.5).
        /// </summary>
        static LevelController Level(string name, int id, GameObject boss)
        {
            var level = Build.Add<LevelController>(name);
            level.level = id;
            level.transformPath = Build.Object("Paths", level.transform).transform;
            level.transformIsLand = Build.Object("Islands", level.transform).transform;
            level.listIsLand = new List<IslandData>();
            var pos = new Vector3(0f, 6.5f);
            level.listPath = new List<PathData> { Build.Wave(boss.gameObject, 1f, pos) };
            return level;
        }

        /// <summary>
        /// The shared boss root takes its hp from the caller, a zero moveSpeed, a spline mover
        /// created stopped, and a WarningBoss child.
        /// </summary>
        static T Boss<T>(string name, float hp) where T : BattleShip
        {
            var boss = Build.Add<T>(name);
            boss.maxHp = hp;
            boss.moveSpeed = 0;
            var mover = boss.gameObject.AddComponent<SplineAnimatorChangePath>();
            mover.isStop = true;
            Build.Add<WarningBoss>("WarningBoss", boss.transform);
            return boss;
        }

        /// <summary>
        /// A destructible part at a local position under its parent. Its radius 0.5 circle collider
        /// is stored in both boxCollider and col, and its atk is 0.
        /// </summary>
        static T Part<T>(string name, Transform parent, Vector3 pos, float hp) where T : PartEnemy
        {
            var part = Build.Add<T>(name, parent);
            part.transform.localPosition = pos;
            part.maxHp = hp;
            part.atk = 0;
            part.boxCollider = part.gameObject.AddComponent<CircleCollider2D>();
            ((CircleCollider2D)part.boxCollider).radius = 0.5f;
            part.col = part.boxCollider;
            return part;
        }

        static DataExplosion Explosion(Transform boss)
        {
            var explosion = Build.Add<DataExplosion>("Explosion", boss);
            explosion.objExploDie = Build.Object("ExploDie", explosion.transform, false);
            return explosion;
        }

        /// <summary>
        /// The controller lists the clips and maps each clip's name to it in clipOn. A later clip
        /// with the same name replaces an earlier one, and no clips gives an empty controller.
        /// </summary>
        static Animator Animator(GameObject go, params AnimationClip[] clips)
        {
            var animator = go.AddComponent<Animator>();
            animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = clips };
            foreach (var clip in clips) animator.runtimeAnimatorController.clipOn[clip.name] = clip;
            return animator;
        }

        /// <summary>
        /// With an eventName, the clip gets a single event calling that function at eventTime; for
        /// example, Clip("Pincer_L_Attack", 1f, "pincer_out", 0.5f) is a 1 s clip calling
        /// pincer_out halfway through.
        /// </summary>
        static AnimationClip Clip(string name, float length, string eventName = null, float eventTime = 0f)
        {
            var clip = new AnimationClip { name = name, length = length };
            if (eventName != null) clip.events = new[] { new AnimationEvent { time = eventTime, functionName = eventName } };
            return clip;
        }

        /// <summary>
        /// A damage zone is component T on its own child, with a box collider of the given size. It
        /// is created inactive unless active is true.
        /// </summary>
        static T Damage<T>(string name, Transform parent, Vector2 size, bool active = false) where T : Component
        {
            var damage = Build.Add<T>(name, parent, active);
            damage.gameObject.AddComponent<BoxCollider2D>().size = size;
            return damage;
        }

        static T Shot<T>(string name, Transform parent, GameObject bullet, int number, float speed) where T : UbhBaseShot
        {
            var shot = Build.Add<T>(name, parent);
            shot.m_bulletPrefab = bullet;
            shot.m_bulletNum = number;
            shot.m_bulletSpeed = speed;
            return shot;
        }

        /// <summary>
        /// Actions are appended to listAction in call order, so the order of Action calls below
        /// fixes each action's state index; reordering them changes which action a state number
        /// reaches.
        /// </summary>
        static T Action<T>(FSMBoss fsm) where T : FSMActionBoss
        {
            var action = Build.Add<T>(typeof(T).Name, fsm.transform);
            fsm.listAction.Add(action);
            return action;
        }

        /// <summary>
        /// A bullet prefab with the given atk and lifetime and a radius 0.15 circle collider.
        /// </summary>
        static GameObject Bullet<T>(string name, float atk, float life) where T : UbhBullet
        {
            var bullet = Build.Add<T>(name);
            bullet.atk = atk;
            bullet.m_lifeTime = life;
            bullet.gameObject.AddComponent<CircleCollider2D>().radius = 0.15f;
            return bullet.gameObject;
        }

        /// <summary>
        /// The Octopus: a body and four tentacles to shoot down, a body state machine (move in,
        /// appear, its body and head attacks) and a tentacle one (appear, all-range orbit bullets,
        /// aimed strike).
        /// </summary>
        public static GameObject Octopus()
        {
            var boss = Boss<BossOctopusController>("BossOctopus", 60);
            var t = boss.transform;
            var body = boss.gameObject.AddComponent<BoxCollider2D>();
            body.size = new Vector2(2f, 1.5f);
            // The body collider is built disabled and kept in _colliderBody for the boss.
            body.enabled = false;
            boss._colliderBody = body;
            boss._animator = Animator(Build.Object("Anim", t));
            boss._explosion = Explosion(t);
            // Set returns its target, so several named values can be chained on one line.
            boss.Set("TIME_DELAY_RANDOM_ATTACK", 1f).Set("deltaLeftRight", new Vector2(1f, -1f)).Set("deltaTopCenter", new Vector2(-1.5f, 1.5f))
                .Set("goLaserHeadDot", Build.Object("LaserHeadDot", t, false));

            // Every Octopus gun shares this one bullet prefab: atk 5, lifetime 5 s.
            var bullet = EngineHost.Asset(() => Bullet<EnemyBullet>("OctopusBullet", 5, 5f));
            var guns = Build.Add<MultiBulletController>("Guns", t);
            guns.listWave = new List<UbhBaseShot>();
            // listWave ends with 11 shots: indices 0–5 are homing missiles, 6–9 are fire balls,
            // and 10 is the spread.
            for (int i = 0; i < 6; i++) guns.listWave.Add(Shot<UbhHomingShot>("Missile" + i, guns.transform, bullet, 1, 3f));
            for (int i = 0; i < 4; i++) guns.listWave.Add(Shot<WaveBulletEnemyBase7>("FireBall" + i, guns.transform, bullet, 3, 4f));
            // Ten bullets over 5 ways 15° apart, so the outer ways sit 30° on either side of the
            // centre.
            var spread = Shot<UbhSpreadNwayShot>("Spread", guns.transform, bullet, 10, 3f);
            spread.m_wayNum = 5;
            spread.m_betweenAngle = 15f;
            guns.listWave.Add(spread);
            boss._multiBulletController = guns;

            // listGuns holds the body first and then, from the loop, the four tentacles.
            boss.listGuns.Add(Part<OctopusBodyPart>("OctopusBody", t, new Vector3(0f, 0.3f), 30));
            var manager = Build.Add<OctopusTentacleManager>("Tentacles", t);
            manager.listTentacles = new List<OctopusTentaclePart>();
            manager.animators = new List<Animator>();
            var orbit = EngineHost.Asset(() => Bullet<OctopusCustomOrbitBullet>("OrbitBullet", 5, 5f));
            // Tentacles sit symmetrically at x −2, −1, 1 and 2, 1.2 below the body's origin.
            float[] xs = { -2f, -1f, 1f, 2f };
            for (int i = 0; i < xs.Length; i++)
            {
                var part = Part<OctopusTentaclePart>("Tentacle" + (i + 1), t, new Vector3(xs[i], -1.2f), 20);
                var pt = part.transform;
                part.animatorGun = Animator(Build.Object("Anim", pt));
                // Each tentacle's damage zone is active from the start: 0.4 by 1.2, dealing 0.1
                // per second.
                var damage = Damage<OctopusTentacleDamage>("TentacleDamage", pt, new Vector2(0.4f, 1.2f), true);
                damage.Set("damagePerSecond", 0.1f);
                part.Set("damageColliders", new Collider2D[] { damage.GetComponent<Collider2D>() }).Set("fxWater", Build.Object("FxWater", pt, false));
                var pincer = Build.Add<MultiBulletController>("Pincer", pt);
                // Each tentacle's pincer fires one orbit shot of 8 bullets, starting at −90°,
                // using the shared orbit bullet prefab.
                var wave = Shot<WaveBulletCustomOrbit>("Orbit", pincer.transform, orbit, 8, 3f);
                wave.m_startAngle = -90f;
                wave.timeRunningBeforeCallback = 1f;
                wave.Set("isActiveOrbit2", true).Set("speed2", 3f).Set("angle2", -90f).Set("accelSpeed2", 1f).Set("accelTurn2", 10f);
                pincer.listWave = new List<UbhBaseShot> { wave };
                part.bulletController = pincer;
                boss.listGuns.Add(part);
                manager.listTentacles.Add(part);
                // listTentacles and animators are filled together, so index i of one matches index
                // i of the other.
                manager.animators.Add(part.animatorGun);
            }
            boss._tentacleManager = manager;

            // The body's states, by EAttackAction.
            var fsm = Build.Add<FSMBoss>("FSM", t);
            Action<OctopusMoveStartAction>(fsm);
            Action<OctopusAppearAction>(fsm).Set("TIME_ACTION", 4f);
            // Indices 2 and 3 hold plain FSMActionBoss entries, which keep the fire ball action at
            // index 4 and the later actions at theirs.
            Action<FSMActionBoss>(fsm);
            Action<FSMActionBoss>(fsm);
            Action<OctopusBodyFireBallAction>(fsm).Set("timeBetweenAttack", 0.8f);
            var balls = Action<OctopusBodyElectricBallAction>(fsm);
            var ball = EngineHost.Asset(() =>
            {
                var b = Build.Add<BulletElectricBallOctopus>("ElectricBall");
                b.timeAutoExplosion = 1f;
                b.percentDamageOfPlayer = 0.1f;
                b.m_lifeTime = 5f;
                b.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
                return b.gameObject;
            });
            // Electric balls spawn at two points, 1 unit left and right and 0.5 below the body.
            balls.Set("prefabBullet", ball).Set("tranSpawnBall", new[] { Spawn("BallL", t, -1f), Spawn("BallR", t, 1f) });
            // Both cluster lasers are 0.5 wide and 12 long, and start inactive, as Damage creates
            // them by default.
            var lasers = new[] { Damage<OctopusLaserDamage>("LaserCluster1", t, new Vector2(0.5f, 12f)), Damage<OctopusLaserDamage>("LaserCluster2", t, new Vector2(0.5f, 12f)) };
            Action<OctopusHeadLaserClusterAction>(fsm).Set("timeDelayBetween", 0.5f).Set("goLaser", lasers).Set("damagePerSecond", 0.1f);
            // The spread turns through three angles 20° apart: 250°, 270° and 290°.
            Action<OctopusHeadSpreadBulletAction>(fsm).Set("TIME_ACTION", 3f).Set("timeBetweenAttack", 0.5f).Set("rotateAngles", new[] { 250f, 270f, 290f });
            var ink = EngineHost.Asset(() =>
            {
                var b = Build.Add<BulletInkOctopus>("Ink");
                b.animator = Animator(b.gameObject, Clip("inkSpawn", 1f), Clip("inkIdle", 1f), Clip("inkDestroy", 1f));
                b.Set("timeAffect", 2f).Set("timeAutoDestroy", 3f);
                b.gameObject.AddComponent<CircleCollider2D>().radius = 0.5f;
                return b.gameObject;
            });
            // Ink spawns at three points, x −1, 0 and 1.
            Action<OctopusHeadPositionAttackAction>(fsm).Set("prfInk", ink).Set("tranSpawn", new[] { Spawn("Ink1", t, -1f), Spawn("Ink2", t, 0f), Spawn("Ink3", t, 1f) });
            Action<OctopusHeadHomingMissileAction>(fsm);
            var single = Damage<OctopusLaserDamage>("LaserMouth", t, new Vector2(0.5f, 12f));
            Action<OctopusHeadSingleLaserAction>(fsm).Set("TIME_ACTION", 2f).Set("laser", single).Set("damagePerSecond", 0.1f).Set("runSpeed", 2f);
            boss._fsm = fsm;
            // listgoLasers gathers all three of the boss's lasers in one list.
            boss.listgoLasers = new List<GameObject> { lasers[0].gameObject, lasers[1].gameObject, single.gameObject };

            // The tentacles' states: appear (1), all-range orbit bullets (2), aimed strike (3).
            var fsmTentacle = Build.Add<FSMBoss>("FSMTentacle", t);
            // Index 0 of the tentacle machine is a plain FSMActionBoss, which puts appear at 1.
            Action<FSMActionBoss>(fsmTentacle);
            Action<TentacleAppearAction>(fsmTentacle);
            Action<OctopusTentcleAllRangeAction>(fsmTentacle);
            Action<OctopusTentcleAimingAttackAction>(fsmTentacle).Set("TIME_HIDE", 0.3f).Set("TIME_MOVE_TO_PLAYER", 0.5f)
                .Set("TIME_START", 0.2f).Set("TIME_STAY_ATTACK", 1f).Set("TIME_BETWEEN_ATTACK", 0.5f);
            boss._fsmTentacle = fsmTentacle;
            return boss.gameObject;
        }

        /// <summary>
        /// A spawn point 0.5 below its parent, at the given x.
        /// </summary>
        static Transform Spawn(string name, Transform parent, float x)
        {
            var spawn = Build.Object(name, parent).transform;
            spawn.localPosition = new Vector3(x, -0.5f);
            return spawn;
        }

        /// <summary>
        /// The Crab: a body and two pincers to shoot down, then its shell; its states: move in,
        /// rockets, snake bullets, eye lasers, leg lasers, bubbles, mini crabs, pincer strike.
        /// </summary>
        public static GameObject Crab()
        {
            // The Crab's root, built like the Octopus's with 60 hp.
            var boss = Boss<BossCrabController>("BossCrab", 60);
            var t = boss.transform;
            // Unlike the Octopus, the Crab's 2 by 1.5 body collider is left enabled.
            boss.boxBody = boss.gameObject.AddComponent<BoxCollider2D>();
            ((BoxCollider2D)boss.boxBody).size = new Vector2(2f, 1.5f);
            var anim = Build.Object("Anim", t);
            // Both pincer clips raise pincer_out at 0.5 s; Unity sends animation events to
            // components on the Animator's own object, which is why the event handler is added to
            // Anim.
            boss.animator = Animator(anim, Clip("Pincer_L_Attack", 1f, "pincer_out", 0.5f), Clip("Pincer_R_Attack", 1f, "pincer_out", 0.5f));
            anim.AddComponent<BossCrabAnimationEventHandler>();
            boss.explosion = Explosion(t);
            boss.Set("TIME_DELAY_RANDOM_ATTACK", 1f);

            var bullet = EngineHost.Asset(() => Bullet<EnemyBullet>("CrabBullet", 5, 5f));
            var guns = Build.Add<MultiBulletController>("Guns", t);
            guns.listWave = new List<UbhBaseShot>();
            // listWave indices: 0–5 are rockets, 6–11 are snakes, and 12 is the bubbles.
            for (int i = 0; i < 6; i++) guns.listWave.Add(Shot<UbhHomingShot>("Rocket" + i, guns.transform, bullet, 1, 3f));
            for (int i = 0; i < 6; i++)
            {
                var snake = Shot<UbhNwayShot>("Snake" + i, guns.transform, bullet, 3, 4f);
                snake.m_wayNum = 3;
                // Centre angles step by 8° from 250°, so snake 0 aims at 250° and snake 5 at 290°.
                snake.m_centerAngle = 250f + 8f * i;
                guns.listWave.Add(snake);
            }
            var bubbles = Shot<WaveBulletRandomAimingSpread>("Bubbles", guns.transform, bullet, 6, 2.5f);
            bubbles.m_betweenDelay = 0.3f;
            guns.listWave.Add(bubbles);
            boss.bulletController = guns;

            boss.listGuns.Add(Part<CrabBody>("CrabBody", t, new Vector3(0f, 0.2f), 30));
            var left = Part<Pincers>("Pincer_L", t, new Vector3(-1.5f, -0.8f), 20);
            var right = Part<Pincers>("Pincer_R", t, new Vector3(1.5f, -0.8f), 20);
            boss.listGuns.Add(left);
            boss.listGuns.Add(right);
            // The pincer spine zones are active 0.6 squares that follow their pincers; they go to
            // the pincer attack action.
            var spineL = Damage<CrabPincerDamage>("PincerSpine_L", left.transform, new Vector2(0.6f, 0.6f), true);
            var spineR = Damage<CrabPincerDamage>("PincerSpine_R", right.transform, new Vector2(0.6f, 0.6f), true);

            // The states, by EAttackStateBossCrab.
            var fsm = Build.Add<FSMBoss>("FSM", t);
            // Resulting indices: 0 move in, 1 rockets, 2 snakes, 3 eye lasers, 4 leg lasers, 5
            // bubbles, 6 mini crabs, 7 pincer strike.
            Action<CrabMoveStart>(fsm);
            Action<CrabGunRocket>(fsm);
            Action<CrabGunBulletSnake>(fsm);
            var eyes = Action<CrabGunLazeEyes>(fsm);
            eyes.damagePerSecond = 0.1f;
            eyes.lasers = new[] { Damage<CrabLaserDamage>("LaserEye_L", t, new Vector2(0.4f, 12f)), Damage<CrabLaserDamage>("LaserEye_R", t, new Vector2(0.4f, 12f)) };
            eyes.Set("moveSpeed", 2f).Set("TIME_ACTION", 3f);
            var legs = Action<CrabGunLazeLegs>(fsm);
            legs.damagePerSecond = 0.1f;
            legs.tranLegs = new Transform[6];
            legs.lasers = new CrabLaserDamage[6];
            for (int i = 0; i < 6; i++)
            {
                var leg = Build.Add<SkeletonUtilityBone>("Leg" + i, t);
                // Even legs go left and odd legs right, paired by the integer division i / 2,
                // giving x −0.6, 0.6, −0.9, 0.9, −1.2 and 1.2.
                leg.transform.localPosition = new Vector3((i % 2 == 0 ? -1f : 1f) * (0.6f + 0.3f * (i / 2)), -0.5f);
                legs.tranLegs[i] = leg.transform;
                // Each leg laser is a child of its leg bone, so it moves and turns with the leg.
                legs.lasers[i] = Damage<CrabLaserDamage>("LaserLeg", leg.transform, new Vector2(0.3f, 12f));
            }
            legs.timeRotate = 1f;
            legs.speedRotateLaze = 5f;
            legs.Set("moveSpeed", 2f).Set("TIME_ACTION", 3f);
            Action<CrabGunBalloons>(fsm).Set("TIME_ACTION", 4f).Set("damageRatioOnPlayer", 0.1f);
            var spawn = Build.Object("SpawnMiniCrab", t).transform;
            spawn.localPosition = new Vector3(0f, -0.5f);
            Action<CrabSpawnEnemy>(fsm).Set("TIME_ACTION", 3f).Set("timeDeltaSpawn", 0.8f).Set("damageMiniCrabOnPlayer", 0.1f).Set("tranSpawnMiniCrab", spawn);
            var pincers = Action<CrabAttackPincers>(fsm);
            pincers.damagePerSecond = 0.2f;
            pincers.Set("leftHandPart", left).Set("rightHandPart", right).Set("leftSpinePincer", spineL).Set("rightSpinePincer", spineR);
            boss.FsmBoss = fsm;
            return boss.gameObject;
        }

        /// <summary>The crab's mini crab: it runs to its start point, chases the ship, then blows up.</summary>
        public static GameObject MiniCrab()
        {
            var crab = Build.Add<MiniCrabController>("MiniCrab");
            // The chained assignment starts the mini crab at its full 5 hp.
            crab.maxHp = crab.hp = 5;
            crab.moveSpeed = 0;
            crab.rotationEnemy = crab.transform;
            crab.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
            crab.Set("animator", crab.gameObject.AddComponent<Animator>()).Set("speedMove", 2f).Set("speedRotateToPlayer", 5f).Set("timeAutoExplosion", 2f);
            return crab.gameObject;
        }
    }
}
