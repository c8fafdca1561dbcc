// The host: the engine's part of the game. It registers the scenes (built in code, blank art), starts the
// first one, runs frames and turns the player's commands into mouse, keys and time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public sealed class Session
    {
        /// <summary>
        /// Receives every line the session produces: engine log lines, "scene &lt;name&gt;" on each
        /// load, Look reports and complaints about bad commands.
        /// </summary>
        readonly Action<string> print;

        public Session(Action<string> print)
        {
            this.print = print;
            // Engine.Scenes is static and outlives a Session, so it is emptied before registering,
            // which keeps build-order index 0 pointing at the first registered scene.
            Engine.Scenes.Clear();
            Scenes.Register();
            // Both handlers are hooked before the first load, so the first scene's name and
            // anything logged while it wakes are printed too.
            Engine.Logged += line => print(line);
            Engine.SceneLoaded += name => print("scene " + name);
            Engine.LoadFirstScene();
            // A scene load happens only at the end of a frame, so frames run until none is
            // pending; a scene that requests another while loading is followed through the chain.
            do Engine.Frame(); while (Engine.LoadPending);
            // The scene built at the end of the last frame has only had Awake and OnEnable; this
            // frame gives it Start and its first Update before any command arrives.
            Engine.Frame();
        }

        public bool Quit => Engine.QuitRequested;

        /// <summary>Runs one command line; false when the run should end.</summary>
        public bool Do(string line)
        {
            // Splits into at most two parts, the command word and the rest: "click 1.5 2" gives
            // "click" and "1.5 2".
            string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are skipped and the run continues.
            if (w.Length == 0 || w[0].StartsWith("#")) return true;
            string arg = w.Length > 1 ? w[1].Trim() : "";
            switch (w[0])
            {
                case "click": Press(arg, 0); break;
                case "rclick": Press(arg, 1); break;
                // A frame runs after the move so OnMouseEnter and OnMouseOver reach whatever is
                // now under the pointer.
                case "hover": if (Point(arg, out var p)) { Engine.SetMouse(Engine.WorldToScreen(p)); Engine.Frame(); } break;
                case "key":
                    // Key names are matched case-insensitively, so "escape" and "Escape" give the
                    // same KeyCode.
                    if (Enum.TryParse(arg, true, out KeyCode key)) { Engine.Key(key); Engine.Frame(); }
                    else print("no key " + arg);
                    break;
                // float.Parse throws on text that is not a number, and that exception leaves Do.
                case "scroll": Engine.Scroll(float.Parse(arg, CultureInfo.InvariantCulture)); Engine.Frame(); break;
                // Seconds become whole 60 Hz frames: "wait 0.5" runs 30 frames and stops early if
                // the game asks to quit.
                case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "look": print(Look()); break;
                case "quit": return false;
                default: print("unknown command " + w[0]); break;
            }
            // Any command, not just "quit", can end the run if the game requested quitting while
            // it ran.
            return !Engine.QuitRequested;
        }

        // Left or right button pressed one frame and released the next, at a named object or a world point.
        void Press(string arg, int button)
        {
            // When the target cannot be resolved, no input is sent and no frame runs.
            if (!Point(arg, out var p)) return;
            Engine.SetMouse(Engine.WorldToScreen(p));
            // Input takes effect on the next frame, so the button is down during this frame
            // (OnMouseDown) and released during the following one (OnMouseUp).
            Engine.MouseButton(button, true);
            Engine.Frame();
            Engine.MouseButton(button, false);
            // When the press made the game quit, no further frame is run.
            if (!Engine.QuitRequested) Engine.Frame();
        }

        bool Point(string arg, out Vector3 p)
        {
            p = default;
            string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Exactly two invariant-culture numbers are a world point with z 0, as in "3 -1.5";
            // anything else is taken as an object name.
            if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) &&
                float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            {
                p = new Vector3(x, y, 0);
                return true;
            }
            // The centre of the first collider of that name that the camera shows: the pointer stays on the screen.
            foreach (var col in Engine.Colliders().Where(c => c.gameObject.name == arg))
            {
                // The midpoint of the collider's box: min (1, 1) and max (3, 2) give (2, 1.5).
                var (min, max) = col.Box();
                p = (min + max) * 0.5f;
                // An off-screen match is skipped, since the engine sends no mouse messages off the
                // screen; the next collider with that name is tried.
                if (Engine.OnScreen(Engine.WorldToScreen(p))) return true;
            }
            print("nothing to point at: " + arg);
            return false;
        }

        public string Look()
        {
            var sb = new StringBuilder();
            sb.AppendLine("scene " + SceneManager.GetActiveScene().name);
            // Only objects active in their hierarchy are used for the text lines and the tag
            // counts.
            var live = Engine.Objects().Where(g => g.activeInHierarchy).ToList();
            foreach (var g in live)
            {
                var t = g.GetComponent<TMP_Text>();
                // Newlines become " / " so each text stays on one report line.
                if (t != null && t.enabled && t.text.Length > 0) sb.AppendLine($"text {g.name}: {t.text.Replace("\n", " / ")}");
            }
            foreach (var c in Engine.Colliders())
            {
                Vector3 pos = c.transform.position;
                // Positions use invariant formatting with at most two decimals, so 1.005 prints as
                // 1 and 2.5 as 2.5.
                sb.AppendLine(FormattableString.Invariant($"obj {c.gameObject.name} ({pos.x:0.##}, {pos.y:0.##})"));
            }
            // Each tag is counted among the active objects, and a zero count is still printed.
            foreach (var tag in new[] { "Card", "LivePlant", "Zombie", "zidan" })
                sb.AppendLine($"tag {tag}: {live.Count(g => g.CompareTag(tag))}");
            // Removes the newline after the last line.
            return sb.ToString().TrimEnd();
        }
    }

    public static class Program
    {
        public static void Main()
        {
            // UTF-8 output so the game's non-ASCII texts print correctly.
            Console.OutputEncoding = Encoding.UTF8;
            var session = new Session(Console.WriteLine);
            string line;
            // Stops at end of input, when the game has requested quitting, or when Do returns
            // false.
            while (!session.Quit && (line = Console.ReadLine()) != null)
                if (!session.Do(line)) break;
        }
    }
}
