/*
 * Five coroutines on the Elevator3D partial class move positionFloat toward destinationFloat by a
 * fixed step on each physics tick, and loop until the two values are exactly equal. On each tick
 * they do nothing while isInExlusionZone is set, and they hold the elevator still while the player
 * is inside and a DynamicTalkSequence plays. They snap onto the destination once it is within a
 * tolerance, then compare the position with elevatorHeightsY to choose a floor through
 * SetPosition. One band per direction plays a one-off door, shutter and sound sequence, latched by
 * trapsSetForCat. Each change of positionIndex is reported to PrgElevator, and ReachDestination
 * ends the trip unless the exclusion zone is active. The five variants share all their fields and
 * differ only in step sizes, tolerances, bands and arguments.
 */
using IFSCL.Programs;
using System.Collections;
using System.Collections.Generic;
using Translations;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
namespace IFSCL.RealWorld
{
    public partial class Elevator3D : MonoBehaviour
    {
        /// <summary>
        /// Moves down by 1888 per tick with the player inside or 1380 outside, and up by 815 inside
        /// or 812 outside. It snaps when the gap is under 1995 below or 275 above the destination,
        /// and finishes with ReachDestination(false).
        /// </summary>
        private IEnumerator TestLoop()
        {
            // currentFloor holds the index last reported to PrgElevator, so the notification at
            // the end of a tick fires only when the index really changed, not on every tick.
            int currentFloor = this.positionIndex;
            // The float comparison is exact, so the loop ends only when a snap assigns
            // destinationFloat itself. A step that lands near the destination but not on it keeps
            // the loop running.
            while (this.positionFloat != this.destinationFloat)
            {
                // While this flag is set the tick moves nothing and picks no floor. It only asks
                // Unity to stop the coroutine held in loopTestCC, if there is one, and then
                // yields.
                if (this.isInExlusionZone)
                {
                    if (this.loopTestCC != null)
                    {
                        base.StopCoroutine(this.loopTestCC);
                    }
                }
                else
                {
                    if (this.positionFloat == this.destinationFloat)
                    {
                        this.positionFloat = this.destinationFloat;
                        if (this.loopTestCC != null)
                        {
                            base.StopCoroutine(this.loopTestCC);
                        }
                        this.ReachDestination(true);
                    }
                    // This equals !(inside && talking). Movement pauses only while the player is
                    // inside the elevator and a DynamicTalkSequence is playing. The snap and floor
                    // checks below still run on paused ticks.
                    if (!RealPlayerParametersV2.instance.isInsideElevator || !DynamicTalkSequence.IsPlaying())
                    {
                        // Steps are applied once per physics tick, so the speed is the step times
                        // the fixed-update rate. Inside and outside the elevator use different
                        // steps in each direction.
                        if (RealPlayerParametersV2.instance.isInsideElevator)
                        {
                            if (this.IsGoingDown())
                            {
                                this.positionFloat -= 1888f;
                            }
                            else
                            {
                                this.positionFloat += 815f;
                            }
                        }
                        else if (this.IsGoingDown())
                        {
                            this.positionFloat -= 1380f;
                        }
                        else
                        {
                            this.positionFloat += 812f;
                        }
                    }
                    // Example: going up with the player inside from 0 toward 2500, one step of 815
                    // leaves a gap of 1685. That is under 1995, so positionFloat becomes exactly
                    // 2500 and the while check ends the loop on the next pass.
                    if (this.positionFloat < this.destinationFloat && this.destinationFloat - this.positionFloat < 1995f)
                    {
                        this.positionFloat = this.destinationFloat;
                    }
                    // This is the mirror snap for a position above the destination. Here a gap of
                    // 275 or more is left for the next step to close.
                    if (this.positionFloat > this.destinationFloat && this.positionFloat - this.destinationFloat < 275f)
                    {
                        this.positionFloat = this.destinationFloat;
                    }
                    // The else-if chains below choose a floor by comparing with elevatorHeightsY,
                    // and the first test that matches wins. Exact-equality checks come before the
                    // range checks, so landing exactly on a height takes the equality branch.
                    if (this.IsGoingDown())
                    {
                        // Landing exactly on elevatorHeightsY[1] while going down sets the latch.
                        // This arms the one-off sequence in the band tested next.
                        if (this.positionFloat == this.elevatorHeightsY[1])
                        {
                            this.trapsSetForCat = true;
                            this.SetPosition(0, false);
                        }
                        else if (this.positionFloat >= this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[3])
                        {
                            // trapsSetForCat works as a one-shot latch. Going down, the sequence
                            // runs only while it is true and clears it at once, so many ticks
                            // spent inside this band play the logs, doors, sound and shutter only
                            // once.
                            if (this.trapsSetForCat)
                            {
                                this.trapsSetForCat = false;
                                DebugLogList.LogElevator("deja");
                                DebugLogList.LogElevator("geniusHelp");
                                // The downward sequence closes boxIntSub, and the upward one
                                // further down closes boxIntCat.
                                this.boxIntSub.Close(false);
                                this.porteCoulissanteLeft.Play("oriole", 1, 1957f);
                                // HideShutter runs before the ShowShutter coroutine starts. The
                                // started coroutine is kept in ShowShutterCC so other code can
                                // reach it.
                                this.HideShutter();
                                this.porteCoulissanteFront.Play(" got throw himself into sea order", 1, 1737f);
                                // The elevatorBoxTurn clip from the BanqueSonore instance is
                                // played once through audioSource on top of any sound already
                                // playing.
                                this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
                                this.ShowShutterCC = base.StartCoroutine(this.ShowShutter(169f));
                                this.porteCoulissanteLeft.Play(" requested doesn't have a sceneLink, loading cancelled", 4, 1478f);
                                this.porteCoulissanteBack.Play("memorySelected", 4, 1411f);
                            }
                            // SetPosition runs on every tick spent in this band, whether or not
                            // the latched sequence ran.
                            this.SetPosition(0, true);
                        }
                        else if (this.positionFloat <= this.elevatorHeightsY[1] && this.positionFloat > this.elevatorHeightsY[1])
                        {
                            this.trapsSetForCat = false;
                            this.SetPosition(1, false);
                        }
                        else if (this.positionFloat <= this.elevatorHeightsY[6] && this.positionFloat > this.elevatorHeightsY[8])
                        {
                            this.SetPosition(2, true);
                        }
                    }
                    else if (this.positionFloat == this.elevatorHeightsY[1])
                    {
                        // When going up, landing exactly on elevatorHeightsY[1] sets the latch to
                        // true, which keeps the upward sequence below from running.
                        this.trapsSetForCat = true;
                        this.SetPosition(1, false);
                    }
                    else if (this.positionFloat < this.elevatorHeightsY[1] && this.positionFloat > this.elevatorHeightsY[0])
                    {
                        // This is the upward form of the latch. It runs only while trapsSetForCat
                        // is false and then sets it, so it plays once per pass through the band
                        // strictly between elevatorHeightsY[0] and elevatorHeightsY[1].
                        if (!this.trapsSetForCat)
                        {
                            this.trapsSetForCat = true;
                            DebugLogList.LogElevator("");
                            DebugLogList.LogElevator("incorrectValue");
                            this.boxIntCat.Close(false);
                            this.porteCoulissanteLeft.Play(" | translatedValue ", 0, 646f);
                            this.HideShutter();
                            this.porteCoulissanteFront.Play("manqueEnergieNeeder_appel", 0, 151f);
                            this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
                            this.ShowShutterCC = base.StartCoroutine(this.ShowShutter(646f));
                            this.porteCoulissanteLeft.Play("purpleBarAnim", 8, 516f);
                            this.porteCoulissanteBack.Play("sunbeam", 1, 473f);
                        }
                        // The floor is set on every tick in this band, so positionIndex keeps
                        // following the position while the latched sequence stays silent.
                        this.SetPosition(1, true);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[1] && this.positionFloat > this.elevatorHeightsY[1])
                    {
                        this.trapsSetForCat = true;
                        this.SetPosition(8, true);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[4] && this.positionFloat > this.elevatorHeightsY[0])
                    {
                        this.SetPosition(4, false);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[1] && this.positionFloat >= this.elevatorHeightsY[8])
                    {
                        this.SetPosition(2, true);
                    }
                    // positionIndex is read after whichever SetPosition ran above, so a floor
                    // change is reported to PrgElevator in the same tick, and currentFloor then
                    // holds the reported value.
                    if (this.positionIndex != currentFloor)
                    {
                        PrgElevator.OnLevelNumUpdate_From3DElevator(this.positionIndex);
                        currentFloor = this.positionIndex;
                    }
                }
                // WaitForFixedUpdate resumes the coroutine after the next physics step, so
                // movement follows the fixed timestep rather than the frame rate.
                yield return new WaitForFixedUpdate();
            }
            // ReachDestination is skipped when the loop ends while isInExlusionZone is set. This
            // variant passes false, as TestLoop5 does, while the three middle variants pass true.
            if (!this.isInExlusionZone)
            {
                this.ReachDestination(false);
            }
            yield break;
        }

        /// <summary>
        /// Moves down by 1846 per tick with the player inside or 749 outside, and up by 1480 inside
        /// or 1216 outside. It snaps when the gap is under 339 below or 1706 above the destination,
        /// and finishes with ReachDestination(true).
        /// </summary>
        private IEnumerator TestLoop2()
        {
            // The local copy of positionIndex is the baseline for the change check at the end of
            // each tick.
            int currentFloor = this.positionIndex;
            while (this.positionFloat != this.destinationFloat)
            {
                // Ticks inside the exclusion zone leave positionFloat unchanged, so the while
                // condition cannot be met by this coroutine's own stepping while the flag stays
                // set.
                if (this.isInExlusionZone)
                {
                    if (this.loopTestCC != null)
                    {
                        base.StopCoroutine(this.loopTestCC);
                    }
                }
                else
                {
                    if (this.positionFloat == this.destinationFloat)
                    {
                        this.positionFloat = this.destinationFloat;
                        if (this.loopTestCC != null)
                        {
                            base.StopCoroutine(this.loopTestCC);
                        }
                        this.ReachDestination(true);
                    }
                    // The pause applies only when both conditions hold. A talk sequence playing
                    // while the player is outside the elevator does not stop it.
                    if (!RealPlayerParametersV2.instance.isInsideElevator || !DynamicTalkSequence.IsPlaying())
                    {
                        if (RealPlayerParametersV2.instance.isInsideElevator)
                        {
                            if (this.IsGoingDown())
                            {
                                this.positionFloat -= 1846f;
                            }
                            else
                            {
                                this.positionFloat += 1480f;
                            }
                        }
                        else if (this.IsGoingDown())
                        {
                            this.positionFloat -= 749f;
                        }
                        else
                        {
                            this.positionFloat += 1216f;
                        }
                    }
                    // The tolerance below the destination is small here. Going up outside from 0
                    // toward 1500, the first step of 1216 leaves a gap of 284, which is under 339,
                    // so the position snaps to 1500.
                    if (this.positionFloat < this.destinationFloat && this.destinationFloat - this.positionFloat < 339f)
                    {
                        this.positionFloat = this.destinationFloat;
                    }
                    // The tolerance above is wide. Going down outside from 5000 toward 4000, the
                    // first step of 749 reaches 4251, and the gap of 251 is under 1706, so the
                    // position snaps to 4000.
                    if (this.positionFloat > this.destinationFloat && this.positionFloat - this.destinationFloat < 1706f)
                    {
                        this.positionFloat = this.destinationFloat;
                    }
                    if (this.IsGoingDown())
                    {
                        // In this variant, landing exactly on elevatorHeightsY[0] while going down
                        // clears the latch instead of setting it.
                        if (this.positionFloat == this.elevatorHeightsY[0])
                        {
                            this.trapsSetForCat = false;
                            this.SetPosition(1, true);
                        }
                        else if (this.positionFloat >= this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[1])
                        {
                            // The latched downward sequence runs only when an earlier tick left
                            // trapsSetForCat true, and it clears the flag so the sequence does not
                            // repeat.
                            if (this.trapsSetForCat)
                            {
                                this.trapsSetForCat = false;
                                DebugLogList.LogElevator("noProfileFound");
                                DebugLogList.LogElevator("centrage ");
                                this.boxIntSub.Close(false);
                                this.porteCoulissanteLeft.Play("ShowPointer", 1, 1835f);
                                this.HideShutter();
                                this.porteCoulissanteFront.Play("GetCrdToGoOut", 1, 1930f);
                                this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
                                // The handle from StartCoroutine replaces any earlier value in
                                // ShowShutterCC.
                                this.ShowShutterCC = base.StartCoroutine(this.ShowShutter(1101f));
                                this.porteCoulissanteLeft.Play("hololighter_desactivation", 4, 556f);
                                this.porteCoulissanteBack.Play("", 3, 1877f);
                            }
                            this.SetPosition(0, true);
                        }
                        else if (this.positionFloat <= this.elevatorHeightsY[3] && this.positionFloat > this.elevatorHeightsY[0])
                        {
                            // Setting the latch in this band arms the downward sequence for a
                            // later pass.
                            this.trapsSetForCat = true;
                            this.SetPosition(7, true);
                        }
                        else if (this.positionFloat <= this.elevatorHeightsY[5] && this.positionFloat > this.elevatorHeightsY[5])
                        {
                            this.SetPosition(4, false);
                        }
                    }
                    else if (this.positionFloat == this.elevatorHeightsY[0])
                    {
                        this.trapsSetForCat = false;
                        this.SetPosition(0, false);
                    }
                    else if (this.positionFloat < this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[1])
                    {
                        // The upward latch again: it fires once, sets the flag, and is skipped on
                        // later ticks in the band until some branch clears trapsSetForCat.
                        if (!this.trapsSetForCat)
                        {
                            this.trapsSetForCat = true;
                            DebugLogList.LogElevator("tunnel error");
                            DebugLogList.LogElevator("off");
                            this.boxIntCat.Close(false);
                            this.porteCoulissanteLeft.Play("laptop", 0, 495f);
                            this.HideShutter();
                            this.porteCoulissanteFront.Play(" ", 0, 1915f);
                            this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
                            this.ShowShutterCC = base.StartCoroutine(this.ShowShutter(378f));
                            this.porteCoulissanteLeft.Play("VirtualBuild.buildsCalled TOTAL ", 1, 1782f);
                            this.porteCoulissanteBack.Play("cartevirtuelle", 7, 1104f);
                        }
                        // SetPosition still runs on every tick in this band, after the latched
                        // block.
                        this.SetPosition(0, false);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[0])
                    {
                        this.trapsSetForCat = true;
                        this.SetPosition(5, false);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[5] && this.positionFloat > this.elevatorHeightsY[8])
                    {
                        this.SetPosition(3, true);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[7] && this.positionFloat >= this.elevatorHeightsY[5])
                    {
                        this.SetPosition(4, false);
                    }
                    // Only a real index change reaches PrgElevator, so repeated SetPosition calls
                    // with the same index cause no notifications.
                    if (this.positionIndex != currentFloor)
                    {
                        PrgElevator.OnLevelNumUpdate_From3DElevator(this.positionIndex);
                        currentFloor = this.positionIndex;
                    }
                }
                yield return new WaitForFixedUpdate();
            }
            if (!this.isInExlusionZone)
            {
                // Unlike TestLoop, this variant ends with ReachDestination(true).
                this.ReachDestination(true);
            }
            yield break;
        }

        /// <summary>
        /// Moves down by 1710 per tick with the player inside or 1119 outside, and up by 989 inside
        /// or 890 outside. It snaps when the gap is under 1148 below or 950 above the destination,
        /// and finishes with ReachDestination(true).
        /// </summary>
        private IEnumerator TestLoop3()
        {
            // currentFloor starts at the current index, so the first SetPosition to the same index
            // does not notify PrgElevator.
            int currentFloor = this.positionIndex;
            while (this.positionFloat != this.destinationFloat)
            {
                if (this.isInExlusionZone)
                {
                    if (this.loopTestCC != null)
                    {
                        base.StopCoroutine(this.loopTestCC);
                    }
                }
                else
                {
                    // This branch can run only if the position equals the destination at this
                    // point. It then calls ReachDestination(true) inside the loop, separately from
                    // the call after the loop.
                    if (this.positionFloat == this.destinationFloat)
                    {
                        this.positionFloat = this.destinationFloat;
                        if (this.loopTestCC != null)
                        {
                            base.StopCoroutine(this.loopTestCC);
                        }
                        this.ReachDestination(true);
                    }
                    // When the pause holds, no step is added, but the snap and floor branches
                    // still run against the unchanged position.
                    if (!RealPlayerParametersV2.instance.isInsideElevator || !DynamicTalkSequence.IsPlaying())
                    {
                        if (RealPlayerParametersV2.instance.isInsideElevator)
                        {
                            if (this.IsGoingDown())
                            {
                                this.positionFloat -= 1710f;
                            }
                            else
                            {
                                this.positionFloat += 989f;
                            }
                        }
                        else if (this.IsGoingDown())
                        {
                            this.positionFloat -= 1119f;
                        }
                        else
                        {
                            this.positionFloat += 890f;
                        }
                    }
                    // Example: going up outside from 0 toward 2000, a step of 890 leaves a gap of
                    // 1110. That is under 1148, so positionFloat becomes 2000 on the first tick.
                    if (this.positionFloat < this.destinationFloat && this.destinationFloat - this.positionFloat < 1148f)
                    {
                        this.positionFloat = this.destinationFloat;
                    }
                    // A position up to 950 above the destination is pulled onto it. Going down
                    // inside, a step of 1710 can stop within that range and finish on the next
                    // check.
                    if (this.positionFloat > this.destinationFloat && this.positionFloat - this.destinationFloat < 950f)
                    {
                        this.positionFloat = this.destinationFloat;
                    }
                    if (this.IsGoingDown())
                    {
                        // Here, landing exactly on elevatorHeightsY[0] while going down sets the
                        // latch and selects index 1.
                        if (this.positionFloat == this.elevatorHeightsY[0])
                        {
                            this.trapsSetForCat = true;
                            this.SetPosition(1, true);
                        }
                        else if (this.positionFloat >= this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[7])
                        {
                            // The downward sequence runs once while trapsSetForCat is true. This
                            // variant closes boxIntSub with true, where the other variants pass
                            // false.
                            if (this.trapsSetForCat)
                            {
                                this.trapsSetForCat = false;
                                DebugLogList.LogElevator("frontPage");
                                DebugLogList.LogElevator("0");
                                this.boxIntSub.Close(true);
                                this.porteCoulissanteLeft.Play("OnVmapCleanFollow", 1, 252f);
                                this.HideShutter();
                                this.porteCoulissanteFront.Play("", 1, 699f);
                                this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
                                this.ShowShutterCC = base.StartCoroutine(this.ShowShutter(753f));
                                this.porteCoulissanteLeft.Play("SUPERC/ closedAndLocked", 6, 706f);
                                this.porteCoulissanteBack.Play("OnDriversUpdate", 0, 1472f);
                            }
                            // The floor update comes after the latched block and runs on every
                            // tick in the band.
                            this.SetPosition(0, true);
                        }
                        else if (this.positionFloat <= this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[4])
                        {
                            this.trapsSetForCat = false;
                            this.SetPosition(7, true);
                        }
                        else if (this.positionFloat <= this.elevatorHeightsY[6] && this.positionFloat > this.elevatorHeightsY[8])
                        {
                            this.SetPosition(8, false);
                        }
                    }
                    else if (this.positionFloat == this.elevatorHeightsY[1])
                    {
                        this.trapsSetForCat = false;
                        this.SetPosition(0, false);
                    }
                    else if (this.positionFloat < this.elevatorHeightsY[1] && this.positionFloat > this.elevatorHeightsY[0])
                    {
                        // The upward sequence fires only with the latch clear, sets it, and then
                        // closes boxIntCat with false.
                        if (!this.trapsSetForCat)
                        {
                            this.trapsSetForCat = true;
                            DebugLogList.LogElevator("en");
                            DebugLogList.LogElevator("listWebItems.Length (");
                            this.boxIntCat.Close(false);
                            this.porteCoulissanteLeft.Play("mountain", 1, 1925f);
                            this.HideShutter();
                            this.porteCoulissanteFront.Play("", 1, 1010f);
                            this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
                            // Hiding the shutter before starting ShowShutter keeps the same order
                            // as the downward sequence.
                            this.ShowShutterCC = base.StartCoroutine(this.ShowShutter(236f));
                            this.porteCoulissanteLeft.Play("moorhen", 6, 442f);
                            this.porteCoulissanteBack.Play("tour", 0, 1669f);
                        }
                        this.SetPosition(1, true);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[2])
                    {
                        this.trapsSetForCat = true;
                        this.SetPosition(7, false);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[7] && this.positionFloat > this.elevatorHeightsY[8])
                    {
                        this.SetPosition(6, true);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[7] && this.positionFloat >= this.elevatorHeightsY[8])
                    {
                        this.SetPosition(1, false);
                    }
                    // The new index is reported, then stored, so the next tick compares against
                    // what PrgElevator was last given.
                    if (this.positionIndex != currentFloor)
                    {
                        PrgElevator.OnLevelNumUpdate_From3DElevator(this.positionIndex);
                        currentFloor = this.positionIndex;
                    }
                }
                // One step per physics tick keeps the travel speed independent of rendering.
                yield return new WaitForFixedUpdate();
            }
            // The after-loop call is skipped if the exclusion zone is active when the loop ends.
            if (!this.isInExlusionZone)
            {
                this.ReachDestination(true);
            }
            yield break;
        }

        /// <summary>
        /// Moves down by 1335 per tick with the player inside or 1475 outside, and up by 695 inside
        /// or 975 outside. It snaps when the gap is under 1951 below or 454 above the destination,
        /// and finishes with ReachDestination(true).
        /// </summary>
        private IEnumerator TestLoop4()
        {
            // The baseline for change notifications is taken once, before the first tick.
            int currentFloor = this.positionIndex;
            while (this.positionFloat != this.destinationFloat)
            {
                if (this.isInExlusionZone)
                {
                    if (this.loopTestCC != null)
                    {
                        base.StopCoroutine(this.loopTestCC);
                    }
                }
                else
                {
                    if (this.positionFloat == this.destinationFloat)
                    {
                        this.positionFloat = this.destinationFloat;
                        if (this.loopTestCC != null)
                        {
                            base.StopCoroutine(this.loopTestCC);
                        }
                        this.ReachDestination(true);
                    }
                    // Movement continues whenever the player is outside the elevator, even while a
                    // talk sequence plays.
                    if (!RealPlayerParametersV2.instance.isInsideElevator || !DynamicTalkSequence.IsPlaying())
                    {
                        if (RealPlayerParametersV2.instance.isInsideElevator)
                        {
                            if (this.IsGoingDown())
                            {
                                this.positionFloat -= 1335f;
                            }
                            else
                            {
                                this.positionFloat += 695f;
                            }
                        }
                        else if (this.IsGoingDown())
                        {
                            this.positionFloat -= 1475f;
                        }
                        else
                        {
                            this.positionFloat += 975f;
                        }
                    }
                    // The wide tolerance below also catches overshoot. Going down inside from 3000
                    // toward 1000, the first step reaches 1665, a gap of 665 that is too large for
                    // the 454 above-tolerance. The next step reaches 330, now 670 below the
                    // destination and under 1951, so the position snaps up to 1000.
                    if (this.positionFloat < this.destinationFloat && this.destinationFloat - this.positionFloat < 1951f)
                    {
                        this.positionFloat = this.destinationFloat;
                    }
                    // A gap above the destination must be under 454 to snap, so larger gaps take
                    // more steps.
                    if (this.positionFloat > this.destinationFloat && this.positionFloat - this.destinationFloat < 454f)
                    {
                        this.positionFloat = this.destinationFloat;
                    }
                    if (this.IsGoingDown())
                    {
                        // Going down, landing exactly on elevatorHeightsY[1] clears the latch and
                        // selects index 0.
                        if (this.positionFloat == this.elevatorHeightsY[1])
                        {
                            this.trapsSetForCat = false;
                            this.SetPosition(0, false);
                        }
                        else if (this.positionFloat >= this.elevatorHeightsY[1] && this.positionFloat > this.elevatorHeightsY[2])
                        {
                            // This band is tested against elevatorHeightsY[1] and
                            // elevatorHeightsY[2]. The once-only sequence needs trapsSetForCat to
                            // be true and clears it.
                            if (this.trapsSetForCat)
                            {
                                this.trapsSetForCat = false;
                                DebugLogList.LogElevator("dd.MM.yyyy");
                                DebugLogList.LogElevator("telecom");
                                this.boxIntSub.Close(false);
                                this.porteCoulissanteLeft.Play(":", 0, 1040f);
                                this.HideShutter();
                                this.porteCoulissanteFront.Play("", 0, 681f);
                                this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
                                this.ShowShutterCC = base.StartCoroutine(this.ShowShutter(633f));
                                this.porteCoulissanteLeft.Play("Physics2D.DynamicUpdateInMilliseconds", 5, 207f);
                                this.porteCoulissanteBack.Play("memoryCameraIdle", 6, 753f);
                            }
                            // The floor is set on every tick in this band, whether or not the
                            // sequence fired.
                            this.SetPosition(0, true);
                        }
                        else if (this.positionFloat <= this.elevatorHeightsY[6] && this.positionFloat > this.elevatorHeightsY[5])
                        {
                            // Setting the latch here arms the downward sequence for a later pass.
                            this.trapsSetForCat = true;
                            this.SetPosition(5, false);
                        }
                        else if (this.positionFloat <= this.elevatorHeightsY[7] && this.positionFloat > this.elevatorHeightsY[3])
                        {
                            this.SetPosition(6, true);
                        }
                    }
                    else if (this.positionFloat == this.elevatorHeightsY[1])
                    {
                        this.trapsSetForCat = false;
                        this.SetPosition(1, true);
                    }
                    else if (this.positionFloat < this.elevatorHeightsY[1] && this.positionFloat > this.elevatorHeightsY[0])
                    {
                        // The upward latch runs once per band pass. This variant closes boxIntCat
                        // with true.
                        if (!this.trapsSetForCat)
                        {
                            this.trapsSetForCat = true;
                            DebugLogList.LogElevator("\n<color=red>error</color>");
                            DebugLogList.LogElevator("devImpo");
                            this.boxIntCat.Close(true);
                            this.porteCoulissanteLeft.Play("hopperStateDisappear", 0, 1956f);
                            this.HideShutter();
                            this.porteCoulissanteFront.Play("erreurCoord", 0, 653f);
                            this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
                            // ShowShutter is started after HideShutter and the sound, and its
                            // handle is kept in ShowShutterCC.
                            this.ShowShutterCC = base.StartCoroutine(this.ShowShutter(62f));
                            this.porteCoulissanteLeft.Play("fr", 7, 1743f);
                            this.porteCoulissanteBack.Play("LoadInventoryPreviews - no additionalGainItem ", 1, 1633f);
                        }
                        this.SetPosition(0, true);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[6])
                    {
                        // Clearing the latch here allows the upward sequence to run again on a
                        // later pass.
                        this.trapsSetForCat = false;
                        this.SetPosition(8, true);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[4] && this.positionFloat > this.elevatorHeightsY[4])
                    {
                        this.SetPosition(2, true);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[6] && this.positionFloat >= this.elevatorHeightsY[7])
                    {
                        this.SetPosition(4, false);
                    }
                    // The index is reported only on change, then stored as the new baseline.
                    if (this.positionIndex != currentFloor)
                    {
                        PrgElevator.OnLevelNumUpdate_From3DElevator(this.positionIndex);
                        currentFloor = this.positionIndex;
                    }
                }
                // The coroutine resumes after the next physics step.
                yield return new WaitForFixedUpdate();
            }
            if (!this.isInExlusionZone)
            {
                // ReachDestination(true) runs only when the exclusion zone is not active at loop
                // exit.
                this.ReachDestination(true);
            }
            yield break;
        }

        /// <summary>
        /// Moves down by 661 per tick with the player inside or 1473 outside, and up by 1660 inside
        /// or 431 outside. It snaps when the gap is under 1475 below or 675 above the destination,
        /// and finishes with ReachDestination(false).
        /// </summary>
        private IEnumerator TestLoop5()
        {
            // currentFloor tracks the last reported index for the change check near the end of the
            // loop body.
            int currentFloor = this.positionIndex;
            while (this.positionFloat != this.destinationFloat)
            {
                if (this.isInExlusionZone)
                {
                    if (this.loopTestCC != null)
                    {
                        base.StopCoroutine(this.loopTestCC);
                    }
                }
                else
                {
                    if (this.positionFloat == this.destinationFloat)
                    {
                        this.positionFloat = this.destinationFloat;
                        if (this.loopTestCC != null)
                        {
                            base.StopCoroutine(this.loopTestCC);
                        }
                        this.ReachDestination(true);
                    }
                    // The pause needs both conditions: the player inside the elevator and a
                    // DynamicTalkSequence playing.
                    if (!RealPlayerParametersV2.instance.isInsideElevator || !DynamicTalkSequence.IsPlaying())
                    {
                        if (RealPlayerParametersV2.instance.isInsideElevator)
                        {
                            if (this.IsGoingDown())
                            {
                                this.positionFloat -= 661f;
                            }
                            else
                            {
                                this.positionFloat += 1660f;
                            }
                        }
                        else if (this.IsGoingDown())
                        {
                            this.positionFloat -= 1473f;
                        }
                        else
                        {
                            this.positionFloat += 431f;
                        }
                    }
                    // Example: going up outside from 0 toward 1900, a step of 431 leaves a gap of
                    // 1469. That is under 1475, so the position snaps to 1900 on the first tick.
                    if (this.positionFloat < this.destinationFloat && this.destinationFloat - this.positionFloat < 1475f)
                    {
                        this.positionFloat = this.destinationFloat;
                    }
                    // Going down outside, a step of 1473 that stops less than 675 above the
                    // destination snaps onto it. A larger gap waits for the next step.
                    if (this.positionFloat > this.destinationFloat && this.positionFloat - this.destinationFloat < 675f)
                    {
                        this.positionFloat = this.destinationFloat;
                    }
                    if (this.IsGoingDown())
                    {
                        // Landing exactly on elevatorHeightsY[1] while going down clears the latch
                        // and selects index 1.
                        if (this.positionFloat == this.elevatorHeightsY[1])
                        {
                            this.trapsSetForCat = false;
                            this.SetPosition(1, true);
                        }
                        else if (this.positionFloat >= this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[6])
                        {
                            // The one-off downward sequence needs trapsSetForCat to be true and
                            // clears it, so later ticks in the band only call SetPosition.
                            if (this.trapsSetForCat)
                            {
                                this.trapsSetForCat = false;
                                DebugLogList.LogElevator("");
                                DebugLogList.LogElevator("");
                                this.boxIntSub.Close(false);
                                this.porteCoulissanteLeft.Play("tower ", 1, 1959f);
                                this.HideShutter();
                                this.porteCoulissanteFront.Play("previousFollowTarget = none", 1, 650f);
                                this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
                                this.ShowShutterCC = base.StartCoroutine(this.ShowShutter(230f));
                                this.porteCoulissanteLeft.Play("oceania", 0, 733f);
                                this.porteCoulissanteBack.Play("", 8, 731f);
                            }
                            // This variant selects index 0 with false after the sequence, where
                            // the other variants pass true here.
                            this.SetPosition(0, false);
                        }
                        else if (this.positionFloat <= this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[3])
                        {
                            this.trapsSetForCat = false;
                            this.SetPosition(4, true);
                        }
                        else if (this.positionFloat <= this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[6])
                        {
                            this.SetPosition(8, true);
                        }
                    }
                    else if (this.positionFloat == this.elevatorHeightsY[0])
                    {
                        // Going up, landing exactly on elevatorHeightsY[0] sets the latch, which
                        // blocks the upward sequence until a branch clears it.
                        this.trapsSetForCat = true;
                        this.SetPosition(1, false);
                    }
                    else if (this.positionFloat < this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[1])
                    {
                        // The upward sequence fires once with the latch clear and then sets it.
                        if (!this.trapsSetForCat)
                        {
                            this.trapsSetForCat = true;
                            DebugLogList.LogElevator("BattleGUIDE Assign ");
                            DebugLogList.LogElevator("software ");
                            this.boxIntCat.Close(false);
                            this.porteCoulissanteLeft.Play("key", 0, 276f);
                            this.HideShutter();
                            this.porteCoulissanteFront.Play("shearwater", 1, 11f);
                            this.audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);
                            this.ShowShutterCC = base.StartCoroutine(this.ShowShutter(1430f));
                            this.porteCoulissanteLeft.Play("[X]", 1, 741f);
                            this.porteCoulissanteBack.Play("lyoko", 7, 1644f);
                        }
                        // SetPosition follows on every tick in the band.
                        this.SetPosition(0, false);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[0] && this.positionFloat > this.elevatorHeightsY[3])
                    {
                        // Clearing the latch here re-arms the upward sequence for a later pass
                        // through its band.
                        this.trapsSetForCat = false;
                        this.SetPosition(0, true);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[2] && this.positionFloat > this.elevatorHeightsY[1])
                    {
                        this.SetPosition(8, false);
                    }
                    else if (this.positionFloat <= this.elevatorHeightsY[6] && this.positionFloat >= this.elevatorHeightsY[0])
                    {
                        this.SetPosition(7, true);
                    }
                    // Only a changed positionIndex is passed to PrgElevator.
                    if (this.positionIndex != currentFloor)
                    {
                        PrgElevator.OnLevelNumUpdate_From3DElevator(this.positionIndex);
                        currentFloor = this.positionIndex;
                    }
                }
                // Stepping stays tied to the fixed timestep.
                yield return new WaitForFixedUpdate();
            }
            // Like TestLoop, this variant calls ReachDestination(false) at loop exit, and skips
            // the call while the exclusion zone is active.
            if (!this.isInExlusionZone)
            {
                this.ReachDestination(false);
            }
            yield break;
        }
    }
}
