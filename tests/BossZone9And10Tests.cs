/*
 * Plays the zone 9 and zone 10 boss levels straight from their level number. It checks each boss's
 * entry, attack order, shields, split and parts, the damage its lasers and arms do, and the win.
 * StartBossLevel opens each test and returns the single boss of the asked type, which is then
 * driven by waiting or by forcing a state on its machine. WaitUntil refills the ship's HP before
 * every step, so tests that measure damage set the HP themselves and wait with world.Wait instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BossZone9And10Tests : IDisposable
    {
        readonly World world = new World();

        public void Dispose() { world.Dispose(); }

        GameController Game { get { return Singleton<GameController>.Instance; } }

        static readonly FieldInfo currentAction = typeof(FSMBoss).GetField("currentAction", BindingFlags.NonPublic | BindingFlags.Instance);

        static FSMActionBoss Current(FSMBoss fsm) { return (FSMActionBoss)currentAction.GetValue(fsm); }

        /// <summary>Plays the boss level until its boss is in; the ship is kept alive.</summary>
        T StartBossLevel<T>(int level) where T : EnemyController
        {
            PlayerPrefs.SetInt("level_select", level);
            world.Start();
            world.Click("BtnPlayNow");
            world.Wait(1.5f);
            world.HoldShip();
            world.Click("BtnTapToStart");
            world.Wait(1.5f);
            return Game.listEnemy.OfType<T>().Single();
        }

        /// <summary>Runs the loop, the ship's HP kept full, until the condition holds (or the time is up).</summary>
        void WaitUntil(Func<bool> condition, float seconds)
        {
            // The condition is tested before each 0.1 s step, so one already true costs no time.
            // On time-out the loop just ends and the caller's assert reports it. HP is refilled
            // each step, so only more than 1e6 in one step could kill the ship.
            for (float t = 0; t < seconds && !condition(); t += 0.1f)
            {
                Game.shipController.currentHp = 1e6f;
                world.Wait(0.1f);
            }
        }

        [Fact]
        public void Zone10MiniBoss2ComesDownRunsItsSevenAttacksEachOnceThenDiesOnceItsArmourFallsAndTheLevelIsWon()
        {
            var boss = StartBossLevel<MiniBoss2Zone10Controller>(Play.BossZone9And10.LevelZone10MiniBoss2);
            // The gun stays unhittable until the boss has appeared, which must happen within 5 s,
            // at a height between 2 and 3.
            Assert.False(boss.listGuns[0].boxCollider.enabled);
            WaitUntil(() => boss.isAppearDone, 5f);
            Assert.True(boss.isAppearDone);
            Assert.True(boss.listGuns[0].boxCollider.enabled);
            Assert.InRange(boss.transform.position.y, 2f, 3f);

            var seen = new List<FSMActionBoss>();
            WaitUntil(() =>
            {
                var action = Current(boss._fsm);
                // Notes each change of action object. LastOrDefault is null on the empty list, so
                // a null action at the start is not noted. The wait ends as soon as nine are
                // noted.
                if (seen.LastOrDefault() != action) seen.Add(action);
                return seen.Count == 9;
            }, 80f);
            // The start move, then the seven attacks once each, then a repeat.
            Assert.Equal(9, seen.Count);
            Assert.IsType<MB2Z10MoveStartAction>(seen[0]);
            Assert.Equal(7, seen.Skip(1).Take(7).Distinct().Count());
            Assert.DoesNotContain(seen[0], seen.Skip(1));
            // Its hand attack may take it past the screen's edge: it is not lost there.
            boss.transform.position = new Vector3(-5f, 3f);
            world.Wait(0.1f);
            Assert.Contains(boss, Game.listEnemy);

            // The body collider stays off until every gun has fallen; each gun and then the boss
            // take damage equal to maxHp.
            Assert.False(boss._colliderBody.enabled);
            boss.listGuns.ToList().ForEach(g => g.HP(g.maxHp));
            Assert.True(boss._colliderBody.enabled);
            boss.HP(boss.maxHp);
            Assert.True(boss.isDie);
            Assert.True(boss._explosion.objExploDie.activeSelf);
            world.Wait(3f);
            Assert.True(boss == null);
            Assert.True(Game.isVictory);
            Assert.True(world.Shown("UIWin"));
        }

        [Fact]
        public void Zone10ClipEventsFireTheArrowsAndOpenThenCloseTheSlashingArmsWhichHurtTheShipOnce()
        {
            var boss = StartBossLevel<MiniBoss2Zone10Controller>(Play.BossZone9And10.LevelZone10MiniBoss2);
            // Every bullet wave's prefab gets atk 0, so only the slash can change the ship's HP
            // below.
            boss._multiBulletController.listWave.ForEach(w => w.m_bulletPrefab.GetComponent<UbhBullet>().atk = 0);

            // The arrow clip: atk fires the left arrow (wave 10), atk2 the right one (wave 11).
            var handler = boss._animator.GetComponent<MB2Z10AnimationEventHandler>();
            var events = new List<MB2Z10AnimationEventHandler.EAnimationEvent>();
            handler.OnAnimationEventCallback += events.Add;
            // Setting AttackAction to 7 plays the arrow clip. By 0.55 s it has raised the left
            // arrow and then the slash event, and the right arrow by 1.05 s.
            boss._animator.SetInteger("AttackAction", 7);
            world.Wait(0.55f);
            Assert.Equal(new[] { MB2Z10AnimationEventHandler.EAnimationEvent.EVENT_ARROW_LEFT, MB2Z10AnimationEventHandler.EAnimationEvent.EVENT_SLASH_ATTACK }, events);
            world.Wait(0.5f);
            Assert.Equal(MB2Z10AnimationEventHandler.EAnimationEvent.EVENT_ARROW_RIGHT, events.Last());

            // A slash: its arm is hittable from atk to end, and hurts the ship it reaches once.
            var slash = boss._fsm.listAction.OfType<MB2Z10SlashAction>().Single();
            slash.OnEnter();
            Assert.True(slash.hands.All(h => h.gameObject.activeSelf && !h.GetComponent<Collider2D>().enabled));
            world.Wait(3.35f);
            var arm = slash.hands.First(h => h.GetComponent<Collider2D>().enabled);
            // HP is set to 1000 and kept in hp in one statement, then the ship is put on the arm.
            // It must take one hit of 20% of maxHp in 0.1 s, for example 40 for maxHp 200.
            float hp = Game.shipController.currentHp = 1000;
            Game.shipController.transform.position = arm.transform.position;
            world.Wait(0.1f);
            Assert.Equal(hp - 0.2f * Game.shipController.maxHp, Game.shipController.currentHp);
            world.Wait(0.3f);
            Assert.False(arm.GetComponent<Collider2D>().enabled);
        }

        [Fact]
        public void Zone9MiniBoss2IsShieldedSplitsInTwoWhenTheShieldBreaksComesBackShieldedWhenBothHalvesFallThenDies()
        {
            var boss = StartBossLevel<Miniboss2Zone9Controller>(Play.BossZone9And10.LevelZone9MiniBoss2);
            WaitUntil(() => boss.shieldBoss.isActive, 5f);
            Assert.True(boss.shieldBoss.gameObject.activeSelf);
            // A fresh shield holds hpMax times hpRatio, and a hit of hpMax on the boss then leaves
            // its HP unchanged.
            Assert.Equal(boss.hpMax * boss.shieldBoss.hpRatio, boss.shieldBoss.hp);
            boss.HP(boss.hpMax);
            Assert.Equal(boss.hpMax, boss.hp);

            boss.shieldBoss.HP(boss.shieldBoss.hp);
            Assert.False(boss.shieldBoss.gameObject.activeSelf);
            // Breaking the shield counts 1 in numberShield, and the boss must split into two
            // halves within 8 s while staying listed.
            Assert.Equal(1, boss.numberShield);
            WaitUntil(() => UnityEngine.Object.FindObjectsOfType<PartMiniboss2Zone9>().Length == 2, 8f);
            var halves = UnityEngine.Object.FindObjectsOfType<PartMiniboss2Zone9>();
            Assert.Equal(2, halves.Length);
            Assert.Contains(boss, Game.listEnemy);
            WaitUntil(() => halves.All(h => h.transform.position.y < 4f), 5f);
            // Once both halves are below y = 4, the left one is at x < 0.
            Assert.True(halves.Single(h => h.isPartLeft).transform.position.x < 0f);

            halves[0].HP(halves[0].hpMax);
            // The first half down leaves one alive and no shield. The second brings the shield
            // back at full HP and the boss back below y = 3.5 with its body box on.
            Assert.Equal(1, boss.countPartLive);
            Assert.False(boss.shieldBoss.gameObject.activeSelf);
            halves[1].HP(halves[1].hpMax);
            Assert.Equal(0, boss.countPartLive);
            Assert.True(boss.shieldBoss.isActive);
            Assert.Equal(boss.hpMax * boss.shieldBoss.hpRatio, boss.shieldBoss.hp);
            WaitUntil(() => boss.transform.position.y < 3.5f, 5f);
            Assert.True(boss.boxBody.enabled);
            // Its shield came back with it from above the screen.
            Assert.True(boss.shieldBoss != null && boss.shieldBoss.gameObject.activeInHierarchy);

            boss.shieldBoss.HP(boss.shieldBoss.hp);
            Assert.Equal(0, boss.numberShield);
            boss.HP(boss.hpMax);
            Assert.True(boss.isDie);
            Assert.True(boss.explosion.objExploDie.activeSelf);
            // The test expects 300 points and three counted kills for the boss and its two halves.
            Assert.Equal(3 * 100, Game.data.score.Value);
            Assert.Equal(3, Game.data.numEnemyDie);
            world.Wait(0.5f);
            Assert.True(Game.isVictory);
        }

        [Fact]
        public void Zone9MiniBoss2sBeamsHurtTheShipAlongTheirSegmentsAndNotOnTheirLinesBeyond()
        {
            var boss = StartBossLevel<Miniboss2Zone9Controller>(Play.BossZone9And10.LevelZone9MiniBoss2);
            WaitUntil(() => boss.shieldBoss.isActive, 5f);
            var states = boss.fsmController.listAction;
            boss.fsmController.ChangeToStateId(states.IndexOf(states.OfType<Boss2Z9GunLaze>().Single()));
            world.Wait(0.6f);
            Vector3 emitter = boss.lineLazeL1.GetPosition(0), edge = boss.lineLazeL1.GetPosition(1);
            var ship = Game.shipController;
            float hp = ship.currentHp;
            // Two units behind the emitter on the beam's line, 40 checks cost nothing; at the
            // midpoint they must cost HP.
            ship.transform.position = emitter + 2f * (emitter - edge).normalized;
            for (int i = 0; i < 40; i++) boss.CheckColliderWithPlayer(emitter, edge);
            Assert.Equal(hp, ship.currentHp);
            ship.transform.position = (emitter + edge) / 2f;
            for (int i = 0; i < 40; i++) boss.CheckColliderWithPlayer(emitter, edge);
            Assert.True(ship.currentHp < hp);
        }

        [Fact]
        public void Zone9MiniBoss2DrawsItsAttacksWithoutRepeatsFromThreeWhileWholeAndFromFourOnceItsHalvesAreDown()
        {
            var boss = StartBossLevel<Miniboss2Zone9Controller>(Play.BossZone9And10.LevelZone9MiniBoss2);
            var states = boss.fsmController.listAction;
            // One draw is three ChangState(0) calls, each read back as the index of the action it
            // entered, then sorted. Two draws in a row each give 1, 2 and 3.
            Func<int[]> draw = () => Enumerable.Range(0, 3).Select(i => { boss.ChangState(0); return states.IndexOf(Current(boss.fsmController)); }).OrderBy(i => i).ToArray();
            Assert.Equal(new[] { 1, 2, 3 }, draw());
            Assert.Equal(new[] { 1, 2, 3 }, draw());

            var seen = new List<int>();
            // With countPartLive forced to 0, four calls give 1, 3, 4 and 5: index 2 leaves the
            // set, and 4 and 5 join it.
            boss.countPartLive = 0;
            seen.Clear();
            for (int i = 0; i < 4; i++)
            {
                boss.ChangState(0);
                seen.Add(states.IndexOf(Current(boss.fsmController)));
            }
            Assert.Equal(new[] { 1, 3, 4, 5 }, seen.OrderBy(i => i));
        }

        [Fact]
        public void Zone9TankAttacksWithBodyAndHandsThenFreesItsHeadWhenTheyFallAndTheHeadsFallEndsTheLevel()
        {
            var tank = StartBossLevel<BigbossTankZone9>(Play.BossZone9And10.LevelZone9Tank);
            var head = tank.headBoss;
            // The head starts hidden; the body's collider is on once the tank starts to move.
            Assert.False(head.gameObject.activeSelf);
            WaitUntil(() => tank.isStartMove, 5f);
            Assert.True(tank.bodyBoss.boxCollider.enabled);

            var body = new HashSet<FSMActionBoss>();
            var hands = new HashSet<FSMActionBoss>();
            WaitUntil(() =>
            {
                body.Add(Current(tank.fsmBodyBoss));
                hands.Add(Current(tank.fsmHandBoss));
                // Distinct actions of both machines are collected until the body has four and the
                // hands three; the body's four must be exactly entries 1 to 4 of its listAction.
                return body.Count == 4 && hands.Count == 3;
            }, 40f);
            Assert.Equal(tank.fsmBodyBoss.listAction.Skip(1).Take(4), body.OrderBy(a => tank.fsmBodyBoss.listAction.IndexOf(a)));
            Assert.Equal(3, hands.Count);

            tank.bodyBoss.HP(tank.bodyBoss.maxHp);
            // A killed body switches its machine to BigBossDie; with both hands down, the head is
            // the only gun left.
            Assert.IsType<BigBossDie>(Current(tank.fsmBodyBoss));
            tank.handBossLeft.HP(tank.handBossLeft.maxHp);
            tank.handBossRight.HP(tank.handBossRight.maxHp);
            Assert.Equal(new PartEnemy[] { head }, tank.listGuns);
            WaitUntil(() => head.gameObject.activeSelf, 10f);
            // The freed head has no parent. It must reach GunCluster with its collider on, and the
            // tank must sink below y = -5, within the waits given.
            Assert.Null(head.transform.parent);
            WaitUntil(() => Current(head.fsm) is GunCluster, 10f);
            Assert.True(head.boxCollider.enabled);
            WaitUntil(() => tank.transform.position.y < -5f, 20f);

            head.HP(head.maxHp);
            // Killing the head kills the tank, and only one kill is counted for the whole tank.
            Assert.True(tank.isDie);
            Assert.True(head.objBreakBattle.activeSelf);
            world.Wait(0.5f);
            Assert.True(Game.isVictory);
            Assert.Equal(1, Game.data.numEnemyDie);
        }

        [Fact]
        public void Zone9LasersWarnThenHurtTheShipOnTheirLineByTicks()
        {
            var boss = StartBossLevel<Miniboss2Zone9Controller>(Play.BossZone9And10.LevelZone9MiniBoss2);
            boss.bulletController.listWave.ForEach(w => w.m_bulletPrefab.GetComponent<UbhBullet>().atk = 0);
            // State 2 is forced: the warning line shows at once and the laser only after 0.55 s.
            boss.fsmController.ChangeToStateId(2);
            Assert.True(boss.lineWarningL1.gameObject.activeSelf);
            Assert.False(boss.lineLazeL1.gameObject.activeSelf);
            world.Wait(0.55f);
            Assert.True(boss.lineLazeL1.gameObject.activeSelf);
            // The ship is set between the laser's second and third points.
            Game.shipController.transform.position = (boss.lineLazeL1.GetPosition(1) + boss.lineLazeL1.GetPosition(2)) / 2;
            float hp = Game.shipController.currentHp = 1000;
            world.Wait(0.6f);
            float tick = 0.05f * Game.shipController.maxHp;
            Assert.True(hp - Game.shipController.currentHp >= tick);
            // Damage comes in whole ticks of 5% of maxHp. With maxHp 200 a tick is 10, so a loss
            // of 20 or 30 passes and 25 fails.
            Assert.Equal(0f, (hp - Game.shipController.currentHp) % tick);
        }

        [Fact]
        public void ATankClusterBulletLandsAndSplitsIntoThreeDriftingBulletsWhereItLanded()
        {
            var tank = StartBossLevel<BigbossTankZone9>(Play.BossZone9And10.LevelZone9Tank);
            var pool = Game.poolController;
            Game.shipController.transform.position = new Vector3(10f, 10f, 0f);
            var bullet = pool.GetPoolBulletMoveTargetZ9(new Vector3(2.5f, -1f, 0f), tank.prefabBulletMoveTarget);
            Play.Build.Set(bullet, "speed", 30f);
            bullet.Init(tank);
            bullet.Setup(false);
            tank.listBulletsMoveTarget.Add(bullet);
            // Up to 60 frames of 1/60 s, 1 s in all, until the bullet goes inactive where it
            // landed.
            for (int i = 0; i < 60 && bullet.gameObject.activeSelf; i++) world.Wait(1f / 60f);
            Assert.False(tank.isStartMove);
            Assert.DoesNotContain(bullet, tank.listBulletsMoveTarget);
            var drifting = tank.listBulletsMoveRandom.ToList();
            // Three drifting bullets must start within 0.1 of the spot where the first bullet
            // stopped.
            Assert.All(drifting, b => Assert.True((bullet.transform.position - b.transform.position).magnitude < 0.1f));
            Assert.Equal(3, drifting.Count);
        }
    }
}
