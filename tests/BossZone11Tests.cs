using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BossZone11Tests : IDisposable
    {
        readonly World world = new World();

        public void Dispose() { world.Dispose(); }

        GameController Game { get { return Singleton<GameController>.Instance; } }

        /// <summary>From the main menu: the boss button, Play, then tap to start; the ship can take a long fight.</summary>
        T StartBoss<T>(string button) where T : EnemyController
        {
            PlayerPrefs.SetInt("level_reached", 40);
            world.Start();
            world.Wait(1.8f);
            world.Click(button);
            world.Click("BtnPlay");
            world.Wait(1.5f);
            Assert.Equal("GamePlay", world.Scene);
            world.HoldShip();
            world.Click("BtnTapToStart");
            Game.shipController.currentHp = 1e6f;
            world.Wait(0.2f);
            return Game.listEnemy.OfType<T>().Single();
        }

        static readonly FieldInfo current = typeof(FSMBoss).GetField("currentAction", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Runs the fight, noting each state the boss enters.</summary>
        List<string> Fight(FSMBoss fsm, float seconds)
        {
            var states = new List<string>();
            for (float t = 0; t < seconds; t += 0.1f)
            {
                world.Wait(0.1f);
                var a = current.GetValue(fsm) as FSMActionBoss;
                if (a != null && (states.Count == 0 || states.Last() != a.GetType().Name)) states.Add(a.GetType().Name);
            }
            return states;
        }

        void KillAndWin(EnemyController boss)
        {
            boss.HP(boss.maxHp);
            Assert.True(boss.isDie);
            Assert.DoesNotContain(boss, Game.listEnemy);
            world.Wait(3f);
            Assert.True(boss == null);
            Assert.True(world.Shown("UIWin"));
        }

        [Fact]
        public void MiniBoss1ComesDownAppearsRunsItsAttacksHurtsTheShipLosesItsGunsThenDiesAndEndsTheLevel()
        {
            var boss = StartBoss<MiniBoss1Z11Controller>("BtnBossMini1Z11");
            Assert.False(boss.listGuns[0].boxCollider.enabled);
            var states = Fight(boss._fsm, 40f);
            Assert.Equal(new[] { "MB1Z11MoveStartAction", "MB1Z11AppearAction" }, states.Take(2));
            Assert.True(boss.isAppearDone);
            Assert.True(boss.listGuns[0].boxCollider.enabled);
            var attacks = states.Skip(2).Distinct().ToList();
            Assert.Equal(7, attacks.Count);
            Assert.True(Game.shipController.currentHp < 1e6f);

            var gun = boss.listGuns[0];
            gun.HP(gun.maxHp);
            Assert.True(gun.isDie);
            Assert.False(gun.gameObject.activeSelf);
            Assert.Contains(boss, Game.listEnemy);
            KillAndWin(boss);
        }

        [Fact]
        public void MiniBoss2RunsItsAttacksItsSideShipSweepsFiresAndFallsThenTheBossDiesAndEndsTheLevel()
        {
            var boss = StartBoss<MiniBoss2Z11Controller>("BtnBossMini2Z11");
            var states = Fight(boss._fsm, 40f);
            Assert.Equal(new[] { "MB2Z11MoveStartAction", "MB2Z11AppearAction" }, states.Take(2));
            Assert.Equal(6, states.Skip(2).Distinct().Count());
            Assert.True(Game.shipController.currentHp < 1e6f);

            var se = boss._SEenemyShip;
            Assert.Null(se.transform.parent);
            float x = se.transform.position.x;
            world.Wait(0.5f);
            Assert.NotEqual(x, se.transform.position.x);
            se.HP(se.maxHp / 2);
            Assert.True(se.g_Hp.activeSelf);
            Assert.Equal(0.5f, se.progressHp.localScale.x, 3);
            se.HP(se.maxHp);
            Assert.True(se.isDie);
            Assert.False(se.gameObject.activeSelf);
            Assert.Single(Game.listBattleBreakMove);
            // A fallen part no longer shoots.
            var counter = typeof(MB2Z11SEShipLaser).GetField("counter", BindingFlags.NonPublic | BindingFlags.Instance);
            object time = counter.GetValue(se);
            world.Wait(0.5f);
            Assert.Equal(time, counter.GetValue(se));
            KillAndWin(boss);
        }

        [Fact]
        public void TheBigBossBuildsItsBodyBehindItsHeadFliesItsPathsRunsEachAttackAndItsPartsFallWithIt()
        {
            var boss = StartBoss<BigBossZone11Controller>("BtnBigBossZ11");
            world.Wait(0.2f);
            var parts = UnityEngine.Object.FindObjectsOfType<BigBossZone11Part>().Where(p => p.name.StartsWith("BBZ11 Part")).ToList();
            Assert.Equal(7, parts.Count);
            Assert.Equal(2, boss.GetAllGunPart().Count);
            Assert.NotNull(boss.GetArmPart());
            var states = Fight(boss._fsm, 60f);
            Assert.Equal("BBZ11MoveStartAction", states[0]);
            Assert.Equal(6, states.Skip(1).Distinct().Count());
            Assert.True(Game.shipController.currentHp < 1e6f);
            var tail = parts.Single(p => p.partType == BigBossZone11Part.DragonPartType.Tail).transform;
            Assert.True(Vector3.Distance(tail.position, boss.transform.position) < 6f);

            var body = parts.Single(p => p.name == "BBZ11 Part Body 4");
            body.HP(100);
            Assert.False(body.isDie);
            Assert.True(body.gameObject.activeSelf);
            boss.HP(boss.maxHp);
            var explosion = parts.Single(p => p.name == "BBZ11 Part Body 4").explosion.objExploDie;
            Assert.True(explosion.activeSelf);
            world.Wait(3f);
            Assert.True(boss == null);
            Assert.True(world.Shown("UIWin"));
        }

        [Fact]
        public void EachAttackComesOnceBeforeAnyRepeatsAndTheBigBossNeverDrawsItsStartMove()
        {
            var boss = StartBoss<MiniBoss1Z11Controller>("BtnBossMini1Z11");
            var draw = typeof(MiniBoss1Z11Controller).GetMethod("GetRandomAction", BindingFlags.NonPublic | BindingFlags.Instance);
            var round = Enumerable.Range(0, 7).Select(i => (int)draw.Invoke(boss, null)).ToList();
            Assert.Equal(new[] { 2, 3, 4, 5, 6, 7, 8 }, round.OrderBy(a => a));

            var big = UnityEngine.Object.Instantiate(Game.GetLevel(Play.BossZone11.LevelBigBoss).listPath[0].infoWave.enemy.GetComponent<BigBossZone11Controller>());
            var bigDraw = typeof(BigBossZone11Controller).GetMethod("GetRandomAction", BindingFlags.NonPublic | BindingFlags.Instance);
            var bigRound = Enumerable.Range(0, 12).Select(i => (int)bigDraw.Invoke(big, null)).ToList();
            Assert.Equal(Enumerable.Range(1, 6), bigRound.Take(6).OrderBy(a => a));
            Assert.Equal(Enumerable.Range(1, 6), bigRound.Skip(6).OrderBy(a => a));
        }

        [Fact]
        public void ALaserHurtsTheShipByItsShareOfMaxHp()
        {
            var boss = StartBoss<MiniBoss2Z11Controller>("BtnBossMini2Z11");
            var laser = new GameObject("Laser").AddComponent<BossEnemyLaserDamage>();
            laser.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 10f);
            laser.Init(0.1f * Game.shipController.maxHp);
            laser.transform.position = Game.shipController.transform.position;
            world.Wait(0.1f);
            Assert.Equal(1e6f - 0.1f * Game.shipController.maxHp, Game.shipController.currentHp, 1);
        }
    }
}
