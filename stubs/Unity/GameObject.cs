// Stand-in for Unity's GameObject: components, hierarchy through its Transform, active state and messages.
// A GameObject made with CreatePrefab is an asset: outside the scene, never awake, only cloned by Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> Scene = new List<GameObject>();

        readonly List<Component> _components = new List<Component>();
        bool _activeSelf = true;
        internal bool _isAsset;

        public GameObject(string name)
        {
            this.name = name;
            Scene.Add(this);
            transform = new Transform();
            Attach(transform);
        }

        public static GameObject CreatePrefab(string name)
        {
            GameObject prefab = new GameObject(name);
            prefab._isAsset = true;
            return prefab;
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!_activeSelf || _destroyed)
                {
                    return false;
                }
                Transform parent = transform.parent;
                return parent == null ? !_isAsset : parent.gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// Deactivating sends no OnDisable in this stub, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            _activeSelf = value;
            if (activeInHierarchy)
            {
                AwakeHierarchy();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (GetComponent(required.m_Type0) == null)
                {
                    AddComponent(required.m_Type0);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            Serialization.FillDefaults(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour)
            {
                behaviour.CallAwake();
            }
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            _components.Add(component);
        }

        internal void RemoveComponent(Component component)
        {
            if (_components.Remove(component))
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.SendLifecycleMessage("OnDestroy");
                }
                component._destroyed = true;
            }
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return _components.Find(type.IsInstanceOfType);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            CollectComponents(result, includeInactive);
            return result.ToArray();
        }

        void CollectComponents<T>(List<T> result, bool includeInactive)
        {
            if (!includeInactive && !_activeSelf)
            {
                return;
            }
            foreach (Component component in _components)
            {
                if (component is T found)
                {
                    result.Add(found);
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.CollectComponents(result, includeInactive);
            }
        }

        internal IEnumerable<Component> Components { get { return _components.ToArray(); } }

        /// <summary>
        /// This stub skips disabled behaviours and still sends to an inactive object; Unity reaches
        /// disabled scripts too but sends nothing to inactive objects.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in Components)
            {
                if (component is MonoBehaviour behaviour && behaviour.enabled)
                {
                    behaviour.SendLifecycleMessage(methodName, value);
                }
            }
        }

        // The clone stays an asset, not awake, until Instantiate has copied its serialized fields.
        internal GameObject CloneHierarchy(Dictionary<object, object> map)
        {
            GameObject clone = new GameObject(name);
            clone._isAsset = true;
            clone._activeSelf = _activeSelf;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            map[this] = clone;
            map[transform] = clone.transform;
            foreach (Component component in _components)
            {
                if (!(component is Transform))
                {
                    Component copy = (Component)Activator.CreateInstance(component.GetType());
                    clone.Attach(copy);
                    map[component] = copy;
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject child = transform.GetChild(i).gameObject.CloneHierarchy(map);
                child.transform.SetParent(clone.transform, false);
                child._isAsset = false;
            }
            return clone;
        }

        internal void AwakeHierarchy()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component component in Components)
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.CallAwake();
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.AwakeHierarchy();
            }
        }

        internal void DestroyHierarchy()
        {
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                transform.GetChild(i).gameObject.DestroyHierarchy();
            }
            transform.SetParent(null, false);
            foreach (Component component in Components)
            {
                RemoveComponent(component);
            }
            _destroyed = true;
            Scene.Remove(this);
        }
    }
}
