/*
 * Draws its text through the engine's GUI at its screen rectangle; the parameterless form is an
 * empty 100 by 20 label.
 */
namespace GameFramework.UI {
    public class Label : Control {
        public Label() : this(0, 0, 100, 20, string.Empty) {}

        public Label(float x, float y, float width, float height, string text) : base(x, y, width, height) {
            Text = text;
        }

        public string Text { get; set; }

        protected override void DoRender() {
            UnityEngine.GUI.Label(ScreenRect, Text);
        }
    }
}
