using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.AbstractWorld
{
    /// <summary>
    /// 3D view of the ultrascan window (PrgUltrascan's manager3D): shows the scanned tower's model,
    /// with its XANA halo only when XANA activated that tower. Written from the calls of PrgUltrascan and FUltrascanPrefab.
    /// </summary>
    public class Ultrascan3D : Camera3D_Manager
    {
        /// <summary>
        /// The last view to wake; PrgUltrascan reaches the view through it.
        /// </summary>
        public static Ultrascan3D instance;

        public GameObject tower;
        public GameObject xanaHalo;

        /// <summary>
        /// Sector of the scanned tower whose status the view shows; null when no tower is scanned.
        /// </summary>
        public Territoire displayedSector;

        public override void Awake()
        {
            instance = this;
            base.Awake();
        }

        public void CallTower(bool activatedByXana)
        {
            if (tower != null) tower.SetActive(true);
            if (xanaHalo != null) xanaHalo.SetActive(activatedByXana);
        }

        public void UpdateSectorStatus(Territoire _sector)
        {
            displayedSector = _sector;
        }

        public void HideTower()
        {
            if (tower != null) tower.SetActive(false);
            if (xanaHalo != null) xanaHalo.SetActive(false);
        }
    }
}
