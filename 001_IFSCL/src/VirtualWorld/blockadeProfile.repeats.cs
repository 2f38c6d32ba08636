/*
 * Captures a target guide for its owner. DoBlockade skips falling or destroyed targets, ejects the
 * target from its vehicle, and clears every objective and any pursuit of the owner. It then
 * attaches a blockade effect to the target and lets the target's own profile record the capture.
 * Delete_FromBlocker releases the capture through the owner's first nested guide.
 */
using System.Collections;
using System.Collections.Generic;
using LanvoVo;
using UnityEngine;

namespace IFSCL.VirtualWorld {
    public class BlockadeProfile : MonoBehaviour {
        //target lyokoGuide
        public void DoBlockade(LyokoGuide target) {
            // Falling or destroyed targets cannot be captured.
            if (target.T_chute.IsRunning() || target.status == VirtualBuildStatus.inDestruction) {
                return;
            }
            Debug.Log("Blockade " + target.nom, gameObject);
            target.vehicleProfile.GetOut_Vehicle(true,false,true);
            owner.objectif_BeforeBattle = null;
            owner.objectifALT_BeforeBattle = null;
            owner.orderProfile.StopPersecuteIfAny();
            owner.DeleteObjectifAlternatif(false);
            owner.DeleteObjectif();
            // Parenting the effect to the target makes it follow the target as it moves.
            VmapVfx.Create(FxType.blockaded, target.transform.position, target.GetTerritoire(), target.gameObject.layer).transform.SetParent(target.transform);
            target.blockadeProfile.OnCapturedByBlockade(owner);
        }
        public void Delete_FromBlocker() {
            if (!IsBlocking()) {
                return;
            }
            owner.nestedLG[0].blockadeProfile.Delete_FromTarget(false);
        }
        public bool IsBlocked() {
            return owner.blockadeProfile.blockadeBy != null;
        }
    }
}
