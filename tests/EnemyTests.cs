/*
 * Checks enemy and ship weapons by calling their bullet controllers directly and then letting
 * World advance simulated time. Game reaches the GameController singleton, where the enemy list,
 * the ship and the score data live. Flying counts every EnemyBullet in the scene, so its value
 * covers all enemies. StartLevel takes the menu path into level 1; other tests either use it or
 * build a boss scene and then add their own enemy instances.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EnemyTests : IDisposable
    {
        readonly World world = new World();

        public void Dispose() { world.Dispose(); }

        GameController Game { get { return Singleton<GameController>.Instance; } }

        static EnemyBullet[] Flying() { return UnityEngine.Object.FindObjectsOfType<EnemyBullet>(); }

        void StartLevel()
        {
            world.Start();
            world.Click("BtnPlayNow");
            // The level needs 1.5 s to load before the tap-to-start button can be clicked.
            world.Wait(1.5f);
            world.Click("BtnTapToStart");
        }

        [Fact]
        public void TheSwallowsWaveFiresFromTheCentreMuzzleThenFromThePairsBesideIt()
        {
            PlayerPrefs.SetInt("player_select", (int)SkyForce.TypeAircraft.Swallow);
            StartLevel();
            world.Wait(0.1f);
            var ship = (SwallowAircraft)Game.shipController;
            var wave = (WaveShip2)((MultiBulletController)ship.shipData.bulletController).listWave[0];
            // fired(i) counts ShipBullets standing exactly on muzzle i. Counts are cumulative, and
            // no Wait runs between the two Shot calls, so the second assertion still sees the
            // first bullet.
            Func<int, int> fired = i => UnityEngine.Object.FindObjectsOfType<ShipBullet>().Count(b => b.transform.position == ship.listPosShot[i].position);
            wave.Shot();
            // A single bullet leaves only from the centre muzzle, index 2.
            Assert.Equal(new[] { 0, 0, 1, 0, 0 }, Enumerable.Range(0, 5).Select(fired));
            wave.m_bulletNum = 4;
            wave.Shot();
            // With four bullets the four side muzzles fire; together with the earlier centre
            // bullet each muzzle now counts one.
            Assert.Equal(new[] { 1, 1, 1, 1, 1 }, Enumerable.Range(0, 5).Select(fired));
        }

        [Fact]
        public void BigBossWaveBulletsGrowTheirShockWaveAndFadeItIn()
        {
            PlayerPrefs.SetInt("level_reached", 40);
            world.Start();
            world.Wait(1.8f);
            world.Click("BtnBigBossZ11");
            world.Click("BtnPlay");
            world.Wait(1.5f);
            world.HoldShip();
            world.Click("BtnTapToStart");
            // A huge hp keeps the ship alive through the boss fire so the wave can be observed.
            Game.shipController.currentHp = 1e6f;
            world.Wait(0.2f);
            var boss = Game.listEnemy.OfType<BigBossZone11Controller>().Single();
            boss._bulletController.listWave[0].Shot();
            world.Wait(0.1f);
            var wave = UnityEngine.Object.FindObjectsOfType<BulletSliceWave>().First().transform.Find("SliceWave").GetComponent<SpriteRenderer>();
            // After 0.1 s the shock wave is mid-grow and mid-fade; after another 0.5 s it reaches
            // scale 1 and alpha 1 to two decimals.
            Assert.InRange(wave.transform.localScale.x, 0.31f, 0.9f);
            Assert.InRange(wave.color.a, 0.01f, 0.99f);
            world.Wait(0.5f);
            Assert.Equal(1f, wave.transform.localScale.x, 2);
            Assert.Equal(1f, wave.color.a, 2);
        }

        [Fact]
        public void Level1GunshipsFireFromThePoolTakeHitsAndExplodeThenTheRocketStrikesItsMark()
        {
            StartLevel();
            world.HoldShip();
            world.Wait(2.6f);
            Assert.True(Flying().Length > 0);
            var r1 = Game.listEnemy.OfType<EnemyR1>().First();
            // Together the two calls destroy the gunship; the first leaves it in the enemy list.
            r1.HP(4);
            Assert.Contains(r1, Game.listEnemy);
            r1.HP(6);
            Assert.True(r1.isDie);
            Assert.DoesNotContain(r1, Game.listEnemy);
            // One kill gives 10 score, 2 coins and one enemy-death count.
            Assert.Equal((10, 2, 1), (Game.data.score.Value, Game.data.coin, Game.data.numEnemyDie));
            Assert.True(world.Shown("Fx_EffectE_xploision_Enemy_Sky3(Clone)"));
            Assert.Equal(r1.transform.position, world.Find<Transform>("ItemCoin(Clone)").position);

            world.Wait(2.5f);
            var rocket = Game.listEnemy.OfType<RocketWarning>().Single();
            var mark = rocket.transform.Find("Warning");
            Assert.True(mark.gameObject.activeSelf);
            // The ship is moved onto the rocket's warning mark with a known hp, so any loss comes
            // from the strike.
            Game.shipController.transform.position = mark.position;
            float hp = Game.shipController.currentHp = 1000;
            world.Wait(3f);
            Assert.DoesNotContain(rocket, Game.listEnemy);
            // The ship loses at least the rocket's atk. The test allows more, since other fire may
            // also land.
            Assert.True(hp - Game.shipController.currentHp >= rocket.atk);
        }

        [Fact]
        public void TheMiniBossArmsItsGunsOnceDownAFallenGunHidesAndItsDeathLeavesAWreckAndClearsTheBullets()
        {
            StartLevel();
            world.HoldShip();
            // The mini-boss is copied from level 2's last wave prefab and registered by hand,
            // because level 1 never spawns it.
            var boss = UnityEngine.Object.Instantiate(Game.GetLevel(2).listPath.Last().infoWave.enemy.GetComponent<MiniBossB2>());
            boss.transform.position = new Vector3(0f, 6.5f, 0f);
            boss.gameObject.SetActive(true);
            boss.InitInfor(null);
            boss.hp = boss.maxHp;
            Game.listEnemy.Add(boss);
            world.Wait(0.5f);
            Assert.True(boss.transform.position.y > 4f);
            // At first the guns' colliders are off, so they cannot be hit until the boss has armed
            // them about 3 s later.
            Assert.False(boss.listGuns[0].GetComponent<Collider2D>().enabled);

            world.Wait(3f);
            Assert.True(boss.listGuns[0].GetComponent<Collider2D>().enabled);
            var gun = boss.listGuns[0];
            gun.HP(gun.maxHp);
            Assert.True(gun.isDie);
            Assert.False(gun.gameObject.activeSelf);
            // Losing one gun does not remove the boss, and enemy bullets keep flying.
            Assert.Contains(boss, Game.listEnemy);
            Assert.True(Flying().Length > 0);

            boss.HP(boss.maxHp);
            Assert.DoesNotContain(boss, Game.listEnemy);
            // The boss's death clears every enemy bullet, not only its own, and leaves a single
            // wreck in listBattleBreakMove.
            Assert.Empty(Flying());
            Assert.Single(Game.listBattleBreakMove);
        }
    
        [Fact]
        public void TheGunshipsWaveFansOutAroundStraightDown()
        {
            StartLevel();
            var r1 = UnityEngine.Object.Instantiate(Game.levelController.listPath[0].infoWave.enemy.GetComponent<EnemyR1>());
            // Stopping the path animator keeps the gunship in place so the bullets can be matched
            // by their start position.
            r1.GetComponent<SplineAnimatorChangePath>().isStop = true;
            r1.gameObject.SetActive(true);
            r1.InitInfor(null);
            var guns = (MultiBulletController)r1.bulletController;
            int before = Flying().Length;
            guns.Shoot(1);
            var fired = Flying().Where(b => (b.transform.position - r1.transform.position).magnitude < 0.01f).ToArray();
            Assert.Equal(5, Flying().Length - before);
            // The five angles are 20° apart and centred on 270, which the later position check
            // shows to be downward.
            Assert.Equal(new[] { 230f, 250f, 270f, 290f, 310f }, fired.Select(b => b.m_angle).OrderBy(a => a));
            world.Wait(0.5f);
            // Half a second later each fired bullet is more than 0.5 units below the gunship.
            Assert.All(fired, b => Assert.True(b.transform.position.y < r1.transform.position.y - 0.5f));
        }
    
        [Fact]
        public void ATankRocketHomesOnTheShipThenKeepsItsHeading()
        {
            StartLevel();
            world.Wait(1f);
            var r1 = Game.listEnemy[0];
            var ship = Game.shipController.transform;
            var rocket = new GameObject("Rocket").AddComponent<BulletRocketTank>();
            // A 10 s lifetime keeps the rocket alive through both phases of the test.
            rocket.m_lifeTime = 10f;
            rocket.transform.position = ship.position + new Vector3(3f, 4f, 0f);
            rocket.Init(r1);
            rocket.Shot(2f, 90f);
            world.Wait(1f);
            Vector3 toShip = (ship.position - rocket.transform.position).normalized;
            // After 1 s the rocket's up axis points within about 37° of the ship (dot > 0.8).
            Assert.True(Vector3.Dot(rocket.transform.up, toShip) > 0.8f);

            // Once timeFollowRocketTank has passed, homing should stop.
            world.Wait(Singleton<GameManager>.Instance.enemyConfig.timeFollowRocketTank);
            Vector3 heading = rocket.transform.up;
            ship.position += new Vector3(-2f, 0f, 0f);
            world.Wait(0.5f);
            // Moving the ship 2 units aside no longer turns the rocket: its heading stays within
            // about 8° (dot > 0.99).
            Assert.True(Vector3.Dot(rocket.transform.up, heading) > 0.99f);
        }
    }
}
