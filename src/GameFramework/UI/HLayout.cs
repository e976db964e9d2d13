namespace GameFramework.UI {
    /// <summary>
    /// Lines its children up from left to right, Gap apart, starting MarginX from its left edge.
    /// </summary>
    public class HLayout : Container {
        public HLayout(float x, float y) : base(x, y) {}

        protected override void Arrange() {
            float x = MarginX;
            foreach (Control child in Children) {
                child.X = x;
                child.Y = 0f;
                x += child.Width + Gap;
            }
        }
    }
}
