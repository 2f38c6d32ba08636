// Stand-in for FullSerializer's fsConverter: a converter that says itself which types it handles.
using System;

namespace FullSerializer
{
    public abstract class fsConverter : fsBaseConverter
    {
        public abstract bool CanProcess(Type type);
    }
}
