/*
 * Holds either an inline HDR Color or a shared ColorHDRVariable asset; Value picks between them by
 * UseConstant, which defaults to true.
 */
using System;
using UnityEngine;

namespace IFSCL.RealWorld
{
    [Serializable]
    public class ColorHDRReference
    {
        public bool UseConstant = true;
        public Color ConstantValue;
        public ColorHDRVariable Variable;

        public Color Value => UseConstant ? ConstantValue : Variable.Value;
    }
}
