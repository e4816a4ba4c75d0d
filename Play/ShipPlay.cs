// Host content of the player's ship in level play: the ship prefab (its gun, bullet and passive
// skills) and the passive skills' data, as the prefab and asset files would hold them.
using System;
using System.Collections.Generic;
using SkyForce;
using UnityEngine;

namespace Play
{
    /// <summary>
    /// Builds the player's ship for level play from the profile's selections, plus the items, the
    /// bomb skill and the passive data the level uses.
    /// </summary>
    public static class ShipPlay
    {
        /// <summary>Each passive's value at level 1 and its rise per level.</summary>
        public static void PassiveData(GameManager gameManager)
        {
            // The list has one entry per TypeSkillPassive value, in the enum's declared order;
            // each starts at Start(t) and rises by 1 per level, and the list replaces whatever
            // dataLevelPlayer held.
            gameManager.dataLevelPlayer.infoPassiveSkill = new List<InfoPassiveSkill>(Array.ConvertAll(
                (TypeSkillPassive[])Enum.GetValues(typeof(TypeSkillPassive)),
                t => new InfoPassiveSkill { typeSkillPassive = t, indexStart = Start(t), indexBonus = 1 }));
        }

        static float Start(TypeSkillPassive type)
        {
            switch (type)
            {
                case TypeSkillPassive.Tough: return 1f;
                case TypeSkillPassive.Defence: return 2f;
                case TypeSkillPassive.Fortified_Armor: return 20f;
                case TypeSkillPassive.Counterstrike_Invincible_HP: return 30f;
                // Every passive not named above starts at 10, including any added to the enum
                // later.
                default: return 10f;
            }
        }

        /// <summary>The ship chosen (the profile's ship): a linear gun of bullets that hurt enemies, and its passives.</summary>
        public static ShipController Ship()
        {
            // The profile stores the selection as an int; a value that matches none of the
            // branches below falls to the final else and builds an Eagle.
            var type = (TypeAircraft)Singleton<GameManager>.Instance.profileUser.GetCurrentPlayerSelect();
            ShipController ship;
            if (type == TypeAircraft.Lark)
            {
                // Each branch adds that aircraft's own ShipController and its four passive skills;
                // Lark and Swallow also get one FxPow particle system as their listFxPow.
                ship = Build.Add<LarkAircraft>("Ship");
                ((LarkAircraft)ship).listFxPow = new[] { Build.Add<ParticleSystem>("FxPow", ship.transform) };
                Passives(ship.gameObject, typeof(InfoPassiveSkill_Fortified_Armor), typeof(InfoPassiveSkill_HealthUP),
                    typeof(InfoPassiveSkill_Rocket), typeof(InfoPassiveSkill_Counterstrike_Bomb));
            }
            else if (type == TypeAircraft.Dragonfly)
            {
                ship = Build.Add<DragonflyAircraft>("Ship");
                Passives(ship.gameObject, typeof(InfoPassiveSkill_ATK), typeof(InfoPassiveSkill_Incendiary_ammo),
                    typeof(InfoPassiveSkill_Missile_launch), typeof(InfoPassiveSkill_Counterstrike_Bomb));
            }
            else if (type == TypeAircraft.Swallow)
            {
                ship = Build.Add<SwallowAircraft>("Ship");
                ((SwallowAircraft)ship).listFxPow = new[] { Build.Add<ParticleSystem>("FxPow", ship.transform) };
                Passives(ship.gameObject, typeof(InfoPassiveSkill_HealthUP), typeof(InfoPassiveSkill_Defence),
                    typeof(InfoPassiveSkill_Healing), typeof(InfoPassiveSkill_Counterstrike_Invincible_Laser));
            }
            else if (type == TypeAircraft.HawkT2)
            {
                ship = Build.Add<HawkT2Aircraft>("Ship");
                Passives(ship.gameObject, typeof(InfoPassiveSkill_Rocket), typeof(InfoPassiveSkill_Not_A_Scratch),
                    typeof(InfoPassiveSkill_Defence), typeof(InfoPassiveSkill_Counterstrike_Powerup));
            }
            else if (type == TypeAircraft.H370)
            {
                ship = Build.Add<H370Aircraff>("Ship");
                // H370 uses one bullet asset for both its normal and its pow bullet arrays.
                var bullet = EngineHost.Asset(Bullet);
                ((H370Aircraff)ship).bulletNormal_Prefab = new[] { bullet };
                ((H370Aircraff)ship).bulletPow_Prefab = new[] { bullet };
                Passives(ship.gameObject, typeof(InfoPassiveSkill_ATK), typeof(InfoPassiveSkill_Multikill),
                    typeof(InfoPassiveSkill_RocketStraight), typeof(InfoPassiveSkill_Counterstrike_Invincible_DestroyEnemy));
            }
            else if (type == TypeAircraft.TR15)
            {
                ship = Build.Add<TR15Aircraff>("Ship");
                // TR15 fires through one LaserTR15 child holding one F3DBeam, and both are passed
                // as one-item lists.
                var laser = Build.Add<LaserTR15>("Laser", ship.transform);
                laser.Set("listLazers", new List<F3DBeam> { Build.Add<F3DBeam>("Beam", laser.transform) });
                ship.Set("listLasers", new List<LaserTR15> { laser });
                Passives(ship.gameObject, typeof(InfoPassiveSkill_ATK), typeof(InfoPassiveSkill_HealthUP),
                    typeof(InfoPassiveSkill_Healing), typeof(InfoPassiveSkill_Counterstrike));
            }
            else
            {
                ship = Build.Add<EagleAircraft>("Ship");
                ship.Set("objFx", Build.Object("Fx", ship.transform));
                Passives(ship.gameObject, typeof(InfoPassiveSkill_Rocket), typeof(InfoPassiveSkill_Tough),
                    typeof(InfoPassiveSkill_Fortified_Armor), typeof(InfoPassiveSkill_Counterstrike_Invincible_HP));
            }
            // Setup shared by every aircraft runs after the branch: the id is the TypeAircraft
            // value, and ShipData, its animation controller and the revive shield are added the
            // same way for all.
            ship.id = (int)type;
            var go = ship.gameObject;
            ship.shipData = go.AddComponent<ShipData>();
            ship.shipData.animationShipController = go.AddComponent<AnimationShipController>();
            ship.shipData.shieldRivive = Build.Object("ShieldRivive", ship.transform, false);
            // Swallow and HawkT2 get the two-wave MultiBulletController, and every other aircraft
            // gets the single linear gun; Swallow's wave hookup below runs only after this gun is
            // assigned.
            ship.shipData.bulletController = type == TypeAircraft.Swallow || type == TypeAircraft.HawkT2 ? Waves(ship.transform) : Gun(ship.transform);
            if (type == TypeAircraft.Swallow) SwallowWavePlay.Join((SwallowAircraft)ship);
            ship.seController = Wingman(ship.transform);
            return ship;
        }

        /// <summary>The wingman chosen (Bee, Mosquito or Fly, as the wingman data lists them), beside the ship with its gun.</summary>
        static SEController Wingman(Transform ship)
        {
            // A value of 1 builds a Mosquito, 2 builds a Fly, and any other value, 0 included,
            // builds a Bee.
            int select = Singleton<GameManager>.Instance.profileUser.GetCurrentSESelect();
            SEController se = select == 1 ? Build.Add<MosquitoSE>("Wingman", ship)
                : select == 2 ? Build.Add<FlySE>("Wingman", ship) : (SEController)Build.Add<BeeSE>("Wingman", ship);
            // The position is local to the ship, so the wingman sits 0.8 to its left and 0.3 below
            // it and moves with it.
            se.transform.localPosition = new Vector3(-0.8f, -0.3f, 0);
            // The wingman's gun is a BulletController on the wingman's own object, not on a child
            // object as the ship's gun is.
            var gun = se.gameObject.AddComponent<BulletController>();
            gun.bullet = Shot(se.gameObject);
            se.bulletController = gun;
            return se;
        }

        static BaseBulletController Gun(Transform ship)
        {
            var gun = Build.Add<BulletController>("Gun", ship);
            gun.bullet = Shot(gun.gameObject);
            return gun;
        }

        /// <summary>A gun of two waves: the main one and the special one.</summary>
        static BaseBulletController Waves(Transform ship)
        {
            var gun = Build.Add<MultiBulletController>("Gun", ship);
            // Index 0 is the main wave and index 1 the special wave; each is a linear shot on its
            // own child object.
            gun.listWave = new List<UbhBaseShot> { Shot(Build.Object("Wave1", gun.transform)), Shot(Build.Object("Wave2", gun.transform)) };
            return gun;
        }

        static UbhBaseShot Shot(GameObject go)
        {
            var shot = go.AddComponent<UbhLinearShot>();
            // Every shot, whether from the ship or the wingman, is given the bullet built by
            // Bullet below.
            shot.m_bulletPrefab = EngineHost.Asset(Bullet);
            return shot;
        }

        static void Passives(GameObject ship, params Type[] skills)
        {
            // Each skill type is added to the ship's root object, in the order given.
            foreach (var skill in skills) ship.AddComponent(skill);
        }

        static GameObject Bullet()
        {
            // A UbhBullet with ShipBullet, a Rigidbody2D and a circle collider of radius 0.2, so
            // it takes part in 2D physics contacts.
            var bullet = Build.Add<UbhBullet>("ShipBullet");
            bullet.gameObject.AddComponent<ShipBullet>();
            bullet.gameObject.AddComponent<Rigidbody2D>();
            bullet.gameObject.AddComponent<CircleCollider2D>().radius = 0.2f;
            return bullet.gameObject;
        }

        /// <summary>The level's items: what a downed enemy may drop.</summary>
        public static ItemController Items(GameObject controller)
        {
            var items = controller.AddComponent<ItemController>();
            // Five item prefabs go into listItemPrefab in this order: coin, health, level plus,
            // magnet and pow.
            items.listItemPrefab = new List<BaseItem>
            {
                EngineHost.Asset(() => Item<CoinItem>("CoinItem")),
                EngineHost.Asset(() => Item<HealthItem>("HealthItem")),
                EngineHost.Asset(() => Item<LevelPlusItem>("LevelPlusItem")),
                EngineHost.Asset(() => Item<MagnetItem>("MagnetItem")),
                EngineHost.Asset(() => Item<PowItem>("PowItem")),
            };
            return items;
        }

        public static T Item<T>(string name) where T : BaseItem
        {
            var item = Build.Add<T>(name);
            // Every item gets a collider of radius 0.3, a little larger than a ship bullet's 0.2.
            item.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
            return item;
        }

        /// <summary>The bomb skill: five bombs a use, and the bomb button.</summary>
        public static void Bomb(GameController controller, Transform ui)
        {
            controller.skillBombController = controller.gameObject.AddComponent<SkillBombController>();
            // These are the values the prefab would hold: 5 bombs, 1 unit apart, and
            // timeDelayToMove set to 0.1.
            controller.skillBombController.Set("numberBomb", 5).Set("distanceBomb", 1f).Set("timeDelayToMove", 0.1f);
            controller.poolController.elementBombPrefab = EngineHost.Asset(() =>
            {
                var bomb = Build.Add<ElementBomb>("ElementBomb");
                bomb.gameObject.AddComponent<Rigidbody2D>();
                // The bomb's radius of 0.6 makes it the largest collider here, three times a ship
                // bullet's.
                bomb.gameObject.AddComponent<CircleCollider2D>().radius = 0.6f;
                return bomb;
            });
            // The bomb button goes under the ui transform that the caller passes, not under the
            // controller.
            controller.btnBomb = Build.Button("BtnBomb", ui, "Bomb");
        }
    }
}
