// Stand-in for Unity's serializer: which fields a scene or prefab holds, their never-null defaults, and the
// host's way to fill a serialized field as the scene or prefab would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Lists the instance fields treated as serialized for a component type and fills null ones
    /// with empty defaults; SetSerialized writes a named field, searching base types and throwing
    /// MissingFieldException if none matches.
    /// </summary>
    public static class Serialization
    {
        const BindingFlags kInstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (; type != null && type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(kInstanceFields))
                {
                    // The engine's own components keep their settings in properties.
                    bool engineSetting = type.Assembly == typeof(Object).Assembly && field.Name.EndsWith(">k__BackingField");
                    // A public field marked [NonSerialized] still counts here, unlike Unity, which
                    // skips it.
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false) || engineSetting;
                    if (serialized && !field.IsInitOnly && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        yield return field;
                    }
                }
            }
        }

        // Unity never leaves a serialized string, array, list or [Serializable] class null.
        internal static void FillDefaults(Component component)
        {
            foreach (FieldInfo field in SerializedFields(component.GetType()))
            {
                Type type = field.FieldType;
                if (field.GetValue(component) != null)
                {
                    continue;
                }
                if (type == typeof(string))
                {
                    field.SetValue(component, string.Empty);
                }
                else if (type.IsArray)
                {
                    field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
                }
                else if (!typeof(Object).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract
                         && (type.IsDefined(typeof(SerializableAttribute), false) || typeof(IList).IsAssignableFrom(type)) && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    field.SetValue(component, Activator.CreateInstance(type));
                }
            }
        }

        public static T SetSerialized<T>(this T target, string fieldName, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(fieldName, kInstanceFields);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return target;
                }
            }
            throw new MissingFieldException(target.GetType().Name, fieldName);
        }
    }
}
