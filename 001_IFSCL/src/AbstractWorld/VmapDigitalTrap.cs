/*
 * Creates a copy of the GameSceneData trap prefab and places it under VarG.reseau at a given local
 * position.
 */
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    [ExecuteInEditMode]
    public class VmapDigitalTrap : MonoBehaviour
    {
        /// <summary>
        /// Parenting comes first so the position is read relative to VarG.reseau's transform.
        /// </summary>
        public void Setup(Vector3 _sectorZonePosition) { transform.SetParent(VarG.reseau.transform); transform.localPosition = _sectorZonePosition;}
        public static VmapDigitalTrap SpawnAt(Vector3 _sectorZonePosition) {var go = Instantiate(GameSceneData.instance.vmapDigitalTrap); go.GetComponent<VmapDigitalTrap>().Setup(_sectorZonePosition); return go.GetComponent<VmapDigitalTrap>();}
    }
}
