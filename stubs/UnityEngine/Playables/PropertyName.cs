// Stand-in for Unity's UnityEngine.Playables.PropertyName: a name compared by value, made from a string.
using System;

namespace UnityEngine.Playables
{
    public struct PropertyName : IEquatable<PropertyName>
    {
        /// <summary>
        /// Keeps the string itself, where Unity's PropertyName keeps an integer id made from the
        /// string.
        /// </summary>
        internal readonly string name;

        public PropertyName(string name)
        {
            this.name = name ?? string.Empty;
        }

        public static implicit operator PropertyName(string name) => new PropertyName(name);

        public bool Equals(PropertyName other) => (name ?? string.Empty) == (other.name ?? string.Empty);

        public override bool Equals(object other) => other is PropertyName p && Equals(p);

        public override int GetHashCode() => (name ?? string.Empty).GetHashCode();

        public override string ToString() => name ?? string.Empty;
    }
}
