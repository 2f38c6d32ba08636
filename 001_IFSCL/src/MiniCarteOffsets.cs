/*
 * Declares a field-only marker attribute and a shared offset of three units on Y.
 */
using UnityEngine;
namespace IFSCL
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class InfoSaveAttribute : System.Attribute { }
    public static class MiniCarteOffsets
    {
        public static Vector3 offsetFloatingSphere = new Vector3(0f, 3f, 0f);
    }
}
