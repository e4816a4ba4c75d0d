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

        public World()
        {
            // The same random draws every run, so a test does not pass or fail by chance.
            UnityEngine.Random.InitState(7);
            PlayerPrefs.FilePath = prefs;
            PlayfabHelper.Server = null;
            PlayfabHelper.CloudData.Clear();
            FacebookHelper.Server = null;
        }

        public void Start() { Player.Start(); }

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

        public string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

        public void Dispose()
        {
            Assert.Empty(EngineHost.Exceptions);
            EngineHost.Reset();
            File.Delete(prefs);
        }
    }
}
