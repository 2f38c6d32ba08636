// Stand-in for FullSerializer's fsMetaProperty: one field or property of a type that the serializer reads and writes.
using System;
using System.Reflection;

namespace FullSerializer
{
    public class fsMetaProperty
    {
        private readonly FieldInfo _field;
        private readonly PropertyInfo _property;

        /// <summary>
        /// Both constructors set JsonName to the member's own name, even where FullSerializer would
        /// take the name given by an fsProperty attribute on the member.
        /// </summary>
        internal fsMetaProperty(FieldInfo field)
        {
            _field = field;
            StorageType = field.FieldType;
            MemberName = field.Name;
            JsonName = field.Name;
        }

        internal fsMetaProperty(PropertyInfo property)
        {
            _property = property;
            StorageType = property.PropertyType;
            MemberName = property.Name;
            JsonName = property.Name;
        }

        public Type StorageType { get; private set; }

        public string MemberName { get; private set; }

        public string JsonName { get; private set; }

        public object Read(object context)
        {
            return _field != null ? _field.GetValue(context) : _property.GetValue(context, null);
        }

        // A null given to a value-type member stores its default value.
        public void Write(object context, object value)
        {
            if (value == null && StorageType.IsValueType && Nullable.GetUnderlyingType(StorageType) == null)
            {
                value = Activator.CreateInstance(StorageType);
            }
            if (_field != null) _field.SetValue(context, value);
            else _property.SetValue(context, value, null);
        }
    }
}
