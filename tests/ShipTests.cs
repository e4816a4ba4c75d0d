/*
 * Exercises the ship inside a level: touch movement and bullets, each aircraft's passive skills,
 * the bomb, wingmen and dropped items. StartLevel runs from launch to tap-to-start, and setting
 * player_select or se_select before it picks the aircraft or wingman. Many tests zero Ship.Damage
 * so stray bullets leave enemy HP alone. ShotsPassBy turns off the ship's collider so only direct
 * HP calls hurt it. Drop spawns a chosen item prefab at a position.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ShipTests : IDisposable
    {
        readonly World world = new World();

        public void Dispose() { world.Dispose(); }

        /// <summary>
        /// Both properties re-read the singleton on every call, so they follow whichever level is
        /// loaded.
        /// </summary>
        GameController Game { get { return Singleton<GameController>.Instance; } }
        ShipController Ship { get { return Game.shipController; } }

        void StartLevel()
        {
            world.Start();
            world.Click("BtnPlayNow");
            world.Wait(1.5f);
            world.Click("BtnTapToStart");
        }

        /// <summary>Enemy shots pass the ship by, so only the test's own hits count.</summary>
        void ShotsPassBy() { Ship.GetComponent<Collider2D>().enabled = false; }

        [Fact]
        public void TheEagleFollowsTheFingerAndItsBulletsBringEnemiesDown()
        {
            StartLevel();
            Assert.IsType<EagleAircraft>(Ship);
            var before = Ship.transform.position;
            // Two touches 100 pixels apart drag the ship to the right.
            world.Player.Execute("touch 300 900");
            world.Player.Execute("touch 400 900");
            Assert.True(Ship.transform.position.x > before.x);

            world.Wait(1f);
            Assert.NotNull(GameObject.Find("ShipBullet(Clone)"));
            var enemy = Game.listEnemy[0];
            // The enemy is set one unit above the ship with its path animator off, so it stays in
            // the line of fire and dies within a second.
            enemy.transform.position = Ship.transform.position + new Vector3(0, 1, 0);
            enemy.GetComponent<SplineAnimatorChangePath>().enabled = false;
            world.Wait(1f);
            Assert.True(enemy.isDie);
        }

        [Fact]
        public void PassivesArmourTakesItsPartToughAndCounterstrikeLeaveTheShipUnhurtForAWhile()
        {
            StartLevel();
            ShotsPassBy();
            // Armour turns the hit of 10 into 8, so HP goes 100 → 92. A hit straight after changes
            // nothing, and neither does a 30 hit 1.1 s later. After 3.1 s more, a 10 hit lands as
            // 8 again.
            Ship.HP(10);
            Assert.Equal(92f, Ship.currentHp);
            Ship.HP(10);
            Assert.Equal(92f, Ship.currentHp);
            world.Wait(1.1f);
            Ship.HP(30);
            Assert.Equal(100f, Ship.currentHp);
            world.Wait(3.1f);
            Ship.HP(10);
            Assert.Equal(92f, Ship.currentHp);
        }

        [Fact]
        public void PassivesOfTheLarkHealthUpRaisesMaxHpAndACounterstrikeBombHitsTheEnemiesAround()
        {
            PlayerPrefs.SetInt("player_select", (int)SkyForce.TypeAircraft.Lark);
            StartLevel();
            Assert.IsType<LarkAircraft>(Ship);
            ShotsPassBy();
            // The Lark's max HP is 110. With Damage back at 1, HP(5) leaves the enemy alone and
            // HP(10) takes 2 from it, but not from the one whose collider is off.
            Assert.Equal(110f, Ship.maxHp);
            Ship.Damage = 0;
            world.Wait(1f);
            var enemy = Game.listEnemy[0];
            float hp = enemy.hp;
            Ship.Damage = 1;
            Ship.HP(5);
            Assert.Equal(hp, enemy.hp);
            // A body shut to hits (a boss's hull) takes no blast.
            var shut = Game.listEnemy[1];
            shut.GetComponent<Collider2D>().enabled = false;
            float shutHp = shut.hp;
            Ship.HP(10);
            Assert.Equal(hp - 2, enemy.hp);
            Assert.Equal(shutHp, shut.hp);
        }

        [Fact]
        public void PassivesOfTheDragonflyAttackUpAndAHitMakesItsRoundsBurnHotterForAWhile()
        {
            PlayerPrefs.SetInt("player_select", (int)SkyForce.TypeAircraft.Dragonfly);
            StartLevel();
            Assert.IsType<DragonflyAircraft>(Ship);
            ShotsPassBy();
            // The Dragonfly's damage of 5.5 becomes 6.05 (× 1.1) after a hit and returns to 5.5
            // within 3.1 s.
            Assert.Equal(5.5f, Ship.Damage, 3);
            Ship.HP(1);
            Assert.Equal(6.05f, Ship.Damage, 3);
            world.Wait(3.1f);
            Assert.Equal(5.5f, Ship.Damage, 3);
        }

        [Fact]
        public void PassivesOfTheSwallowHealingOverTimeDefenceOnItsTimerAndACounterstrikeLaserAhead()
        {
            PlayerPrefs.SetInt("player_select", (int)SkyForce.TypeAircraft.Swallow);
            StartLevel();
            Assert.IsType<SwallowAircraft>(Ship);
            ShotsPassBy();
            Ship.Damage = 0;
            world.Wait(1f);
            var enemy = Game.listEnemy[0];
            enemy.GetComponent<SplineAnimatorChangePath>().enabled = false;
            // The enemy waits 3 units ahead and 0.9 to the side. The counter laser takes 2 from it
            // within 0.1 s, and the next hit leaves HP at 100.
            enemy.transform.position = Ship.transform.position + new Vector3(0.9f, 3, 0);
            float hp = enemy.hp;
            Ship.Damage = 1;
            Ship.HP(10);
            world.Wait(0.1f);
            Assert.Equal(hp - 2, enemy.hp);
            Ship.HP(10);
            Assert.Equal(100f, Ship.currentHp);

            // Healing over time: from 50 HP it reaches 60 after 4 s and 70 after 5 s more. A hit
            // at that point leaves 70.
            Ship.currentHp = 50;
            world.Wait(4f);
            Assert.Equal(60f, Ship.currentHp);
            world.Wait(5f);
            Assert.Equal(70f, Ship.currentHp);
            Ship.HP(5);
            Assert.Equal(70f, Ship.currentHp);
        }

        [Fact]
        public void PassivesOfTheHawkACounterstrikePowersItUpForAWhileAndNotAScratchUndoesAHit()
        {
            PlayerPrefs.SetInt("player_select", (int)SkyForce.TypeAircraft.HawkT2);
            StartLevel();
            Assert.IsType<HawkT2Aircraft>(Ship);
            ShotsPassBy();
            Ship.Damage = 0;
            world.Wait(0.1f);
            // With Not a Scratch at 0 the 12 hit lands (100 → 88) and powers the ship up for under
            // 5.1 s. At 100 the next hit is undone and HP stays 88.
            Ship.GetComponent<InfoPassiveSkill_Not_A_Scratch>().info = 0;
            Ship.HP(12);
            Assert.Equal(88f, Ship.currentHp);
            Assert.True(Ship.parameterShip.isPow);
            world.Wait(5.1f);
            Assert.False(Ship.parameterShip.isPow);

            Ship.GetComponent<InfoPassiveSkill_Not_A_Scratch>().info = 100;
            Ship.HP(12);
            Assert.Equal(88f, Ship.currentHp);
        }

        [Fact]
        public void PassivesOfTheH370AMultikillStreakRaisesDamageAndACounterstrikeBlastsEnemiesWhileUnhurt()
        {
            PlayerPrefs.SetInt("player_select", (int)SkyForce.TypeAircraft.H370);
            StartLevel();
            Assert.IsType<H370Aircraff>(Ship);
            ShotsPassBy();
            // A large timeShot stops the ship and wingman from shooting. Three multikill calls
            // raise damage by 1.1×, from 5.5 to 6.05, for under 1.6 s.
            Ship.timeShot = Ship.seController.timeShot = 1000;
            Assert.Equal(5.5f, Ship.Damage, 3);
            for (int i = 0; i < 3; i++) Ship.ActionSkillEnemy();
            Assert.Equal(6.05f, Ship.Damage, 3);
            world.Wait(1.6f);
            Assert.Equal(5.5f, Ship.Damage, 3);

            var enemy = Game.listEnemy[0];
            float hp = enemy.hp;
            // The counterstrike blast takes at least 11 from the enemy. The hit right after leaves
            // 88 HP, and after 3.1 s a 12 hit lands (88 → 76).
            Ship.HP(12);
            Assert.True(enemy.isDie || enemy.hp <= hp - 11f);
            Ship.HP(12);
            Assert.Equal(88f, Ship.currentHp);
            world.Wait(3.1f);
            Ship.HP(12);
            Assert.Equal(76f, Ship.currentHp);
        }

        [Fact]
        public void TheTR15FiresItsLaserFromTheSecondLevelAndItsCounterstrikeHitsEveryEnemy()
        {
            PlayerPrefs.SetInt("player_select", (int)SkyForce.TypeAircraft.TR15);
            StartLevel();
            Assert.IsType<TR15Aircraff>(Ship);
            // With the wingman silenced, the laser stays off at the first level and turns on after
            // a LevelPlus pickup. An enemy 4 units ahead loses HP within 0.1 s.
            Ship.seController.timeShot = 1000;
            world.Wait(1f);
            var laser = Ship.GetComponentInChildren<F3DBeam>(true);
            Assert.False(laser.gameObject.activeInHierarchy);
            Drop<LevelPlusItem>(Ship.transform.position);
            world.Wait(0.1f);
            Assert.True(laser.gameObject.activeInHierarchy);
            ShotsPassBy();
            var enemy = Game.listEnemy[0];
            enemy.GetComponent<SplineAnimatorChangePath>().enabled = false;
            enemy.transform.position = Ship.transform.position + new Vector3(0, 4, 0);
            float hp = enemy.hp;
            world.Wait(0.1f);
            Assert.True(enemy.hp < hp);

            var other = Game.listEnemy[1];
            hp = other.hp;
            // The counterstrike hits a second enemy anywhere for at least 11.
            Ship.HP(12);
            Assert.True(other.isDie || other.hp <= hp - 11f);
        }

        [Fact]
        public void PassiveRocketStrikesTheNearestEnemyOnScreenOpenToHitsOnItsTimer()
        {
            StartLevel();
            Ship.Damage = 0;
            world.Wait(0.5f);
            var enemy = Game.listEnemy[0];
            float hp = enemy.hp;
            world.Wait(2f);
            // The rocket finds the nearest enemy within 2 s. With every collider off, 2.5 s pass
            // with no HP lost.
            Assert.True(enemy.hp < hp || enemy.isDie);
            // A body shut to hits (a boss's hull) is passed over.
            var shut = Game.listEnemy.ToArray();
            foreach (var e in shut) e.GetComponent<Collider2D>().enabled = false;
            float sum = Array.ConvertAll(shut, e => e.hp).Sum();
            world.Wait(2.5f);
            Assert.Equal(sum, Array.ConvertAll(shut, e => e.hp).Sum());
        }

        [Fact]
        public void TheBombSweepsUpTheScreenBringingDownEnemiesAndClearingTheirBullets()
        {
            StartLevel();
            Ship.Damage = 0;
            world.Wait(1.5f);
            var bullet = new GameObject("EnemyBullet");
            bullet.AddComponent<UbhBullet>().m_lifeTime = 10f;
            bullet.AddComponent<CircleCollider2D>().radius = 0.1f;
            bullet.transform.position = new Vector3(1f, -2f, 0);
            int enemies = Game.listEnemy.Count;
            world.Click("BtnBomb");
            world.Wait(2f);
            Assert.True(bullet == null);
            Assert.True(Game.listEnemy.Count < enemies);
        }

        /// <summary>
        /// Ship bullets are counted if they lie in the wingman's x column and less than 6 units
        /// above it.
        /// </summary>
        int WingmanBullets()
        {
            var wingman = Ship.seController.transform.position;
            return Array.FindAll(UnityEngine.Object.FindObjectsOfType<ShipBullet>(), b => Mathf.Abs(b.transform.position.x - wingman.x) < 0.01f
                && b.transform.position.y - wingman.y < 6f).Length;
        }

        [Fact]
        public void WingmanTheMosquitoFiresBesideTheShipThreeSecondsThenRestsTwo()
        {
            // The Mosquito fires during its first second, is silent at 4.5 s, and fires again at 6
            // s, once its earlier bullets have flown past the 6-unit window.
            PlayerPrefs.SetInt("se_select", 1);
            StartLevel();
            Assert.IsType<MosquitoSE>(Ship.seController);
            Ship.Damage = 0;
            world.Wait(1f);
            Assert.True(WingmanBullets() > 0);
            world.Wait(3.5f);
            Assert.Equal(0, WingmanBullets());
            world.Wait(1.5f);
            Assert.True(WingmanBullets() > 0);
        }

        BaseItem Drop<T>(Vector3 position) where T : BaseItem
        {
            // percentDrop is set to 0 and the first prefab of type T is taken. The copy is
            // activated so it runs even if the prefab is stored inactive.
            Game.itemController.percentDrop = 0;
            var item = UnityEngine.Object.Instantiate(Game.itemController.listItemPrefab.Find(i => i is T), position, Quaternion.identity);
            item.gameObject.SetActive(true);
            return item;
        }

        [Fact]
        public void ItemsCoinCountsHealthGivesBackAThirdOfMaxHpLevelPlusAddsABulletToTheVolley()
        {
            StartLevel();
            // The coin is collected and destroyed within 0.1 s. Health lifts 50 HP to 80, and a
            // second pickup stops at 100.
            var coin = Drop<CoinItem>(Ship.transform.position);
            world.Wait(0.1f);
            Assert.Equal(1, Game.data.coin);
            Assert.True(coin == null);

            Ship.currentHp = 50;
            Drop<HealthItem>(Ship.transform.position);
            world.Wait(0.1f);
            Assert.Equal(80f, Ship.currentHp);
            Drop<HealthItem>(Ship.transform.position);
            world.Wait(0.1f);
            Assert.Equal(100f, Ship.currentHp);

            var gun = (BulletController)Ship.shipData.bulletController;
            // LevelPlus raises the volley from 1 bullet to 2.
            Drop<LevelPlusItem>(Ship.transform.position);
            world.Wait(0.1f);
            Assert.Equal(2, gun.bullet.m_bulletNum);
        }

        [Fact]
        public void DeviceBoxRisesFliesToTheTopPanelThenItsIconShowsAndTheShipHoldsOneBox()
        {
            StartLevel();
            var start = Ship.transform.position;
            // The box is collected at once and counted. Its text rises over 1.2 units by 0.7 s
            // with the icon still hidden. By 1.6 s the text is gone and the icon shows.
            var item = Drop<BoxDeviceItem>(start);
            world.Wait(0.1f);
            Assert.True(item == null);
            Assert.Equal(1, Game.itemController.boxDevice);
            var box = world.Find<DestroyTextItem>("BoxDevice(Clone)");
            world.Wait(0.6f);
            Assert.True(box.transform.position.y > start.y + 1.2f);
            Assert.False(world.Shown("ObjBoxDevice"));
            world.Wait(0.9f);
            Assert.True(box == null);
            Assert.True(world.Shown("ObjBoxDevice"));
        }

        [Fact]
        public void ItemsMagnetPullsItemsToTheShipAndPowTriplesTheFireRateForAWhile()
        {
            StartLevel();
            // The magnet pulls a coin at (2, 3) from the ship in within a second.
            Drop<MagnetItem>(Ship.transform.position);
            world.Wait(0.1f);
            var far = Drop<CoinItem>(Ship.transform.position + new Vector3(2, 3, 0));
            world.Wait(1f);
            Assert.True(far == null);
            Assert.Equal(1, Game.data.coin);

            // Pow divides the shot interval by 3 and switches the animation into pow, both for
            // timePow seconds.
            float timeShot = Ship.timeShot;
            Drop<PowItem>(Ship.transform.position);
            world.Wait(0.1f);
            Assert.True(Ship.parameterShip.isPow);
            Assert.Equal(timeShot / 3, Ship.timeShot, 3);
            Assert.True(Ship.shipData.animationShipController.isPow);
            world.Wait(Game.itemController.timePow + 0.1f);
            Assert.False(Ship.parameterShip.isPow);
            Assert.False(Ship.shipData.animationShipController.isPow);
        }
    }
}
