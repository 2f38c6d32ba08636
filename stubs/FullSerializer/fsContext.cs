// Stand-in for FullSerializer's fsContext: objects that converters can share, one per type.
using System;
using System.Collections.Generic;

namespace FullSerializer
{
    public sealed class fsContext
    {
        private readonly Dictionary<Type, object> _contextObjects = new Dictionary<Type, object>();

        public void Set<T>(T obj)
        {
            _contextObjects[typeof(T)] = obj;
        }

        public bool Has<T>()
        {
            return _contextObjects.ContainsKey(typeof(T));
        }

        public T Get<T>()
        {
            object value;
            if (_contextObjects.TryGetValue(typeof(T), out value)) return (T)value;
            throw new InvalidOperationException("There is no context object of type " + typeof(T));
        }
    }
}
