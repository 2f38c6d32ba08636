// Stand-in for Odin Inspector's Sirenix.OdinInspector.ReadOnlyAttribute: shows a member without letting it be edited (an editor hint; kept as a plain attribute).
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All)]
    public class ReadOnlyAttribute : Attribute
    {
    }
}
