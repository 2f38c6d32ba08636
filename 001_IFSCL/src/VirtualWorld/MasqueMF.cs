/*
 * Empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;
namespace IFSCL.VirtualWorld
{
    public class MasqueMF : MonoBehaviour
    {
    }
}
