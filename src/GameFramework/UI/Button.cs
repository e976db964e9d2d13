/*
 * A button of the debug UI: when the engine's GUI reports it pressed while drawing, it calls
 * Click, which raises OnClickEvent; a focused button shows its text behind a marker.
 */
namespace GameFramework.UI {
    public class Button : Control {
        /// <summary>
        /// Starts with an empty handler, so Click needs no null check.
        /// </summary>
        public event System.Action<Button> OnClickEvent = delegate {};

        public Button(float x, float y, float width, float height, string text) : base(x, y, width, height) {
            Text = text;
        }

        public Button(float x, float y, float width, float height, string text, System.Action<Button> onClick) : this(x, y, width, height, text) {
            OnClickEvent += onClick;
        }

        public string Text { get; set; }
        public bool HasFocus { get; set; }

        public void Click() {
            OnClickEvent(this);
        }

        protected override void DoRender() {
            if (UnityEngine.GUI.Button(ScreenRect, HasFocus ? "> " + Text : Text)) {
                Click();
            }
        }
    }
}
