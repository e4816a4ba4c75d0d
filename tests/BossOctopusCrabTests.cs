/*
 * Plays the octopus and crab levels of boss mode through the World host and checks each boss's
 * attack order, parts, damage to the ship and the win. StartBoss opens every test: it stores the
 * mode and level, starts the game and taps through, gives the ship a huge HP pool and returns the
 * one boss of the asked type. Run and the crab test sample each machine's private currentAction by
 * reflection, and Draw calls a boss's private attack picker. Renaming those members therefore
 * breaks the tests only when they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SkyForce;
using UnityEngine;
using Play;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and calls Dispose after it, so every test plays in
    /// its own World and none sees another's state.
    /// </summary>
    public class BossOctopusCrabTests : IDisposable
    {
        readonly World world = new World();

        public void Dispose() { world.Dispose(); }

        GameController Game { get { return Singleton<GameController>.Instance; } }

        /// <summary>
        /// Reads FSMBoss's private currentAction; if that field is renamed, GetField returns null
        /// and the call throws NullReferenceException.
        /// </summary>
        static FSMActionBoss Current(FSMBoss fsm)
        {
            return (FSMActionBoss)typeof(FSMBoss).GetField("currentAction", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fsm);
        }

        /// <summary>
        /// Calls a private parameterless method by name and unboxes its result, so the method must
        /// return int or the cast throws.
        /// </summary>
        static int Draw(object boss, string method)
        {
            return (int)boss.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(boss, null);
        }

        /// <summary>Boss mode, the boss's level chosen, played: its wave brings it in.</summary>
        T StartBoss<T>(int level, bool quiet = false) where T : BattleShip
        {
            PlayerPrefs.SetInt("game_mode_select", (int)GameMode.Boss);
            PlayerPrefs.SetInt("level_select", level);
            world.Start();
            world.Click("BtnPlayNow");
            world.Wait(1.5f);
            world.HoldShip();
            // A quiet boss waits (nearly) for ever before each attack it picks itself.
            if (quiet) Game.levelController.listPath[0].infoWave.enemy.Set("TIME_DELAY_RANDOM_ATTACK", 1000f);
            world.Click("BtnTapToStart");
            world.Wait(1.2f);
            // Set once the boss is in, so long runs can't end the fight; tests assert HP fell
            // below 1e6 to prove attacks landed.
            Game.shipController.currentHp = 1e6f;
            return Game.listEnemy.OfType<T>().Single();
        }

        /// <summary>Runs the loop for the time given, noting each state the machines enter.</summary>
        List<string> Run(float seconds, params FSMBoss[] fsms)
        {
            var seen = new List<string>();
            var last = new FSMActionBoss[fsms.Length];
            // Samples every 0.05 s, so a state entered and left between samples is missed. A state
            // is noted when the action object differs from the same machine's last sample, so A,
            // A, B, A gives A, B, A. A null sample is skipped but resets the last one, so A, null,
            // A notes A twice. Entries from several machines interleave in sample order.
            for (float t = 0; t < seconds; t += 0.05f)
            {
                for (int i = 0; i < fsms.Length; i++)
                {
                    var a = Current(fsms[i]);
                    if (a != null && a != last[i]) seen.Add(a.GetType().Name);
                    last[i] = a;
                }
                world.Wait(0.05f);
            }
            return seen;
        }

        /// <summary>A hit of the ship's bullets, to its last HP, on a part once they can reach it.</summary>
        void Shoot(EnemyController part)
        {
            var collider = part.GetComponent<Collider2D>();
            // Waits up to 50 steps of 0.1 s, 5 s in all, for the part's collider to switch on
            // before the hit.
            for (int i = 0; i < 50 && !collider.enabled; i++) world.Wait(0.1f);
            Assert.True(collider.enabled);
            part.HP(part.hp);
        }

        void AssertDiesAndEndsTheLevel(BattleShip boss, int level)
        {
            Shoot(boss);
            Assert.True(boss.isDie);
            Assert.True(world.Shown("ExploDie"));
            // The level ends when the boss and the enemies it brought (mini crabs) are gone.
            for (int i = 0; i < 100 && !world.Shown("UIWin"); i++) world.Wait(0.1f);
            Assert.Empty(Game.listEnemy);
            Assert.True(world.Shown("UIWin"));
            Assert.Equal(1, PlayerPrefs.GetInt("level_boss_" + level));
        }

        [Fact]
        public void OctopusComesInRunsEachAttackLosesItsPartsOneByOneThenDiesAndEndsTheLevel()
        {
            var boss = StartBoss<BossOctopusController>(Play.BossOctopusCrab.LevelOctopus);
            var seen = Run(75f, boss._fsm, boss._fsmTentacle);
            Assert.Equal(new[] { "OctopusMoveStartAction", "OctopusAppearAction", "TentacleAppearAction" }, seen.Take(3));
            Assert.Subset(new HashSet<string>(seen), new HashSet<string> { "OctopusTentcleAllRangeAction", "OctopusTentcleAimingAttackAction",
                "OctopusBodyFireBallAction", "OctopusBodyElectricBallAction", "OctopusHeadLaserClusterAction",
                "OctopusHeadSpreadBulletAction", "OctopusHeadPositionAttackAction" });
            Assert.True(Game.shipController.currentHp < 1e6f);

            // The body stays unhittable while any part lives. Each fallen part stays shown with
            // its collider off and the boss stays listed. Only after the last part falls does the
            // body collider come on and the homing missile attack appear.
            Assert.False(boss._colliderBody.enabled);
            foreach (var part in boss.listGuns.ToList())
            {
                Shoot(part);
                Assert.True(part.isDie && part.gameObject.activeSelf);
                Assert.False(part.boxCollider.enabled);
                Assert.Contains(boss, Game.listEnemy);
            }
            Assert.True(boss._colliderBody.enabled);
            Assert.Contains("OctopusHeadHomingMissileAction", Run(45f, boss._fsm));
            AssertDiesAndEndsTheLevel(boss, Play.BossOctopusCrab.LevelOctopus);
        }

        [Fact]
        public void CrabComesInRunsEachAttackSpawnsMiniCrabsLosesItsPartsThenItsShellFallsAndEndsTheLevel()
        {
            var boss = StartBoss<BossCrabController>(Play.BossOctopusCrab.LevelCrab);
            Assert.False(boss.boxBody.enabled);
            int crabs = 0;
            var seen = new List<string>();
            FSMActionBoss last = null;
            for (float t = 0; t < 45f; t += 0.05f)
            {
                var a = Current(boss.FsmBoss);
                if (a != last) seen.Add(a.GetType().Name);
                last = a;
                // Keeps the largest number of mini crabs seen in any one sample, not a total
                // spawned.
                crabs = Math.Max(crabs, Game.listEnemy.OfType<MiniCrabController>().Count());
                world.Wait(0.05f);
            }
            // The first seven attacks are the seven, each once.
            Assert.Equal("CrabMoveStart", seen[0]);
            Assert.Equal(7, seen.Skip(1).Take(7).Distinct().Count());
            Assert.True(crabs > 0);
            Assert.True(Game.shipController.currentHp < 1e6f);

            foreach (var part in boss.listGuns.ToList())
            {
                Assert.False(boss.boxBody.enabled);
                Shoot(part);
                Assert.True(part.isDie);
            }
            Assert.True(boss.boxBody.enabled);
            AssertDiesAndEndsTheLevel(boss, Play.BossOctopusCrab.LevelCrab);
        }

        [Fact]
        public void OctopusBagDrawsEachAttackOnceDropsTheFallenPartsAttacksAndAddsTheHeadBonusWhenAllFall()
        {
            var boss = StartBoss<BossOctopusController>(Play.BossOctopusCrab.LevelOctopus);
            // Seven draws from a full bag give 2 to 8 once each, in any order; OrderBy makes the
            // check order-free.
            Assert.Equal(new[] { 2, 3, 4, 5, 6, 7, 8 }, Enumerable.Range(0, 7).Select(i => Draw(boss, "GetRandomAction")).OrderBy(x => x));

            // One more draw starts a fresh bag before listGuns[0] falls; the next ten draws must
            // then leave out 4 and 5 yet still hold 2.
            Draw(boss, "GetRandomAction");
            boss.listGuns[0].HP(boss.listGuns[0].hp);
            var draws = Enumerable.Range(0, 10).Select(i => Draw(boss, "GetRandomAction")).ToList();
            Assert.DoesNotContain(4, draws);
            Assert.DoesNotContain(5, draws);
            Assert.Contains(2, draws);

            foreach (var part in boss.listGuns.Skip(1)) part.HP(part.hp);
            // The private tmpAttackActions list is the bag itself. Once every part has fallen it
            // must no longer hold 2. Draining it forces the next draws to refill from the new set,
            // whose first five are 6 to 10.
            var bag = (List<int>)typeof(BossOctopusController).GetField("tmpAttackActions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(boss);
            Assert.DoesNotContain(2, bag);
            while (bag.Count > 0) Draw(boss, "GetRandomAction");
            draws = Enumerable.Range(0, 10).Select(i => Draw(boss, "GetRandomAction")).ToList();
            Assert.Equal(new[] { 6, 7, 8, 9, 10 }, draws.Take(5).OrderBy(x => x));
        }

        [Fact]
        public void AnOctopusKilledWhileItsNextAttackIsPendingStartsNoAttack()
        {
            var boss = StartBoss<BossOctopusController>(Play.BossOctopusCrab.LevelOctopus);
            // 12 s lets the octopus come in and appear before its next attack is queued and it is
            // killed at once.
            world.Wait(12f);
            boss.ChangeAttackState();
            boss.HP(boss.hp);
            Assert.True(boss.isDie);
            // Run notes each machine's current action on its first sample, so two names mean one
            // per machine and no state entered afterwards.
            Assert.Equal(2, Run(2f, boss._fsm, boss._fsmTentacle).Count);
        }

        [Fact]
        public void CrabBagDrawsTheSevenAttacksOnceEachBeforeAnyRepeats()
        {
            var boss = StartBoss<BossCrabController>(Play.BossOctopusCrab.LevelCrab);
            for (int round = 0; round < 3; round++)
            {
                // Three rounds in a row each give 1 to 7 once, so the bag refills only after all
                // seven are drawn.
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, Enumerable.Range(0, 7).Select(i => Draw(boss, "GetRandomActions")).OrderBy(x => x));
            }
        }

        [Fact]
        public void FallenTentaclesStayShownAndOffAndTheAimedStrikeTakesOnlyTheLiving()
        {
            var boss = StartBoss<BossOctopusController>(Play.BossOctopusCrab.LevelOctopus);
            // All tentacles but the first are shot, then the appear step runs again; the fallen
            // must stay active with their colliders off rather than come back.
            world.Wait(12f);
            var tentacles = boss._tentacleManager.listTentacles;
            foreach (var part in tentacles.Skip(1)) Shoot(part);
            boss.SetupAppearDone_Tentacle(true);
            Assert.True(tentacles.Skip(1).All(p => p.gameObject.activeSelf && !p.boxCollider.enabled));
            // Five picks in a row must all be the one survivor; with none alive the pick is null
            // while the boss stays listed.
            for (int i = 0; i < 5; i++) Assert.Same(tentacles[0], boss._tentacleManager.GetRandomAliveTentacle());
            Shoot(tentacles[0]);
            Assert.Null(boss._tentacleManager.GetRandomAliveTentacle());
            Assert.Contains(boss, Game.listEnemy);
        }

        [Fact]
        public void OctopusLaserAndTentacleHurtTheShipOnContact()
        {
            var octopus = StartBoss<BossOctopusController>(Play.BossOctopusCrab.LevelOctopus, true);
            world.Wait(12f);
            var ship = Game.shipController;
            float maxHp = ship.maxHp;
            ship.transform.position = new Vector3(octopus.transform.position.x, -3f);
            float hp = ship.currentHp;
            octopus._fsm.ChangeToStateId((int)BossOctopusController.EAttackAction.HeadSingleLaser);
            world.Wait(0.2f);
            // Exactly one hit of a tenth of maxHp within 0.2 s; for maxHp 500 that is 50.
            Assert.Equal(hp - 0.1f * maxHp, ship.currentHp);

            var tentacle = octopus._tentacleManager.listTentacles[0];
            tentacle.transform.position = ship.transform.position;
            hp = ship.currentHp;
            world.Wait(0.1f);
            Assert.Equal(hp - 0.1f * maxHp, ship.currentHp);
        }

        [Fact]
        public void CrabPincerLungesAtTheShipWhenItsClipReachesPincerOutAndItsEyeLasersBurnIt()
        {
            var crab = StartBoss<BossCrabController>(Play.BossOctopusCrab.LevelCrab, true);
            world.Wait(3f);
            var ship = Game.shipController;
            ship.transform.position = new Vector3(crab.transform.position.x + 1f, -3f);
            float hp = ship.currentHp;
            crab.FsmBoss.ChangeToStateId((int)BossCrabController.EAttackStateBossCrab.Attack_Pincers);
            // No damage after 0.7 s, then 20% of maxHp by 2.2 s, so the pincer hits only once its
            // clip reaches the lunge.
            world.Wait(0.7f);
            Assert.Equal(hp, ship.currentHp);
            world.Wait(1.5f);
            Assert.Equal(hp - 0.2f * ship.maxHp, ship.currentHp);

            ship.transform.position = new Vector3(crab.transform.position.x, -3f);
            hp = ship.currentHp;
            crab.FsmBoss.ChangeToStateId((int)BossCrabController.EAttackStateBossCrab.Attack_Laze_Eyes);
            world.Wait(0.1f);
            // Two hits of a tenth each within 0.1 s; for maxHp 500 the ship loses 100.
            Assert.Equal(hp - 2 * 0.1f * ship.maxHp, ship.currentHp);
        }
    }
}
