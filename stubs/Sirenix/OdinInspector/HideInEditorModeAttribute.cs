// Stand-in for Odin Inspector's Sirenix.OdinInspector.HideInEditorModeAttribute: hides a member outside play mode (an editor hint; kept as a plain attribute).
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All)]
    public class HideInEditorModeAttribute : Attribute
    {
    }
}
