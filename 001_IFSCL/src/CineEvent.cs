/*
 * Defines an empty ScriptableObject type that can be created as an asset from the editor menu.
 */
using System.Diagnostics.CodeAnalysis;
using IFSCL.VirtualWorld;
using Sirenix.OdinInspector;
using UnityEngine;

namespace IFSCL
{
    [System.Serializable]
    [CreateAssetMenu(menuName = "Evdevo/Cine Event", fileName = "Cine Event")]
    public class CineEvent : ScriptableObject {}
}
