namespace GameFramework.UI {
    /// <summary>
    /// Stacks its children from top to bottom, Gap apart, MarginX from its left edge.
    /// </summary>
    public class VLayout : Container {
        public VLayout(float x, float y) : base(x, y) {}

        protected override void Arrange() {
            float y = 0f;
            foreach (Control child in Children) {
                child.X = MarginX;
                child.Y = y;
                y += child.Height + Gap;
            }
        }
    }
}
