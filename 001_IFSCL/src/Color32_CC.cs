/*
 * Lets a serialized field hold either its own Color32 or a shared color asset, chosen by
 * UseConstant each time Value is read.
 */
using System;
using UnityEngine;

namespace IFSCL
{
[CreateAssetMenu(fileName = "Color Variable", menuName = "Evdevo/Color Variable")]
public class Color32Variable : ScriptableObject
{
	public Color32 Value;
	
}


[Serializable]
public class Color32Reference
{
	public bool UseConstant = true;
	public Color32 ConstantValue;
	public Color32Variable Variable;

	public Color32 Value
	{
		get { return UseConstant ? ConstantValue : Variable.Value; }
	}
}

}
