// Marks a field of the inspector as shown only when the condition field (conditionalSourceField) holds
// one of the given condition types; hideInInspector hides it instead of greying it out.
using System;
using UnityEngine;

namespace IFSCL.RealWorld
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class ConditionalHideAttribute : PropertyAttribute
    {
        public readonly string conditionalSourceField;
        public readonly bool hideInInspector;
        public readonly ConditionType[] conditionTypes;

        public ConditionalHideAttribute(string conditionalSourceField, bool hideInInspector, params ConditionType[] conditionTypes)
        {
            this.conditionalSourceField = conditionalSourceField;
            this.hideInInspector = hideInInspector;
            this.conditionTypes = conditionTypes;
        }
    }
}
