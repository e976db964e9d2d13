namespace GameFramework.UI {
    /// <summary>
    /// A control of the debug UI, placed relative to its container and drawn through the engine's GUI.
    /// </summary>
    public abstract class Control : System.IDisposable {
        float _width;
        float _height;

        protected Control(float x, float y, float width, float height) {
            X = x;
            Y = y;
            _width = width;
            _height = height;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public virtual float Width { get { return _width; } set { _width = value; } }
        public virtual float Height { get { return _height; } set { _height = value; } }

        protected UnityEngine.Rect ScreenRect { get; private set; }

        public void Render(float originX, float originY) {
            ScreenRect = new UnityEngine.Rect(originX + X, originY + Y, Width, Height);
            DoRender();
        }

        protected abstract void DoRender();

        public virtual void Dispose() {}
    }
}
