/*
 * Lets a serialized field hold either its own float Color or a shared ColorHDRVariable asset,
 * chosen by UseConstant each time Value is read.
 */
using System;
using UnityEngine;

namespace IFSCL
{
[CreateAssetMenu(fileName = "ColorHDR Variable", menuName = "Evdevo/ColorHDR Variable")]
public class ColorHDRVariable : ScriptableObject
{
    public Color Value;
}

[Serializable]
public class ColorHDRReference
{
    public bool UseConstant = true;
    public Color ConstantValue;
    public ColorHDRVariable Variable;

    public Color Value
    {
        get { return UseConstant ? ConstantValue : Variable.Value; }
    }
}

}
