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
            world.Click("BtnTapToStart");
            world.Wait(1.5f);
            return Game.listEnemy.OfType<T>().Single();
        }

        /// <summary>Runs the loop, the ship's HP kept full, until the condition holds (or the time is up).</summary>
        void WaitUntil(Func<bool> condition, float seconds)
        {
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
            Assert.False(boss.listGuns[0].boxCollider.enabled);
            WaitUntil(() => boss.isAppearDone, 5f);
            Assert.True(boss.isAppearDone);
            Assert.True(boss.listGuns[0].boxCollider.enabled);
            Assert.InRange(boss.transform.position.y, 2f, 3f);

            var seen = new List<FSMActionBoss>();
            WaitUntil(() =>
            {
                var action = Current(boss._fsm);
                if (seen.LastOrDefault() != action) seen.Add(action);
                return seen.Count == 9;
            }, 80f);
            // The start move, then the seven attacks once each, then a repeat.
            Assert.Equal(9, seen.Count);
            Assert.IsType<MB2Z10MoveStartAction>(seen[0]);
            Assert.Equal(7, seen.Skip(1).Take(7).Distinct().Count());
            Assert.DoesNotContain(seen[0], seen.Skip(1));

            Assert.False(boss._colliderBody.enabled);
            boss.listGuns.ForEach(g => g.HP(g.maxHp));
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

            // The arrow clip: atk fires the left arrow (wave 10), atk2 the right one (wave 11).
            var handler = boss._animator.GetComponent<MB2Z10AnimationEventHandler>();
            var events = new List<MB2Z10AnimationEventHandler.EAnimationEvent>();
            handler.OnAnimationEventCallback += events.Add;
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
            float hp = Game.shipController.currentHp = 1000;
            Game.shipController.transform.position = arm.transform.position;
            world.Wait(0.1f);
            Assert.Equal(hp - 0.2f * Game.shipController.maxHp, Game.shipController.currentHp);
            world.Wait(0.3f);
            Assert.False(arm.GetComponent<Collider2D>().enabled);
        }
    }
}
