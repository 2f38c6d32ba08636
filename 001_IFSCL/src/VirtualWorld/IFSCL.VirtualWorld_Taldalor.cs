/*
 * After an eight-second wait, spawns the taldalor guide near the jump point closest to the waiting
 * member and places both just above digital sea level. It then groups the two and hands control to
 * DelayedGoesUp. lwWaitingForPickAndDrop must be set before this coroutine's wait ends, and the
 * coroutine writes currentGuide and delayedGoesUpCC.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.VirtualWorld
{
    public partial class TaldalorFonctions : MonoBehaviour
    {
        private IEnumerator DelayedAppear()
        {
            yield return new UnityEngine.WaitForSeconds(8f);
            // A game restart during the wait cancels the appearance, so no guide is created for a
            // stale session.
            if (RAZ.restarting)
            {
                yield break;
            }
            if (this.lwWaitingForPickAndDrop == null)
            {
                UnityEngine.Debug.Log("lwWaitingForTaldalorInSea not found on Hopper DelayedAppear");
                yield break;
            }
            LyokoGuide lyokoGuide = LyokoGuide.Create("taldalor", CRDManager.C(this.lwWaitingForPickAndDrop.nom, true), 0, true, false, false, null, null);
            this.currentGuide = lyokoGuide;
            // Reference point for the jump search is the member's position shifted along up by
            // minus the sea level: a member at y 10 with sea level 3 gives y 7.
            Vector3 vector = this.lwWaitingForPickAndDrop.transform.localPosition + UnityEngine.Vector3.up * -this.currentGuide.GetTerritoire().GetDigitalSeaLevel(false);
            this.currentGuide.SetFlyingMode(true);
            this.currentGuide.rvoController.SetGravity(false);
            this.currentGuide.closestJump = null;
            if (this.currentGuide.GetTerritoire().listeJumps.Count == 0)
            {
                UnityEngine.Debug.LogWarning("no enough Jump points in the sector");
            }
            // Linear minimum search: the first jump seeds the candidate, and only a strictly
            // shorter distance replaces it, so on ties the earlier jump in the list wins.
            foreach (LyokoElement item in this.currentGuide.GetTerritoire().listeJumps)
            {
                if (this.currentGuide.closestJump == null)
                {
                    this.currentGuide.closestJump = item;
                }
                else if (UnityEngine.Vector3.Distance(item.transform.localPosition, vector) < UnityEngine.Vector3.Distance(this.currentGuide.closestJump.transform.localPosition, vector))
                {
                    this.currentGuide.closestJump = item;
                }
            }
            if (this.currentGuide.closestJump == null)
            {
                UnityEngine.Debug.LogWarning("no jump point found");
            }
            // With no jump in the sector the guide appears at the member's own position instead.
            Vector3 localPosition = this.currentGuide.closestJump != null ? this.currentGuide.closestJump.transform.localPosition + this.currentGuide.closestJump.transform.forward * 5f : this.lwWaitingForPickAndDrop.transform.localPosition;
            // Height is forced to one unit above sea level whichever source was used: sea level 3
            // gives y 4.
            localPosition.y = this.currentGuide.GetTerritoire().GetDigitalSeaLevel(false) + 1f;
            this.currentGuide.gameObject.transform.localPosition = localPosition;
            // The member is snapped onto the guide so the grouping below starts from a shared
            // position.
            this.lwWaitingForPickAndDrop.transform.localPosition = this.currentGuide.gameObject.transform.localPosition;
            // The map only re-centres when it is open and not in locate mode.
            if (!ProgramsF.GetAByOS<IFSCL.Programs.PrgVMap>((OSTarget)1).locateMode && ProgramsF.GetAByOS<IFSCL.Programs.PrgVMap>((OSTarget)1).IsOpen(false))
            {
                ProgramsF.GetAByOS<IFSCL.Programs.PrgVMap>((OSTarget)1).Centrer(lyokoGuide);
            }
            if (!lyokoGuide.HasVol())
            {
                UnityEngine.Debug.LogError("Hopper devrait avoir la capacité vol à son Initialisation");
            }
            Grouping.Grouper(lyokoGuide, this.lwWaitingForPickAndDrop, true);
            this.lwWaitingForPickAndDrop.lgTransition = LgTransitions.none;
            if (this.currentGuide.GetTerritoire() == VarG.carthage)
            {
                this.currentGuide.carthageProfile.SetPos(CarthagePos.domeVoid);
            }
            // Stopping any previous DelayedGoesUp keeps a single climb running for the current
            // guide.
            if (this.delayedGoesUpCC != null)
            {
                this.StopCoroutine(this.delayedGoesUpCC);
            }
            this.delayedGoesUpCC = this.StartCoroutine(this.DelayedGoesUp());
        }
    }
}
