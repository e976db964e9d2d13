using UnityEngine;

namespace GameFramework {
    /// <summary>
    /// An object that the Culler hides: its renderers are off while no camera sees it.
    /// </summary>
    public class CullableRenderer : MonoBehaviour, ICullable {
        bool _culled;

        public bool Culled {
            get {
                return _culled;
            }
            set {
                _culled = value;
                foreach (Renderer r in GetComponentsInChildren<Renderer>(true)) {
                    r.enabled = !value;
                }
            }
        }
    }
}
