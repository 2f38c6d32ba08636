/*
 * Declares an empty FContentPrefab subclass that adds no fields or methods.
 */
using UnityEngine;

namespace IFSCL.Programs
{
    public class FEquipmentPrefab : FContentPrefab
    {
    }

}
