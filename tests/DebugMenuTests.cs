/*
 * Drives a DebugMenu with simulated key presses and reads the lines it draws. Pages built from an
 * object show members tagged DebugMenuInspect as "label  value" rows and methods tagged
 * DebugMenuInvoke as buttons. Controls depend on a debug flag in GlobalData, so most tests turn it
 * on before pushing a page. An empty attribute label falls back to the member name, as the Note
 * and Clear rows show.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GameFramework;
using GameFramework.debug;
using GameFramework.debug.control;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DebugMenuTests : SceneTest
    {
        /// <summary>
        /// Nested object whose Spot value is drawn inline on its parent's row.
        /// </summary>
        class Inner
        {
            [DebugMenuInspect("Spot", "")] public Vector3 Spot = new Vector3(1f, 2.5f, -3f);
        }

        /// <summary>
        /// Its drawn lines run in this order: page title, Hits, Note, Inner, Twice, then the Hit
        /// and Clear buttons. Focus starts on Inner's nested-page button.
        /// </summary>
        class Tool
        {
            [DebugMenuInspect("Hits", "")] public int Hits;
            [DebugMenuInspect("", "")] public string Note;
            [DebugMenuInspect("Inner", "")] public Inner Inner = new Inner();
            /// <summary>
            /// Private and computed from Hits, so its row shows whether inspected properties are
            /// read again on each frame.
            /// </summary>
            [DebugMenuInspect("Twice", "")] int Twice { get { return Hits * 2; } }

            [DebugMenuInvoke("Hit")]
            void Hit() { Hits++; }

            [DebugMenuInvoke("")]
            void Clear() { Hits = 0; }
        }

        readonly DebugMenu _menu;

        public DebugMenuTests()
        {
            _menu = new GameObject("debug menu").AddComponent<DebugMenu>();
        }

        static void FlagOn()
        {
            // Sets the private serialized flag directly. This flag lets pages build controls and
            // lets buttons invoke their methods.
            ManagerSingleton<GlobalData>.Instance.SetSerialized("_configDebugFlag", true);
        }

        /// <summary>
        /// Presses each key and runs one frame per key, then runs one more frame with no key, so
        /// the lines come from a frame after the last key took effect. With no keys, only that
        /// single frame is drawn.
        /// </summary>
        static IList<string> Frame(params KeyCode[] keys)
        {
            foreach (KeyCode key in keys)
            {
                UnityEngine.Input.PressKey(key);
                Engine.RunFrame();
            }
            Engine.RunFrame();
            return GUI.Lines;
        }

        [Fact]
        public void ACheatsPageShowsBallGameModelsCheatsLiveThroughTheMenu()
        {
            FlagOn();
            BallGameModel model = ManagerSingleton<BallGameModel>.Instance;
            _menu.Push(new ObjectPage("Cheats", model));

            IList<string> lines = Frame();
            Assert.Equal("Cheats", lines[0]);
            Assert.Equal("Current Inning  0", lines[1]);
            Assert.Contains("Always error cheat  False", lines);

            // Changing the model field alone changes the next frame's line, with no rebuild of the
            // page.
            model.SetSerialized("_alwaysErrorCheat", true);
            Assert.Contains("Always error cheat  True", Frame());
        }

        [Fact]
        public void DrawPointDrawsACrossOfThreeLinesThroughTheEngine()
        {
            StringWriter console = new StringWriter();
            TextWriter previous = Console.Out;
            Console.SetOut(console);
            try
            {
                // Draws a cross of size 2 at (1, 2, 3): along each axis one line runs from the
                // centre plus 1 to the centre minus 1, so on x it runs from 2 to 0. The lines are
                // read back from the console output.
                DebugExt.DrawPoint(new Vector3(1f, 2f, 3f), 2f, Color.white);
            }
            finally
            {
                Console.SetOut(previous);
            }

            string white = " RGBA(1.000, 1.000, 1.000, 1.000)";
            Assert.Equal(new[]
            {
                "DrawLine (2.0, 2.0, 3.0) -> (0.0, 2.0, 3.0)" + white,
                "DrawLine (1.0, 3.0, 3.0) -> (1.0, 1.0, 3.0)" + white,
                "DrawLine (1.0, 2.0, 4.0) -> (1.0, 2.0, 2.0)" + white,
            }, console.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void WithTheFlagOffNoControlIsBuiltAndNothingIsInvoked()
        {
            Tool tool = new Tool();
            ObjectPage root = new ObjectPage("Tools", tool);
            root.Add(new Page("Sub"));
            _menu.Push(root);

            // With the flag off, only the title is drawn, and the keys that would move to Hit and
            // press it do nothing.
            Assert.Equal(new[] { "Tools" }, Frame(KeyCode.DownArrow, KeyCode.Return));
            Assert.Equal(0, tool.Hits);
            // The Object setter drops the value while the flag is off, so it reads back null.
            root.Object = new Tool();
            Assert.Null(root.Object);

            // Even a control invoked directly leaves Hits at 0.
            new MethodInvokerCtrl(typeof(Tool).GetMethod("Hit", BindingFlags.NonPublic | BindingFlags.Instance), "Hit").Invoke(tool);
            Assert.Equal(0, tool.Hits);
        }

        [Fact]
        public void MembersShowTheirLiveValuesNestedObjectsAndVector3sTheirOwnWay()
        {
            FlagOn();
            Tool tool = new Tool { Hits = 3 };
            _menu.Push(new ObjectPage("Tools", tool));

            IList<string> lines = Frame();
            Assert.Equal("Hits  3", lines[1]);
            Assert.Equal("Note  null", lines[2]);
            // "[> >]" is Inner's nested-page button with focus on it. It is followed by the member
            // name and Spot in the Vector3 "x: y: z:" format.
            Assert.Equal("[> >]  Inner  Spot  x:1 y:2.5 z:-3", lines[3]);
            Assert.Equal("Twice  6", lines[4]);

            tool.Note = "hello";
            tool.Inner = new Inner { Spot = new Vector3(0.25f, 0f, 7f) };
            lines = Frame();
            Assert.Equal("Note  hello", lines[2]);
            Assert.Equal("[> >]  Inner  Spot  x:0.25 y:0 z:7", lines[3]);

            // A null nested object drops the inline value, leaving only the button and the name.
            tool.Inner = null;
            Assert.Equal("[> >]  Inner", Frame()[3]);
        }

        [Fact]
        public void InvokeButtonsCallTheirMethodsOnTheObject()
        {
            FlagOn();
            Tool tool = new Tool();
            _menu.Push(new ObjectPage("Tools", tool));

            // Down moves focus from Inner to Hit, and the two Returns call Hit twice, so Hits is 2
            // and Twice, read live, shows 4.
            IList<string> lines = Frame(KeyCode.DownArrow, KeyCode.Return, KeyCode.Return);
            Assert.Equal(2, tool.Hits);
            Assert.Equal("[> Hit]", lines[5]);
            Assert.Equal("[Clear]", lines[6]);
            Assert.Equal("Twice  4", lines[4]);

            // One more Down reaches Clear, and Return resets Hits.
            Frame(KeyCode.DownArrow, KeyCode.Return);
            Assert.Equal(0, tool.Hits);
        }
    }
}
