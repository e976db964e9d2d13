using UnityEngine;

namespace Game {
    /// <summary>
    /// The one instance of a manager component: the one in the scene, or a new one on its own GameObject when the
    /// scene has none.
    /// </summary>
    public class ManagerSingleton<T> : MonoBehaviour where T : MonoBehaviour {
        static T _instance;

        public static T Instance {
            get {
                if (_instance == null) {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null) {
                        _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return _instance;
            }
        }
    }
}
