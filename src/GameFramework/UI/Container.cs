/*
 * Width and Height run Arrange before measuring, so a layout subclass has placed its children when
 * the size is read, and rendering arranges too before drawing each child at this container's
 * screen position. Focus is one button, kept in _focused and chosen from a flat list of the
 * buttons found depth-first through nested containers; up and down step along that list and stop
 * at its ends.
 */
using System.Collections.Generic;

namespace GameFramework.UI {
    /// <summary>
    /// Holds controls, draws them where its layout puts them, and moves the focus among the buttons inside it.
    /// </summary>
    public class Container : Control, INavigatable {
        readonly List<Control> _children = new List<Control>();
        Button _focused;

        public Container(float x, float y) : base(x, y, 0, 0) {}

        public float Gap { get; set; }
        public float MarginX { get; set; }

        protected IList<Control> Children { get { return _children; } }

        public override float Width {
            get {
                Arrange();
                float width = 0f;
                // The farthest right edge of any child, 0 with none: children at X 0, width 50 and
                // X 60, width 30 give 90.
                _children.ForEach(c => width = System.Math.Max(width, c.X + c.Width));
                return width;
            }
        }

        public override float Height {
            get {
                Arrange();
                float height = 0f;
                _children.ForEach(c => height = System.Math.Max(height, c.Y + c.Height));
                return height;
            }
        }

        public void Add(Control control) {
            _children.Add(control);
        }

        public void Remove(Control control) {
            _children.Remove(control);
        }

        public void RemoveAll() {
            // Disposing each child makes nested containers empty themselves too; Remove leaves its
            // control undisposed.
            _children.ForEach(c => c.Dispose());
            _children.Clear();
        }

        // Places the children; a plain container leaves them where they are.
        protected virtual void Arrange() {}

        protected override void DoRender() {
            Arrange();
            // A copy is walked because a click handler run while drawing may add or remove
            // children, which would break a loop over the live list.
            foreach (Control child in _children.ToArray()) {
                child.Render(ScreenRect.x, ScreenRect.y);
            }
        }

        public override void Dispose() {
            RemoveAll();
        }

        List<Button> FocusableButtons() {
            List<Button> buttons = new List<Button>();
            foreach (Control child in _children) {
                if (child is Button button) {
                    buttons.Add(button);
                } else if (child is Container container) {
                    buttons.AddRange(container.FocusableButtons());
                }
            }
            return buttons;
        }

        bool MoveFocus(int step) {
            List<Button> buttons = FocusableButtons();
            int index = buttons.IndexOf(_focused) + step;
            // With no focus, or a focused button no longer listed, IndexOf gave -1, so the first
            // button is chosen whatever the step.
            if (_focused == null || !buttons.Contains(_focused)) {
                index = 0;
            }
            // Past either end, or with no buttons, the focus stays: with 3 buttons and the third
            // focused, Down gives 3 and returns false.
            if (index < 0 || index >= buttons.Count) {
                return false;
            }
            Focus(buttons[index]);
            return true;
        }

        void Focus(Button button) {
            if (_focused != null) {
                _focused.HasFocus = false;
            }
            _focused = button;
            if (_focused != null) {
                _focused.HasFocus = true;
            }
        }

        public virtual bool OnUp() {
            return MoveFocus(-1);
        }

        public virtual bool OnDown() {
            return MoveFocus(1);
        }

        public virtual void OnEnter() {
            if (_focused != null && FocusableButtons().Contains(_focused)) {
                _focused.Click();
            }
        }

        /// <summary>
        /// A step of 0 gives the focus back to the button that had it, or to the first one.
        /// </summary>
        public virtual void OnFocus() {
            MoveFocus(0);
        }

        /// <summary>
        /// _focused is kept, so a later OnFocus returns to the same button.
        /// </summary>
        public virtual void OnUnfocus() {
            if (_focused != null) {
                _focused.HasFocus = false;
            }
        }
    }
}
