/*
 * Registers the scene's tower interior manager in the static Instance before LocManager's Awake
 * and Start run, so code reached from the base setup can already read it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Rendering;
using UnityStandardAssets.Utility;

namespace IFSCL.RealWorld
{
    public class TowerInteriorLocManager : LocManager
    {
        public static TowerInteriorLocManager Instance;

        [Header("SPECIFICS")]
        public GameObject towerInterface;

        public override void Awake()
        {
            Instance = this;

            base.Awake();
        }

        public override void Start()
        {
            Instance = this;

            base.Start();
        }
    }
}
