/*
 * Plays the zone 11 bosses from the main menu with level_reached stored as 40, and checks how they
 * come in, which attacks they run, how their parts fall and that the level is won. StartBoss opens
 * each fight test: it clicks through to GamePlay, raises the ship's HP and returns the single boss
 * of the asked type. Fight steps the loop and reads a machine's private currentAction through one
 * cached FieldInfo. Other tests reach private members by reflection, or build a trap or laser
 * piece directly to test it alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Play;
using Xunit;

namespace Tests
{
    public class BossZone11Tests : IDisposable
    {
        readonly World world = new World();

        public void Dispose() { world.Dispose(); }

        GameController Game { get { return Singleton<GameController>.Instance; } }

        /// <summary>From the main menu: the boss button, Play, then tap to start; the ship can take a long fight.
        /// A quiet boss waits (nearly) for ever before each attack it picks itself.</summary>
        T StartBoss<T>(string button, bool quiet = false) where T : EnemyController
        {
            PlayerPrefs.SetInt("level_reached", 40);
            world.Start();
            world.Wait(1.8f);
            world.Click(button);
            world.Click("BtnPlay");
            world.Wait(1.5f);
            // Fails early if the button and Play did not load the play scene.
            Assert.Equal("GamePlay", world.Scene);
            world.HoldShip();
            if (quiet) Game.levelController.listPath[0].infoWave.enemy.Set("TIME_DELAY_RANDOM_ATTACK", 1000f);
            world.Click("BtnTapToStart");
            // 1e6 keeps the ship alive through 40 to 60 s fights; the tests assert it fell below
            // that to prove attacks hit.
            Game.shipController.currentHp = 1e6f;
            world.Wait(0.2f);
            return Game.listEnemy.OfType<T>().Single();
        }

        /// <summary>
        /// Looked up once for the class; if FSMBoss loses this private field, it is null and every
        /// Fight call throws.
        /// </summary>
        static readonly FieldInfo current = typeof(FSMBoss).GetField("currentAction", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Runs the fight, noting each state the boss enters.</summary>
        List<string> Fight(FSMBoss fsm, float seconds)
        {
            var states = new List<string>();
            // Waits before sampling, so the starting state is seen only if it lasts past the first
            // 0.1 s. A name is noted when it differs from the last noted name, so two actions of
            // one type in a row count once, and A, B, A gives three entries. Null samples are
            // skipped.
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
            // Damage equal to maxHp kills even an unhurt boss in one call; it must leave listEnemy
            // at once.
            boss.HP(boss.maxHp);
            Assert.True(boss.isDie);
            Assert.DoesNotContain(boss, Game.listEnemy);
            world.Wait(3f);
            // Compares through UnityEngine.Object's equality, which reports a destroyed object as
            // null, so after 3 s the boss must be destroyed.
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
            // Seven different attack states after the start move and the appear, in any order,
            // with repeats merged by Distinct.
            Assert.Equal(7, attacks.Count);
            Assert.True(Game.shipController.currentHp < 1e6f);

            var gun = boss.listGuns[0];
            gun.HP(gun.maxHp);
            Assert.True(gun.isDie);
            // A fallen gun is hidden, while the boss stays listed until it is hit itself.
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
            // The side ship is detached from the boss, and its x must change within 0.5 s.
            Assert.Null(se.transform.parent);
            float x = se.transform.position.x;
            world.Wait(0.5f);
            Assert.NotEqual(x, se.transform.position.x);
            se.HP(se.maxHp / 2);
            Assert.True(se.g_Hp.activeSelf);
            // Half of maxHp shows the HP bar with its fill scaled to 0.5, checked to three
            // decimals.
            Assert.Equal(0.5f, se.progressHp.localScale.x, 3);
            se.HP(se.maxHp);
            Assert.True(se.isDie);
            Assert.False(se.gameObject.activeSelf);
            Assert.Single(Game.listBattleBreakMove);
            // A fallen part no longer shoots.
            var counter = typeof(MB2Z11SEShipLaser).GetField("counter", BindingFlags.NonPublic | BindingFlags.Instance);
            object time = counter.GetValue(se);
            world.Wait(0.5f);
            // The private counter must not move over 0.5 s once the side ship is down.
            Assert.Equal(time, counter.GetValue(se));
            KillAndWin(boss);
        }

        [Fact]
        public void TheBigBossBuildsItsBodyBehindItsHeadFliesItsPathsRunsEachAttackAndItsPartsFallWithIt()
        {
            var boss = StartBoss<BigBossZone11Controller>("BtnBigBossZ11");
            world.Wait(0.2f);
            // Seven parts named BBZ11 Part, two gun parts and one arm part exist 0.2 s after the
            // boss is found.
            var parts = UnityEngine.Object.FindObjectsOfType<BigBossZone11Part>().Where(p => p.name.StartsWith("BBZ11 Part")).ToList();
            Assert.Equal(7, parts.Count);
            Assert.Equal(2, boss.GetAllGunPart().Count);
            Assert.NotNull(boss.GetArmPart());
            var states = Fight(boss._fsm, 60f);
            Assert.Equal("BBZ11MoveStartAction", states[0]);
            Assert.Equal(6, states.Skip(1).Distinct().Count());
            Assert.True(Game.shipController.currentHp < 1e6f);
            var tail = parts.Single(p => p.partType == BigBossZone11Part.DragonPartType.Tail).transform;
            // The tail must have followed the head to within 6 units after the 60 s flight.
            Assert.True(Vector3.Distance(tail.position, boss.transform.position) < 6f);

            var body = parts.Single(p => p.name == "BBZ11 Part Body 4");
            // 100 damage leaves body part 4 alive and shown; the boss's death then sets that
            // part's explosion active.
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

            // A copy of the big boss prefab taken straight from the level rather than from play,
            // so its picker can be drawn without a fight.
            var big = UnityEngine.Object.Instantiate(Game.GetLevel(Play.BossZone11.LevelBigBoss).listPath[0].infoWave.enemy.GetComponent<BigBossZone11Controller>());
            var bigDraw = typeof(BigBossZone11Controller).GetMethod("GetRandomAction", BindingFlags.NonPublic | BindingFlags.Instance);
            var bigRound = Enumerable.Range(0, 12).Select(i => (int)bigDraw.Invoke(big, null)).ToList();
            // Twelve draws make two full rounds of 1 to 6, and neither round holds 0.
            Assert.Equal(Enumerable.Range(1, 6), bigRound.Take(6).OrderBy(a => a));
            Assert.Equal(Enumerable.Range(1, 6), bigRound.Skip(6).OrderBy(a => a));
        }

        [Fact]
        public void MiniBoss2KilledWhileItsNextAttackIsPendingStartsNoAttack()
        {
            var boss = StartBoss<MiniBoss2Z11Controller>("BtnBossMini2Z11");
            // After 5 s the next attack is queued and the boss killed at once. Fight notes a state
            // on its first sample, so a single entry means no state was entered after the kill.
            world.Wait(5f);
            boss.ChangeAttackState();
            boss.HP(boss.maxHp);
            Assert.True(boss.isDie);
            Assert.Single(Fight(boss._fsm, 1.5f));
        }

        [Fact]
        public void TheTrapsOfASideStandApartByTheStepAndATrapAttackEnteredAgainKeepsItsNewLinks()
        {
            var boss = StartBoss<MiniBoss1Z11Controller>("BtnBossMini1Z11", true);
            world.Wait(3f);
            var trap = boss._fsm.listAction.OfType<MB1Z11ElectricTrapAction>().Single();
            var electrics = (List<ElectricTrapBullet>)typeof(MB1Z11ElectricTrapAction).GetField("electrics", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(trap);
            boss._fsm.ChangeToStateId((int)MiniBoss1Z11Controller.EAttackAction.ElectricTrap);
            world.Wait(0.75f);
            // 0.75 s into the attack, traps 0 and 2 stand 0.3 apart in y, to three decimals.
            Assert.Equal(0.3f, Math.Abs(electrics[2].transform.position.y - electrics[0].transform.position.y), 3);
            world.Wait(4.25f);
            // Re-entered 5 s after the first entry; 6 s later trap 3, read from the same list,
            // must still be active.
            boss._fsm.ChangeToStateId((int)MiniBoss1Z11Controller.EAttackAction.ElectricTrap);
            world.Wait(6f);
            Assert.True(electrics[3].gameObject.activeSelf);
        }

        [Fact]
        public void AnElectricLinkHurtsOncePerIntervalWhileItTouchesTheShipAndNotWhereItHasWithdrawn()
        {
            PlayerPrefs.SetInt("level_select", Play.BossZone11.LevelMiniBoss1);
            world.Start();
            world.Click("BtnPlayNow");
            world.Wait(1.5f);
            world.PassivesOff();
            // The trap bullet comes from the level's enemy prefab, inactive children included, and
            // two copies are placed at x = -2 and x = 2.
            var prefab = Game.GetLevel(Play.BossZone11.LevelMiniBoss1).listPath[0].infoWave.enemy.GetComponentInChildren<ElectricTrapBullet>(true);
            var from = UnityEngine.Object.Instantiate(prefab);
            var to = UnityEngine.Object.Instantiate(prefab);
            from.Init(0f, 10f, new Vector3(-2f, 0f));
            to.Init(0f, 10f, new Vector3(2f, 0f));
            world.Wait(0.5f);
            var ship = Game.shipController;
            ship.transform.position = new Vector3(0f, 0.25f);
            float hp = ship.currentHp;
            from.EnableElectric(true, 25, to.sprite.transform);
            world.Wait(1f);
            // Between 10 and 30 HP lost in 1 s while the ship sits on the link.
            Assert.InRange(hp - ship.currentHp, 10f, 30f);

            // The ship leaves the link, then the link withdraws toward its end: the part it has left
            // no longer hurts.
            ship.transform.position = new Vector3(0f, 3f);
            world.Wait(0.05f);
            ship.transform.position = new Vector3(-1.2f, 0f);
            hp = ship.currentHp;
            from.EnableElectric(false, 25, to.sprite.transform);
            world.Wait(0.3f);
            Assert.Equal(hp, ship.currentHp);
        }

        [Fact]
        public void TheZigzagLasersTurnByTheGunsAngleAndHurtOnlyAlongTheirSegments()
        {
            var boss = StartBoss<MiniBoss1Z11Controller>("BtnBossMini1Z11", true);
            world.Wait(3f);
            var zigzag = boss._fsm.listAction.OfType<MB1Z11ZigzacLaserAction>().Single();
            boss._fsm.ChangeToStateId((int)MiniBoss1Z11Controller.EAttackAction.ZigzacLaser);
            world.Wait(0.1f);
            var gun = zigzag.startPoints[1].transform.position;
            float wall = Singleton<GameManager>.Instance.tranSideRight.position.x;
            // The right side point is where a line leaving the second gun downward at 30° meets
            // the right wall. With the gun at (0, 2) and the wall at x = 3, y = 2 - 3 × tan 30° ≈
            // 0.27.
            Assert.Equal(gun.y - (wall - gun.x) * Mathf.Tan(30f * Mathf.Deg2Rad), zigzag.sidePoints[1].y, 3);

            var line = world.Find<LineRenderer>("ZigzagLaser1");
            Vector3 start = line.GetPosition(0), side = line.GetPosition(1);
            var ship = Game.shipController;
            float hp = ship.currentHp;
            // Two units behind the start, on the line's extension: 40 checks there cost nothing,
            // while at the segment's midpoint they must cost HP.
            ship.transform.position = start + 2f * (start - side).normalized;
            for (int i = 0; i < 40; i++) zigzag.CheckColliderWithPlayer(line);
            Assert.Equal(hp, ship.currentHp);
            ship.transform.position = (start + side) / 2f;
            for (int i = 0; i < 40; i++) zigzag.CheckColliderWithPlayer(line);
            Assert.True(ship.currentHp < hp);
        }

        [Fact]
        public void ALaserHurtsTheShipByItsShareOfMaxHp()
        {
            var boss = StartBoss<MiniBoss2Z11Controller>("BtnBossMini2Z11");
            var laser = new GameObject("Laser").AddComponent<BossEnemyLaserDamage>();
            // A laser built from nothing, with a 0.3 by 10 box collider and dealing a tenth of
            // maxHp, is dropped on the ship.
            laser.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 10f);
            laser.Init(0.1f * Game.shipController.maxHp);
            laser.transform.position = Game.shipController.transform.position;
            world.Wait(0.1f);
            // One hit in 0.1 s leaves 1e6 less a tenth of maxHp, checked to one decimal.
            Assert.Equal(1e6f - 0.1f * Game.shipController.maxHp, Game.shipController.currentHp, 1);
        }
    }
}
