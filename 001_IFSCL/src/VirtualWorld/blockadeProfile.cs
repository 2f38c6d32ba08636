/*
 * Tracks which guide holds this component's owner in a blockade. On capture the owner is stopped
 * and loses its focus, pod and vehicle. Its AI is disabled, it joins the blocker's group, and a
 * coroutine starts damaging the blocker. Delete_FromTarget undoes this: it ungroups the owner,
 * clears blockadeBy, removes the blockaded effect, restores AI and movement and stops the
 * coroutine. IsBlocking checks the same link from the blocker's side.
 */
using System.Collections;
using System.Collections.Generic;
using LanvoVo;
using UnityEngine;

namespace IFSCL.VirtualWorld {
    public class BlockadeProfile : MonoBehaviour {
        public LyokoGuide owner;
        public LyokoGuide blockadeBy;
        private Coroutine blockadeCC;
        
        public void Setup(LyokoGuide _lg) {
            owner = _lg;
        }

        public bool IsIt() {
            // The ReferenceEquals test also counts a reference that an overloaded == reports as
            // null but that is still assigned.
            return blockadeBy != null || !ReferenceEquals(blockadeBy, null);
        }


        private void OnCapturedByBlockade(LyokoGuide _guideBlockader) {
            owner.DebugLyokoGuide("OnCapturedByBlockader");
            blockadeBy = _guideBlockader;
            owner.StopMove(false, false);
            owner.focusProfile.Deplete();
            owner.skidPodProfile.SetCurrentPod(null);
            owner.vehicleProfile.GetOut_OverVehicle(true);
            owner.DisableAI();
            owner.OnStateChange_UpdatePilotFeedbacks();
            if (owner.IsNamed(Lex.xanaPossesseur)) {
                VarG.meduseFonction.StopPower();
            }
            owner.supersmokeProfile.StopSupersmokingAnyone(false,true);
            // The owner leaves its current group before being grouped under the blocker.
            Grouping.Degrouper(owner, true, false);
            Grouping.Grouper(_guideBlockader, owner, true);
            LyokoGuideUtilities.UpdateIsThereBlockaded();
            blockadeCC = StartCoroutine(DamageBlockerOverTime());
        }

        public void TryDelete_FromTarget() {
            if (blockadeBy != null) {
                // Releases the owner when the blocker is falling, that is when T_chute is running,
                // or when it is being destroyed.
                if (blockadeBy.T_chute.IsRunning() || blockadeBy==null || ReferenceEquals(blockadeBy, null) || blockadeBy.status == VirtualBuildStatus.inDestruction) {
                    Delete_FromTarget(false);
                }
            }
        }

        public void Delete_FromTarget(bool fromReboot) {
            if (blockadeBy == null) {
                return;
            }
            // Selection is read before anything is undone. If either guide was selected, the map
            // view recentres on the owner at the end.
            bool selected = blockadeBy.IsSelected() || owner.IsSelected();
            owner.DebugLyokoGuide("DeleteBlockade");
            Grouping.Degrouper(owner, true, false);
            if (IsIt()) {
                blockadeBy = null;
                LyokoGuideUtilities.UpdateIsThereBlockaded();
            }
            owner.DeleteChildFx(FxType.blockaded,false);
            owner.RepositionAndTryEnableAI();
            owner.EnableRvoController(true);
            owner.AutoSetLocked(); 
            if (selected) {
                ProgramsBridge.vmapScView.Invoke().Centrer(owner);
            }
            // blockadeBy is already null here, so the damage loop would stop at its next check
            // anyway; stopping the coroutine ends its wait at once.
            if (blockadeCC != null) {
                StopCoroutine(blockadeCC);
            }
        }


        public bool IsBlocking() {
            // True when the owner's first nested guide is held by the owner itself.
            return owner.nestedLG.Count > 0 && owner.nestedLG[0] != null && owner.nestedLG[0].blockadeProfile.blockadeBy == owner;
        }


        private IEnumerator DamageBlockerOverTime() {
            // The first hit comes 5 seconds after capture and later hits every 10 seconds. By 27
            // seconds, ReceivePvDamages(5, true) has run at 5, 15 and 25 seconds. The loop ends
            // once blockadeBy is cleared.
            yield return new WaitForSeconds(5);
            while (blockadeBy != null) {
                blockadeBy.ReceivePvDamages(5, true);
                yield return new WaitForSeconds(10);
            }
        }
    }
}
