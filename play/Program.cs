// The start: builds the game's scene, runs its frames and reads the player's input as typed commands.
// Settings: GAME_SERVER_URL (the server stand-in's base address) and PREFS_DIR (where the prefs are kept).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using WildWestSaga;
using WildWestSaga.WindowHandlers;

namespace Play
{
    public static class Program
    {
        // Between pause and resume: the engine runs no frames for a paused app.
        static bool paused;

        public static int Main(string[] args)
        {
            Start(Environment.GetEnvironmentVariable("GAME_SERVER_URL"), DataDir());
            string line;
            while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
            {
                try
                {
                    if (!Command(line))
                        break;
                }
                catch (Exception e)
                {
                    Console.WriteLine((e.InnerException ?? e).Message);
                }
            }
            EngineLoop.SendApplicationQuit();
            return 0;
        }

        // The data assets of src/Data/, copied beside the start.
        public static string DataDir()
        {
            return Path.Combine(AppContext.BaseDirectory, "Data");
        }

        // Points the game at the server before anything runs, builds the scene and runs its first frame.
        public static GameManager Start(string serverUrl, string dataDir)
        {
            if (!string.IsNullOrEmpty(serverUrl))
            {
                serverUrl = serverUrl.TrimEnd('/') + "/";
                GameManager.BASE_URL = serverUrl;
                GameManager.BASE_ASSETS_URL = serverUrl;
            }
            paused = false;
            GameManager gm = Scene.Build(dataDir);
            EngineLoop.Frame();
            return gm;
        }

        // One typed line; false when the player quits.
        public static bool Command(string line)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;
            string rest = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "click":
                    click(rest);
                    break;
                case "type":
                    string[] parts = rest.Split(' ', 2);
                    string[] target = parts[0].Split('.');
                    MonoBehaviour owner = find(target[0]);
                    var input = (InputField)Scene.field(owner.GetType(), target[1]).GetValue(owner);
                    input.text = parts.Length > 1 ? parts[1] : "";
                    break;
                case "key":
                    EngineLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                    break;
                case "open":
                    // What the tab button that opens a screen does: its object switches on again, OnEnable runs.
                    GameObject screen = find(rest).gameObject;
                    screen.SetActive(false);
                    screen.SetActive(true);
                    break;
                case "wait":
                    Wait(double.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
                    return !EngineLoop.QuitRequested;
                case "pause":
                    EngineLoop.SendApplicationFocus(false);
                    EngineLoop.SendApplicationPause(true);
                    paused = true;
                    break;
                case "resume":
                    paused = false;
                    EngineLoop.SendApplicationPause(false);
                    EngineLoop.SendApplicationFocus(true);
                    break;
                case "quit":
                    return false;
                case "look":
                    Console.WriteLine(Look());
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
            if (!paused)
                EngineLoop.Frame();
            return !EngineLoop.QuitRequested;
        }

        // Runs frames in step with the wall clock, which the game's own code reads; paused, only the clock runs.
        public static void Wait(double seconds)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 1; i * EngineLoop.Step <= seconds + 1e-6 && !EngineLoop.QuitRequested; i++)
            {
                if (!paused)
                    EngineLoop.Frame();
                int ahead = (int)(i * EngineLoop.Step * 1000 - clock.ElapsedMilliseconds);
                if (ahead > 0)
                    System.Threading.Thread.Sleep(ahead);
            }
        }

        // What the screen shows: the open windows and the texts of the active Text components.
        public static string Look()
        {
            var screen = new System.Text.StringBuilder();
            foreach (GameObject root in Scene.Roots)
                foreach (WindowHandlerBase w in root.GetComponentsInChildren<WindowHandlerBase>())
                    if (w.IsVisible)
                        screen.AppendLine("[window] " + w.name);
            foreach (GameObject root in Scene.Roots)
                foreach (Text t in root.GetComponentsInChildren<Text>())
                    if (!string.IsNullOrEmpty(t.text))
                        screen.AppendLine(t.name + ": " + t.text);
            return screen.ToString();
        }

        // The script whose object has this name (BusinessHandler[0]) or the first live one of this type.
        static MonoBehaviour find(string name)
        {
            var all = Scene.Roots.SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>(true)).ToArray();
            return all.FirstOrDefault(m => m.name == name) ?? all.FirstOrDefault(m => m.GetType().Name == name)
                ?? throw new ArgumentException("no such component: " + name);
        }

        // What a button's onClick does: calls the method, on the named script or another script of its object, with the typed arguments.
        static void click(string rest)
        {
            string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int dot = words[0].LastIndexOf('.');
            MonoBehaviour named = find(words[0].Substring(0, dot)), target = null;
            string method = words[0].Substring(dot + 1);
            MethodInfo m = null;
            foreach (MonoBehaviour mb in named.gameObject.GetComponentsInChildren<MonoBehaviour>(true).Where(s => s.gameObject == named.gameObject).Prepend(named))
                for (Type t = mb.GetType(); m == null && t != null; t = t.BaseType)
                    if ((m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == words.Length - 1)) != null)
                        target = mb;
            if (m == null)
                throw new ArgumentException("no such method: " + words[0]);
            object[] values = m.GetParameters().Select((p, i) => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, words[i + 1])
                : Convert.ChangeType(words[i + 1], p.ParameterType, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            m.Invoke(target, values);
        }
    }
}
