/*
 * Declares an empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace IFSCL.Programs
{
    public class AnnexeAnimretournée : MonoBehaviour
    {

    }
}
