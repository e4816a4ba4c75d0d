// The host's side of the Unity player: starts the engine on scene 0 and carries out the typed
// commands (click, key, touch, wait, show, quit).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Player drives the engine one typed command at a time; Start must run before Execute, since
    /// it resets the engine and loads the first scene.
    /// </summary>
    public class Player
    {
        /// <summary>
        /// Set directly by "quit", and otherwise refreshed from EngineHost.QuitRequested after a
        /// "wait"; Program's read loop stops once it is true.
        /// </summary>
        public bool Quit { get; private set; }

        /// <summary>Resets the engine, registers the scenes and loads scene 0.</summary>
        public void Start()
        {
            EngineHost.Reset();
            Scenes.Register();
            EngineHost.LoadSceneNow(Scenes.StartScreen);
            EngineHost.Step(EngineHost.FrameTime);
        }

        /// <summary>Carries out one typed command and returns what it prints.</summary>
        public string Execute(string line)
        {
            // A null separator array splits on any whitespace, and RemoveEmptyEntries drops the
            // gaps, so "  key   Space " gives ["key", "Space"] and a blank line gives no parts.
            var parts = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return "";
            switch (parts[0])
            {
                // The remaining words are rejoined with single spaces, so "click Play   Now" looks
                // for a button named "Play Now".
                case "click": return Click(string.Join(" ", parts.Skip(1)));
                case "key":
                    KeyCode key;
                    // The key name is matched ignoring case, so "key escape" gives KeyCode.Escape.
                    if (parts.Length < 2 || !Enum.TryParse(parts[1], true, out key)) return "unknown key";
                    Input.PressKey(key);
                    // Input is followed by one frame so the game reads it before the next command.
                    EngineHost.Step(EngineHost.FrameTime);
                    return "";
                case "touch":
                    Input.SetTouch(new Vector2(Number(parts[1]), Number(parts[2])));
                    EngineHost.Step(EngineHost.FrameTime);
                    return "";
                case "wait":
                    // Only "wait" breaks out of the switch, so it is the only command that reaches
                    // the QuitRequested check below.
                    EngineHost.Run(Number(parts[1]));
                    break;
                case "show": return Show();
                case "quit": Quit = true; return "";
                default: return "unknown command: " + parts[0];
            }
            Quit = EngineHost.QuitRequested;
            return "";
        }

        /// <summary>
        /// The invariant culture makes "0.5" read as one half whatever the machine's locale.
        /// </summary>
        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>A touch on the active, shown button of that name.</summary>
        public static string Click(string name)
        {
            // Buttons are searched before toggles, so when both share a name the button wins.
            var button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name && Shown(b.transform));
            if (button == null)
            {
                // A touch on a toggle of that name flips it.
                var toggle = UnityEngine.Object.FindObjectsOfType<Toggle>().FirstOrDefault(b => b.name == name && Shown(b.transform));
                if (toggle == null) return "no button " + name;
                // A toggle is flipped without checking whether it is interactable.
                toggle.isOn = !toggle.isOn;
                return "";
            }
            if (!button.interactable || !button.enabled) return "button " + name + " is not interactable";
            button.onClick.Invoke();
            return "";
        }

        /// <summary>Active and not under a hidden canvas.</summary>
        public static bool Shown(Transform t)
        {
            // activeInHierarchy already covers inactive ancestors; the loop adds the check for a
            // disabled Canvas anywhere from t up to the root.
            if (!t.gameObject.activeInHierarchy) return false;
            for (; t != null; t = t.parent)
            {
                var canvas = t.GetComponent<Canvas>();
                if (canvas != null && !canvas.enabled) return false;
            }
            return true;
        }

        /// <summary>The shown objects of the loaded scenes, a line each, with their texts.</summary>
        public static string Show()
        {
            var sb = new StringBuilder();
            // Every root transform starts its own tree; Print walks down from it.
            foreach (var root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
                Print(root, 0, sb);
            return sb.ToString().TrimEnd();
        }

        static void Print(Transform t, int depth, StringBuilder sb)
        {
            // A hidden object is skipped together with its whole subtree.
            if (!Shown(t)) return;
            // Indentation is two spaces per level, so an object two levels below a root gets four
            // spaces.
            sb.Append(new string(' ', depth * 2)).Append(t.name);
            var text = t.GetComponent<Text>();
            if (text != null) sb.Append(" \"").Append(text.text).Append('"');
            var image = t.GetComponent<Image>();
            // A filled image shows its fill to two decimals, e.g. 0.333 prints as "fill 0.33".
            if (image != null && image.type == Image.Type.Filled) sb.Append(" fill ").Append(image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            if (image != null && image.sprite != null) sb.Append(" <").Append(image.sprite.name).Append(">");
            if (t.GetComponent<Button>() != null) sb.Append(" [button]");
            var toggleShown = t.GetComponent<Toggle>();
            if (toggleShown != null) sb.Append(toggleShown.isOn ? " [on]" : " [off]");
            sb.AppendLine();
            foreach (Transform child in t) Print(child, depth + 1, sb);
        }
    }
}
