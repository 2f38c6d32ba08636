/*
 * Represents an element in Carthage and records at Init whether its type is part of the garage
 * group. It can spawn a manta suite at its own local position, ordered to attack the core. Clicks
 * are handled only on the object named "corePlane".
 */
using IFSCL.Programs;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public class CarthageElement : LyokoElement
    {
        /// <summary>
        /// Set by Init from elementType, and true only for GarageSkid, PodsEntrance and the four
        /// types starting at SkidPod.
        /// </summary>
        public bool isInsideGarageSkid;

        public override void Init()
        {
            // Marks four element types from SkidPod upward as in the garage;
            // the subtraction bounds the range to those four enum values, so reordering that enum
            // changes the result.
            if (this.elementType == ElementTypes.GarageSkid || (this.elementType >= ElementTypes.SkidPod && this.elementType - ElementTypes.SkidPod < 4) || this.elementType == ElementTypes.PodsEntrance)
            {
                this.isInsideGarageSkid = true;
            }
            else
            {
                this.isInsideGarageSkid = false;
            }
            base.Init();
        }

        public void SpawnMonsterToAtk()
        {
            XanaMonsterCreator.CreateSuite(CRDManager.C("carthage", base.transform.localPosition, false), "manta", 0, LyokoOrder.attackCore, null, null);
        }

        public override void OnMouseDownRaycast(bool isDoubleClick, bool isRight, bool isLeft)
        {
            // Clicks on any other element are ignored. The programs below are looked up on the OS
            // currently used at the console.
            if (base.name == "corePlane")
            {
                ProgramsF.GetAByOS<PrgVMap>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).StartResearch(CRDManager.C("carthage", new Vector3(0f, -168f, 0f), true));
                VmapCam.DoFollow(VarG.carthageParam.corePlane.transform, true);
                // A single click only starts research and camera follow; a double click also
                // executes the core status program.
                if (isDoubleClick)
                {
                    ProgramsF.GetAByOS<PrgCarthageCoreStatus>(IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS()).Execution(true, false);
                }
            }
        }
    }
}
