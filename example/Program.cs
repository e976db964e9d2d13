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
