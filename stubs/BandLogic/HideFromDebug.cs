// Stand-in for the BandLogic package's HideFromDebug attribute: marks a field to keep out of the
// package's debug view; it has no effect here.
using System;

namespace BandLogic
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class HideFromDebugAttribute : Attribute
    {
    }
}
