/*
 * Seven coroutines follow the same pattern with different settings. After a fixed delay, each
 * spawns a LyokoGuide for the element held in lwWaitingForPickAndDrop and stores it in
 * currentGuide. It places the guide a set distance ahead of, and a set height above, the jump in
 * the guide's territory nearest the element, then moves the element onto the guide. It updates a
 * PrgVMap node when the map is open and not in locate mode, groups the guide with the element, and
 * starts a follow-up coroutine. All seven share delayedGoesUpCC, so a new follow-up always stops
 * the previous one first.
 */
using System.Collections;
using UnityEngine;
using IFSCL.Programs;

namespace IFSCL.VirtualWorld
{
    public partial class TaldalorFonctions : MonoBehaviour
    {
        /// <summary>
        /// Waits 0.168 s and creates a flying guide with RVO on. It spawns 743 units ahead of the
        /// nearest jump and 1220 above sea level, read with GetDigitalSeaLevel(false). It leaves
        /// lgTransition at none, uses BridgePlaza on Carthage and ends by starting delayedGoesUp.
        /// </summary>
        private IEnumerator Command1()
        {
            // The element is read only after this delay, so whatever lwWaitingForPickAndDrop holds
            // at that moment is used, not its value when the coroutine was started.
            yield return new WaitForSeconds(0.168f);
            // Ends with no side effects while RAZ.restarting is set, so no guide is created during
            // a restart.
            if (RAZ.restarting) yield break;
            // A null element only logs and returns; nothing is spawned and delayedGoesUpCC keeps
            // whatever coroutine it already referred to.
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log("Behaviors.UpdateInMilliseconds");
                yield break;
            }
            // The later steps read the territory, jump and flags through currentGuide, so it must
            // be assigned before any of them runs.
            LyokoGuide newGuide = LyokoGuide.Create("-", CRDManager.C(lwWaitingForPickAndDrop.nom, true), 0, true, false, true, null, null);
            currentGuide = newGuide;

            // Adding up times the negated sea level lowers only y by the sea level. For example,
            // an element at y 500 with sea level 200 gives a search point at y 300, with x and z
            // unchanged.
            Vector3 position = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * -currentGuide.GetTerritoire().GetDigitalSeaLevel(false);
            currentGuide.SetFlyingMode(true);
            currentGuide.rvoController.ToggleRVO(true);
            // Cleared so the search below starts empty and cannot keep a jump left from an earlier
            // command.
            currentGuide.closestJump = null;

            // Only a warning; with an empty list the loop does nothing and closestJump stays null.
            if (currentGuide.GetTerritoire().listeJumps.Count == 0) Debug.LogWarning("shutter");

            // This is a linear nearest search. The first jump seeds the result and a later one
            // replaces it only when strictly closer, so a tie keeps the earlier entry. Distances
            // 10, 10, 5 pick the third jump; 10, 10 picks the first.
            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null) currentGuide.closestJump = jump;
                else
                {
                    if (Vector3.Distance(jump.transform.localPosition, position) < 
                        Vector3.Distance(currentGuide.closestJump.transform.localPosition, position))
                        currentGuide.closestJump = jump;
                }
            }

            // Also only a log; when no jump was found the spawn placement below is skipped and the
            // guide keeps the position it was created at.
            if (currentGuide.closestJump == null) Debug.LogWarning("options");
            else
            {
                // transform.forward is a unit vector, so the guide lands 743 units along the
                // jump's facing. For example, a jump at (100,0,50) facing +z gives (100,0,793)
                // before y is replaced.
                Vector3 spawnPosition = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 743;
                // The jump's own height is discarded. y becomes the sea level plus 1220, so with
                // sea level 30 the example ends at (100,1250,793).
                spawnPosition.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(false) + 1220;
                currentGuide.gameObject.transform.localPosition = spawnPosition;
            }

            // Runs whether or not a jump was found, so the element always ends up at the guide's
            // position.
            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;
            // The node is moved only when the Yumi_Renoa map is not in locate mode and
            // IsOpen(true) reports it open.
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).IsOpen(true))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).ConNodeMajNewPosEnt(newGuide);
            }
            // Only logs; a guide for which HasVol() is false still goes on to be grouped.
            if (!newGuide.HasVol()) Debug.LogError("IS OVERRIDEN");

            // Grouping runs after both positions are equal, so guide and element start the group
            // at the same point.
            Grouping.Grouper(newGuide, lwWaitingForPickAndDrop, true);
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.none;

            // Only the Carthage territory gets a named position; every other territory skips this
            // step.
            if (currentGuide.GetTerritoire() == VarG.carthage)
            {
                currentGuide.carthageProfile.SetPos(CarthagePos.BridgePlaza);
            }

            // Stops any follow-up still running from an earlier command, whether delayedGoesUp,
            // delayedMoveDown or delayedMoveDown1, since all of them are stored in this one field.
            if (delayedGoesUpCC != null) StopCoroutine(delayedGoesUpCC);
            delayedGoesUpCC = StartCoroutine(delayedGoesUp());
        }
        /// <summary>
        /// Waits 0.745 s and uses GetDigitalSeaLevel(true) for both the search point and the
        /// height. It spawns 978 ahead and 942 up, sets lgTransition to surface, uses Tower on
        /// Carthage and ends with delayedMoveDown.
        /// </summary>
        private IEnumerator Command2()
        {
            yield return new WaitForSeconds(0.745f);
            if (RAZ.restarting) yield break;
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log("");
                yield break;
            }

            LyokoGuide newGuide = LyokoGuide.Create("blue", CRDManager.C(lwWaitingForPickAndDrop.nom, false), 1, false, false, true, null, null);
            currentGuide = newGuide;

            // Same lowering as the search point in Command1, but the sea level is read with the
            // true variant.
            Vector3 position = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * -currentGuide.GetTerritoire().GetDigitalSeaLevel(true);
            currentGuide.SetFlyingMode(true);
            currentGuide.rvoController.ToggleRVO(true);
            currentGuide.closestJump = null;

            if (currentGuide.GetTerritoire().listeJumps.Count == 0) Debug.LogWarning(" - ");

            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null) currentGuide.closestJump = jump;
                else
                {
                    if (Vector3.Distance(jump.transform.localPosition, position) <
                        Vector3.Distance(currentGuide.closestJump.transform.localPosition, position))
                        currentGuide.closestJump = jump;
                }
            }

            if (currentGuide.closestJump == null) Debug.LogWarning("The stride must be evenly divisible by 4.");
            else
            {
                // With sea level 30, the guide ends at y 972, 978 units along the jump's forward
                // vector.
                Vector3 spawnPosition = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 978;
                spawnPosition.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(true) + 942;
                currentGuide.gameObject.transform.localPosition = spawnPosition;
            }

            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;

            // Here locate mode is read from the Carthage map, while IsOpen(false) and the node
            // update use the Yumi_Renoa map.
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Carthage).locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).IsOpen(false))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).ConNodeMajNewPosEnt(newGuide);
            }
            if (!newGuide.HasVol()) Debug.LogError("after timeUnit added : day = ");

            Grouping.Grouper(newGuide, lwWaitingForPickAndDrop, true);
            // Unlike Command1, the element is left with the surface transition.
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.surface;

            if (currentGuide.GetTerritoire() == VarG.carthage)
            {
                currentGuide.carthageProfile.SetPos(CarthagePos.Tower);
            }

            if (delayedGoesUpCC != null) StopCoroutine(delayedGoesUpCC);
            // Because the field is shared, a running delayedGoesUp from Command1 is stopped before
            // delayedMoveDown starts.
            delayedGoesUpCC = StartCoroutine(delayedMoveDown());
        }
        /// <summary>
        /// Waits 0.756 s and creates a flying guide with RVO switched off. It spawns 1347 ahead and
        /// 596 above GetDigitalSeaLevel(false), uses the surface transition and BridgeBottom on
        /// Carthage, then starts delayedMoveDown1.
        /// </summary>
        private IEnumerator Command3()
        {
            yield return new WaitForSeconds(0.756f);
            if (RAZ.restarting) yield break;
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log("adnYellowAnim");
                yield break;
            }

            LyokoGuide newGuide = LyokoGuide.Create("", CRDManager.C(lwWaitingForPickAndDrop.nom, false), 1, true, false, true, null, null);
            currentGuide = newGuide;

            Vector3 position = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * -currentGuide.GetTerritoire().GetDigitalSeaLevel(false);
            currentGuide.SetFlyingMode(true);
            // Avoidance is disabled here, unlike Command1 and Command2, while flying mode stays
            // on.
            currentGuide.rvoController.ToggleRVO(false);
            currentGuide.closestJump = null;

            if (currentGuide.GetTerritoire().listeJumps.Count == 0) Debug.LogWarning("<mspace=.45em>{0:0}</mspace>:<mspace=.45em>{1:00}</mspace>:<size=80%><mspace=.45em>{2:00}</mspace></size>");

            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null) currentGuide.closestJump = jump;
                else
                {
                    if (Vector3.Distance(jump.transform.localPosition, position) <
                        Vector3.Distance(currentGuide.closestJump.transform.localPosition, position))
                        currentGuide.closestJump = jump;
                }
            }

            if (currentGuide.closestJump == null) Debug.LogWarning("waiting");
            else
            {
                // This is the largest forward offset among the flying variants. With sea level 30,
                // the height becomes 626.
                Vector3 spawnPosition = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1347;
                spawnPosition.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(false) + 596;
                currentGuide.gameObject.transform.localPosition = spawnPosition;
            }

            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;
            // Locate mode comes from the Carthage map; openness and the node update come from the
            // Yumi_Renoa map.
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Carthage).locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).IsOpen(true))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).ConNodeMajNewPosEnt(newGuide);
            }
            if (!newGuide.HasVol()) Debug.LogError("meduse");

            Grouping.Grouper(newGuide, lwWaitingForPickAndDrop, true);
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.surface;

            if (currentGuide.GetTerritoire() == VarG.carthage)
            {
                currentGuide.carthageProfile.SetPos(CarthagePos.BridgeBottom);
            }

            if (delayedGoesUpCC != null) StopCoroutine(delayedGoesUpCC);
            delayedGoesUpCC = StartCoroutine(delayedMoveDown1());

            // Only ends the iterator; the coroutine would finish here without it as well.
            yield break;
        }
        /// <summary>
        /// Waits 0.657 s and passes true as the fifth argument to Create, which no other command
        /// does. It turns RVO off and spawns 566 ahead and 236 above GetDigitalSeaLevel(false). It
        /// leaves lgTransition at none, uses OpenArea on Carthage and ends with delayedMoveDown1.
        /// </summary>
        private IEnumerator Command4()
        {
            yield return new WaitForSeconds(0.657f);
            if (RAZ.restarting) yield break;
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log("potdecolle");
                yield break;
            }

            LyokoGuide newGuide = LyokoGuide.Create("_DissolveDistance", CRDManager.C(lwWaitingForPickAndDrop.nom, true), 0, false, true, true, null, null);
            currentGuide = newGuide;

            Vector3 position = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * -currentGuide.GetTerritoire().GetDigitalSeaLevel(false);
            currentGuide.SetFlyingMode(true);
            currentGuide.rvoController.ToggleRVO(false);
            currentGuide.closestJump = null;

            if (currentGuide.GetTerritoire().listeJumps.Count == 0) Debug.LogWarning("fr");

            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null) currentGuide.closestJump = jump;
                else
                {
                    if (Vector3.Distance(jump.transform.localPosition, position) <
                        Vector3.Distance(currentGuide.closestJump.transform.localPosition, position))
                        currentGuide.closestJump = jump;
                }
            }

            if (currentGuide.closestJump == null) Debug.LogWarning("scanJaugeAnim");
            else
            {
                // With sea level 30, this gives a height of 266, the lowest of the flying guides
                // in this class for the same sea level.
                Vector3 spawnPosition = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 566;
                spawnPosition.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(false) + 236;
                currentGuide.gameObject.transform.localPosition = spawnPosition;
            }

            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Carthage).locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).IsOpen(true))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).ConNodeMajNewPosEnt(newGuide);
            }
            if (!newGuide.HasVol()) Debug.LogError("colliderName= ");

            Grouping.Grouper(newGuide, lwWaitingForPickAndDrop, true);
            // Like Command1, the element gets no transition, so grouping alone carries it.
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.none;

            if (currentGuide.GetTerritoire() == VarG.carthage)
            {
                currentGuide.carthageProfile.SetPos(CarthagePos.OpenArea);
            }

            if (delayedGoesUpCC != null) StopCoroutine(delayedGoesUpCC);
            // Shares delayedMoveDown1 with Command3, and either one cancels the other's follow-up
            // through delayedGoesUpCC.
            delayedGoesUpCC = StartCoroutine(delayedMoveDown1());
            yield break;
        }
        /// <summary>
        /// Waits 0.587 s, passes false for the last boolean of Create and turns flying mode off. It
        /// searches with GetDigitalSeaLevel(false) but places the guide with
        /// GetDigitalSeaLevel(true), 1765 ahead and 204 up. It groups with false, uses InvaderRoom
        /// on Carthage and ends with delayedMoveDown.
        /// </summary>
        private IEnumerator Command5()
        {
            yield return new WaitForSeconds(0.587f);
            if (RAZ.restarting) yield break;
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log("{0:000}");
                yield break;
            }

            LyokoGuide newGuide = LyokoGuide.Create(": <color=white>", CRDManager.C(lwWaitingForPickAndDrop.nom, false), 0, false, false, false, null, null);
            currentGuide = newGuide;

            Vector3 position = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * -currentGuide.GetTerritoire().GetDigitalSeaLevel(false);
            // Flying mode is off, yet the height set below still depends on the sea level plus
            // 204.
            currentGuide.SetFlyingMode(false);
            currentGuide.rvoController.ToggleRVO(true);
            currentGuide.closestJump = null;

            if (currentGuide.GetTerritoire().listeJumps.Count == 0) Debug.LogWarning("");

            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null) currentGuide.closestJump = jump;
                else
                {
                    if (Vector3.Distance(jump.transform.localPosition, position) <
                        Vector3.Distance(currentGuide.closestJump.transform.localPosition, position))
                        currentGuide.closestJump = jump;
                }
            }

            if (currentGuide.closestJump == null) Debug.LogWarning("");
            else
            {
                // The largest forward offset in the class. A jump at (0,0,0) facing +x puts the
                // guide at x 1765.
                Vector3 spawnPosition = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 1765;
                spawnPosition.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(true) + 204;
                currentGuide.gameObject.transform.localPosition = spawnPosition;
            }

            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).IsOpen(false))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).ConNodeMajNewPosEnt(newGuide);
            }
            if (!newGuide.HasVol()) Debug.LogError("orange");

            // The third argument is false here, while Commands 1 to 4 and 7 pass true.
            Grouping.Grouper(newGuide, lwWaitingForPickAndDrop, false);
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.surface;

            if (currentGuide.GetTerritoire() == VarG.carthage)
            {
                currentGuide.carthageProfile.SetPos(CarthagePos.InvaderRoom);
            }

            if (delayedGoesUpCC != null) StopCoroutine(delayedGoesUpCC);
            // The third command to start delayedMoveDown, after Command2; it replaces any
            // follow-up still running.
            delayedGoesUpCC = StartCoroutine(delayedMoveDown());
            yield break;
        }
        /// <summary>
        /// Waits 1.068 s, creates a non-flying guide with RVO on, and searches with
        /// GetDigitalSeaLevel(true) but places with the false variant. It spawns 964 ahead and 1483
        /// up, groups with false, uses InvaderBottleNeck on Carthage and ends with delayedGoesUp.
        /// </summary>
        private IEnumerator Command6()
        {
            yield return new WaitForSeconds(1.068f);
            if (RAZ.restarting) yield break;
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log("Mdemater");
                yield break;
            }

            LyokoGuide newGuide = LyokoGuide.Create("adnGreenAnim", CRDManager.C(lwWaitingForPickAndDrop.nom, true), 1, false, false, true, null, null);
            currentGuide = newGuide;

            Vector3 position = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * -currentGuide.GetTerritoire().GetDigitalSeaLevel(true);
            currentGuide.SetFlyingMode(false);
            currentGuide.rvoController.ToggleRVO(true);
            currentGuide.closestJump = null;

            if (currentGuide.GetTerritoire().listeJumps.Count == 0) Debug.LogWarning("");

            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null) currentGuide.closestJump = jump;
                else
                {
                    if (Vector3.Distance(jump.transform.localPosition, position) <
                        Vector3.Distance(currentGuide.closestJump.transform.localPosition, position))
                        currentGuide.closestJump = jump;
                }
            }

            if (currentGuide.closestJump == null) Debug.LogWarning("neutre");
            else
            {
                Vector3 spawnPosition = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 964;
                // The largest height offset in the class. With sea level 30, the guide sits at y
                // 1513.
                spawnPosition.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(false) + 1483;
                currentGuide.gameObject.transform.localPosition = spawnPosition;
            }

            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;
            // Locate mode is read from the Carthage map and openness from the Yumi_Renoa map, with
            // IsOpen(true).
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Carthage).locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).IsOpen(true))
            {
                // This is the only command that sends the node update to the Carthage map instead
                // of Yumi_Renoa.
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Carthage).ConNodeMajNewPosEnt(newGuide);
            }
            if (!newGuide.HasVol()) Debug.LogError("______");

            Grouping.Grouper(newGuide, lwWaitingForPickAndDrop, false);
            lwWaitingForPickAndDrop.lgTransition = LgTransitions.surface;

            if (currentGuide.GetTerritoire() == VarG.carthage)
            {
                currentGuide.carthageProfile.SetPos(CarthagePos.InvaderBottleNeck);
            }

            if (delayedGoesUpCC != null) StopCoroutine(delayedGoesUpCC);
            // Shares delayedGoesUp with Command1, stopping whatever follow-up the field held
            // before.
            delayedGoesUpCC = StartCoroutine(delayedGoesUp());
            yield break;
        }
        /// <summary>
        /// Waits 1.671 s, the longest delay here, so lwWaitingForPickAndDrop has the most time to
        /// change first. It creates a flying guide with RVO off and searches with
        /// GetDigitalSeaLevel(false). It places the guide 428 ahead and 654 above
        /// GetDigitalSeaLevel(true), uses the surface transition and SouthTower on Carthage, then
        /// starts delayedMoveDown.
        /// </summary>
        private IEnumerator Command7()
        {
            yield return new WaitForSeconds(1.671f);
            if (RAZ.restarting) yield break;
            if (lwWaitingForPickAndDrop == null)
            {
                Debug.Log(" / ");
                yield break;
            }

            LyokoGuide newGuide = LyokoGuide.Create("m", CRDManager.C(lwWaitingForPickAndDrop.nom, true), 1, true, false, true, null, null);
            currentGuide = newGuide;

            Vector3 position = lwWaitingForPickAndDrop.transform.localPosition + Vector3.up * -currentGuide.GetTerritoire().GetDigitalSeaLevel(false);
            currentGuide.SetFlyingMode(true);
            currentGuide.rvoController.ToggleRVO(false);
            currentGuide.closestJump = null;

            if (currentGuide.GetTerritoire().listeJumps.Count == 0) Debug.LogWarning("pink");

            foreach (LyokoElement jump in currentGuide.GetTerritoire().listeJumps)
            {
                if (currentGuide.closestJump == null) currentGuide.closestJump = jump;
                else
                {
                    if (Vector3.Distance(jump.transform.localPosition, position) <
                        Vector3.Distance(currentGuide.closestJump.transform.localPosition, position))
                        currentGuide.closestJump = jump;
                }
            }

            if (currentGuide.closestJump == null) Debug.LogWarning("Shaders/Dissolve/SpriteColorDissolveBorderColorSubtract");
            else
            {
                // The smallest forward offset of the seven. A jump at (100,0,50) facing +z gives z
                // 478.
                Vector3 spawnPosition = currentGuide.closestJump.transform.localPosition + currentGuide.closestJump.transform.forward * 428;
                spawnPosition.y = currentGuide.GetTerritoire().GetDigitalSeaLevel(true) + 654;
                currentGuide.gameObject.transform.localPosition = spawnPosition;
            }

            lwWaitingForPickAndDrop.transform.localPosition = currentGuide.gameObject.transform.localPosition;
            // Locate mode comes from the Yumi_Renoa map, openness from the Carthage map, and the
            // node update goes to the Yumi_Renoa map.
            if (!ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).locateMode && ProgramsF.GetAByOS<PrgVMap>(OSTarget.Carthage).IsOpen(true))
            {
                ProgramsF.GetAByOS<PrgVMap>(OSTarget.Yumi_Renoa).ConNodeMajNewPosEnt(newGuide);
            }
            if (!newGuide.HasVol()) Debug.LogError("firefinch");

            // The guide is grouped with the element only after both share a position and the map
            // node has been updated.
            Grouping.Grouper(newGuide, lwWaitingForPickAndDrop, true);

            lwWaitingForPickAndDrop.lgTransition = LgTransitions.surface;

            if (currentGuide.GetTerritoire() == VarG.carthage)
            {
                currentGuide.carthageProfile.SetPos(CarthagePos.SouthTower);
            }

            if (delayedGoesUpCC != null) StopCoroutine(delayedGoesUpCC);
            // Cancels any earlier follow-up before starting delayedMoveDown, keeping one coroutine
            // in delayedGoesUpCC.
            delayedGoesUpCC = StartCoroutine(delayedMoveDown());
            yield break;
        }
    }
}
