/*
 * Enumerates boss kinds, with nothing as the zero default value.
 */
using UnityEngine;

namespace IFSCL
{
    public enum BossType
    {
        nothing,
        xanafiedLw,
        meduse,
        gardien,
        clonePolymorphe
    }
}
