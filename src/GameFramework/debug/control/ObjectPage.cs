/*
 * A debug menu page that shows one object's inspector: an ObjectCtrl with gap 5 placed in the
 * page's list. Object reads or replaces the inspected object, and the control is disposed along
 * with the page. With the debug flag off, no control is created and Object reads as null.
 */
using Game;

namespace GameFramework.debug.control {
    public class ObjectPage : Page {
        ObjectCtrl control;

        public ObjectPage(string title, object obj) : base(title) {
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                this.control = new ObjectCtrl(obj);
                this.control.Gap = 5;
                list.Add(this.control);
            }
        }

        /// <summary>
        /// Starts with no object, so the inspector has no rows until Object is set.
        /// </summary>
        public ObjectPage(string title) : this(title, null) {}

        public object Object {
            get {
                if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
                {
                    return this.control.Value;
                }
                return null;
            }
            set {
                if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
                {
                    this.control.Value = value;
                }
            }
        }

        public override void Dispose(){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                this.control.Dispose();
                this.control = null;
            }
            base.Dispose();
        }
    }
}
