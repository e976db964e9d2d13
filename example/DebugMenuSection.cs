using Game;
using GameFramework;
using GameFramework.debug;
using GameFramework.debug.control;
using UnityEngine;

namespace Example
{
    // The config debug flag turned on as the scene would; a debug menu on a GameObject, its first page on the game
    // model's cheats with a sub-page on a small object of the host's; then one point drawn in the scene view.
    public static class DebugMenuSection
    {
        class Scoreboard
        {
            [DebugMenuInspect("Runs", "Score")] public int Runs;
            [DebugMenuInspect("Ball at", "Score")] public Vector3 BallAt = new Vector3(0f, 1.25f, 18.44f);

            [DebugMenuInvoke("Add run")]
            void AddRun() { Runs++; }

            [DebugMenuInvoke("Grand slam")]
            void GrandSlam() { Runs += 4; }
        }

        public static void Run()
        {
            ManagerSingleton<GlobalData>.Instance.SetSerialized("_configDebugFlag", true);
            BallGameModel model = ManagerSingleton<BallGameModel>.Instance;
            Scoreboard scoreboard = new Scoreboard();
            Page cheats = new ObjectPage("Cheats", model);
            cheats.Add(new ObjectPage("Scoreboard", scoreboard));
            new GameObject("Debug Menu").AddComponent<DebugMenu>().Push(cheats);

            Show("The cheats page:", "");
            model.SetSerialized("_infiniteFieldingCheat", true);
            Show("The model's infinite fielding cheat turned on, rendered again:", "Infinite");
            Show("Enter on the Scoreboard button:", "", KeyCode.Return);
            Show("Down, enter on Grand slam:", "", KeyCode.DownArrow, KeyCode.Return);
            Debug.Log("Runs on the scoreboard: " + scoreboard.Runs);
            Show("Escape back:", "Cheats", KeyCode.Escape);

            Debug.Log("DebugExt.DrawPoint at the ball, size 1:");
            DebugExt.DrawPoint(scoreboard.BallAt, 1f, Color.white);
        }

        // Presses each key in a frame of its own, then prints what the menu drew (the lines containing 'only').
        static void Show(string caption, string only, params KeyCode[] keys)
        {
            foreach (KeyCode key in keys)
            {
                UnityEngine.Input.PressKey(key);
                Engine.RunFrame();
            }
            if (keys.Length == 0)
            {
                Engine.RunFrame();
            }
            Debug.Log(caption);
            foreach (string line in GUI.Lines)
            {
                if (line.Contains(only))
                {
                    Debug.Log("  | " + line);
                }
            }
        }
    }
}
