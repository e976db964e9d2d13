using System;
using UnityEngine;

namespace Example
{
    // The host's part that Unity would play: each section builds its scene, runs frames, plays the input and
    // prints what the game's own code produced.
    public static class Program
    {
        public static void Main()
        {
            Section("1. Culling", CullingSection.Run);
            Section("2-3. Debug menu and DebugExt.DrawPoint", DebugMenuSection.Run);
            Section("4-6. Pitcher, catcher and fielder tasks", TasksSection.Run);
            Section("7. Voice-over scripts", VoiceOverSection.Run);
            Section("8-10. League leaders and manage rosters rows", RosterRowsSection.Run);
            Section("11. Main menu", MainMenuSection.Run);
            Section("12-14, 16. Mobile button prompt, MirrorLabel, VisualList, AssetBundleEntry", SmallComponentsSection.Run);
            Section("15. Popups", PopupsSection.Run);
        }

        static void Section(string title, Action run)
        {
            Console.WriteLine();
            Console.WriteLine("== " + title);
            Engine.Reset();
            run();
        }
    }
}
