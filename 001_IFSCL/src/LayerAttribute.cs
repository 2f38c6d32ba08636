/*
 * Marker property attribute with no members and no behaviour of its own.
 */
using UnityEngine;
namespace IFSCL
{
    public class LayerAttribute : PropertyAttribute { }
}
