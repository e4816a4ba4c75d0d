// Test helper: a fresh engine with Play's scenes and a PlayerPrefs file of the test's own.
using System;
using System.IO;
using System.Linq;
using AlroRex.Sdk.Helper;
using AlroRex.Sdk.Utility;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class World : IDisposable
    {
        public readonly Play.Player Player = new Play.Player();
        readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

        /// <summary>The game's random draws repeat from test to test (WORLD_SEED picks another run).</summary>
        static readonly int Seed = int.Parse(Environment.GetEnvironmentVariable("WORLD_SEED") ?? "1");

        public World()
        {
            UnityEngine.Random.InitState(Seed);
            PlayerPrefs.FilePath = prefs;
            PlayfabHelper.Server = null;
            PlayfabHelper.CloudData.Clear();
            FacebookHelper.Server = null;
        }

        public void Start() { Player.Start(); }

        /// <summary>A returning player's start: the fill bar runs and the main menu opens.</summary>
        public void OpenMainMenu()
        {
            PlayerPrefs.SetInt("level_reached", 2);
            Start();
            Wait(1.8f);
            Assert.Equal("MainMenu", Scene);
        }

        public void Click(string button) { Assert.Equal("", Play.Player.Click(button)); }

        public void Wait(float seconds) { EngineHost.Run(seconds); }

        public void Key(KeyCode key) { Player.Execute("key " + key); }

        public T Find<T>(string name) where T : Component
        {
            return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.name == name);
        }

        public bool Shown(string name)
        {
            return UnityEngine.Object.FindObjectsOfType<Transform>().Any(t => t.name == name && Play.Player.Shown(t));
        }

        /// <summary>Sets the ship's passives to nothing, so a hit takes off just what it deals.</summary>
        public void PassivesOff()
        {
            foreach (var skill in UnityEngine.Object.FindObjectOfType<ShipController>().GetComponents<BaseInfoPassiveSkill>()) skill.info = 0;
        }

        /// <summary>The ship's fire holds (its bullets take nothing off) and its passives are off.</summary>
        public void HoldShip()
        {
            UnityEngine.Object.FindObjectOfType<ShipController>().Damage = 0;
            PassivesOff();
        }

        public string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

        public void Dispose()
        {
            Assert.Empty(EngineHost.Exceptions);
            EngineHost.Reset();
            File.Delete(prefs);
        }
    }
}
