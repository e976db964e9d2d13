// Stand-in for Unity's UnityEngine.Object: a named engine object, destroyed objects compare equal to null,
// and Instantiate clones a GameObject hierarchy with its components, remapping references inside it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;
        string _name = string.Empty;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static Object Instantiate(Object original)
        {
            GameObject root = original as GameObject ?? (original as Component)?.gameObject;
            if (root == null)
            {
                // Copies every field, private and non-serialized ones too, sharing what they
                // reference; Unity's Instantiate copies only serialized data.
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = root.CloneHierarchy(map);
            clone.name = root.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component component && !(component is Transform))
                {
                    CopySerializedFields(component, (Component)pair.Value, map);
                }
            }
            clone._isAsset = false;
            clone.AwakeHierarchy();
            return (Object)map[original];
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            T result = Instantiate(original);
            (result as GameObject ?? (result as Component).gameObject).transform.SetParent(parent, false);
            return result;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.DestroyHierarchy();
            }
            else if (obj is Component component)
            {
                component.gameObject.RemoveComponent(component);
            }
            else if (obj != null)
            {
                // Marked destroyed at once, while Unity's Destroy takes effect only after the
                // current Update loop.
                obj._destroyed = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in GameObject.Scene)
            {
                if (go.activeInHierarchy && go.GetComponent(typeof(T)) is T found)
                {
                    return found;
                }
            }
            return null;
        }

        // As Unity's Instantiate: a new instance, then the serialized fields (public or [SerializeField]) copied,
        // with references into the cloned hierarchy pointing at their clones.
        static void CopySerializedFields(Component source, Component target, Dictionary<object, object> map)
        {
            foreach (FieldInfo field in Serialization.SerializedFields(source.GetType()))
            {
                object value = field.GetValue(source);
                if (value is Object && map.TryGetValue(value, out object mapped))
                {
                    value = mapped;
                }
                else if (value is IList list)
                {
                    IList copy = value is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(value.GetType(), list);
                    for (int i = 0; i < copy.Count; i++)
                    {
                        if (copy[i] is Object && map.TryGetValue(copy[i], out object mappedItem))
                        {
                            copy[i] = mappedItem;
                        }
                    }
                    value = copy;
                }
                // Any other value is assigned as is, so an instance of a serializable class is
                // shared by original and clone, where Unity gives the clone its own copy.
                field.SetValue(target, value);
            }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return CompareObjects(this, other as Object);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        static bool CompareObjects(Object a, Object b)
        {
            bool aNull = (object)a == null || a._destroyed;
            bool bNull = (object)b == null || b._destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object a, Object b)
        {
            return CompareObjects(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !CompareObjects(a, b);
        }
    }
}
