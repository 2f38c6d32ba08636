/*
 * Declares a MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;
namespace IFSCL.UI
{
    public class DrapeauBtn : MonoBehaviour
    {
    }
}
