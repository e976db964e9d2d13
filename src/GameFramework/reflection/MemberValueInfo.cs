/*
 * Wraps one field or one property so its name, type and value read the same way; when a field was
 * given it answers every call, otherwise the property does.
 */
using System;
using System.Reflection;

namespace GameFramework.reflection {
    /// <summary>
    /// A field or a property, read the same way.
    /// </summary>
    public class MemberValueInfo {
        readonly FieldInfo _field;
        readonly PropertyInfo _property;

        public MemberValueInfo(FieldInfo field) {
            _field = field;
        }

        public MemberValueInfo(PropertyInfo property) {
            _property = property;
        }

        public string Name { get { return _field != null ? _field.Name : _property.Name; } }

        public Type MemberValueType { get { return _field != null ? _field.FieldType : _property.PropertyType; } }

        public object GetValue(object instance) {
            // Properties are read with no index arguments, so an indexer fails here.
            return _field != null ? _field.GetValue(instance) : _property.GetValue(instance, null);
        }
    }
}
