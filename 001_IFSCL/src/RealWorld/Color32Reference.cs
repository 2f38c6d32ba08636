/*
 * Holds either an inline Color32 or a shared Color32Variable asset; Value picks between them by
 * UseConstant, which defaults to true.
 */
using System;
using UnityEngine;

namespace IFSCL.RealWorld
{
    [Serializable]
    public class Color32Reference
    {
        public bool UseConstant = true;
        public Color32 ConstantValue;
        public Color32Variable Variable;

        public Color32 Value => UseConstant ? ConstantValue : Variable.Value;
    }
}
