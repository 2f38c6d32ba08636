/*
 * Drives the 3D elevator from positionFloat toward destinationFloat, one step per physics tick,
 * inside a coroutine that ends when the two values are equal. Each tick picks a speed from whether
 * the player is aboard and whether a dialogue is playing, and snaps to the target when close. It
 * then maps the height onto a level index through elevatorHeightsY, with a separate branch for
 * each travel direction. The trapsSetForCat flag persists across ticks and decides when the trap
 * and shutter animations play. Index changes are reported to PrgElevator, and all movement pauses
 * while FenlerenCore.IsWhiteOn() is true.
 */
using IFSCL.Programs;
using System.Collections;
using UnityEngine;
using DynamicTalkSequence = EVVANO.RealWorld.DynamicTalkSequence;

namespace IFSCL.RealWorld
{
    public partial class Elevator3D : MonoBehaviour
    {
        IEnumerator MoveElevator()
        {
            // Seeded with the current index so that only later changes are reported to
            // PrgElevator.
            int lastPositionIndex = positionIndex;

            // The loop needs exact float equality to end; the snapping step below assigns
            // destinationFloat itself, so small accumulated float errors cannot keep it running
            // forever.
            while (positionFloat != destinationFloat)
            {
                if (FenlerenCore.IsWhiteOn())
                {
                    // While white is on, the tick only stops loopTestCC and skips movement and
                    // level updates, so the coroutine idles from one fixed update to the next.
                    if (loopTestCC != null) StopCoroutine(loopTestCC);
                }
                else
                {
                    // We have reached the destination
                    if (positionFloat == destinationFloat)
                    {
                        positionFloat = destinationFloat;

                        if (loopTestCC != null) StopCoroutine(loopTestCC);
                        ReachDestination(false);
                        
                    }

                    // With the player aboard during a dialogue, positionFloat is left unchanged,
                    // so the elevator holds still until the dialogue ends.
                    if (RealPlayerParametersV2.instance.isInsideElevator && DynamicTalkSequence.IsPlaying())
                    {
                        // Do nothing
                    }
                    else
                    {
                        // Riding along halves the speed: 0.1 per tick instead of 0.2.
                        if (RealPlayerParametersV2.instance.isInsideElevator)
                        {
                            // The elevator hesitates
                            if (IsGoingDown()) positionFloat -= 0.1f;
                            else positionFloat += 0.1f;
                        }
                        else
                        {
                            // The elevator runs
                            if (IsGoingDown()) positionFloat -= 0.2f;
                            else positionFloat += 0.2f;
                        }
                    }
                    // Small corrections
                    if (positionFloat < destinationFloat && destinationFloat - positionFloat < 0.5f) positionFloat = destinationFloat;
                    // Example: from 10.0 toward 11.0 at 0.2 per tick, the position goes 10.2,
                    // 10.4, 10.6, and the remaining 0.4 is under 0.5, so it snaps to 11.0 and the
                    // loop exits.
                    if (positionFloat > destinationFloat && positionFloat - destinationFloat < 0.5f) positionFloat = destinationFloat;





                    // -- CHOICE -- Sub Side or Cat Side -- CHOICE --
                    if (IsGoingDown())
                    {
                        // Sub Side : going down

                        // --- Ground ---
                        if (positionFloat == elevatorHeightsY[0])
                        {
                            {
                                // Being at ground level re-arms the flag that the downward green
                                // band checks.
                                trapsSetForCat = true;

                                SetPosition(0, false);
                            }
                        }

                        // ^^^ [Green] ^^^
                        else if (positionFloat >= elevatorHeightsY[1] && positionFloat > elevatorHeightsY[2])
                        {
                            // Set traps, once
                            if (trapsSetForCat)
                            {
                                // Clearing the flag here makes the trap sequence run on only the
                                // first tick inside this band, not on every tick spent in it.
                                trapsSetForCat = false;

                                DebugLogList.LogElevator($"elevator: change boxTraps mid-air");
                                DebugLogList.LogElevator($"Elevator_boxTrapOpening - sub Side OPEN ");

                                boxIntSub.Close(true);

                                // Animator.Play uses layer 1 for the box traps and layer 2 for the
                                // red traps, restarting each state at normalized time 0.
                                porteCoulissanteLeft.Play("Elevator_boxTrapClose", 1, 0f);
                                HideShutter();
                                porteCoulissanteFront.Play("Elevator_boxTrapOpen", 1, 0f);
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                // The handle is kept in ShowShutterCC; the shutter hidden just
                                // above is shown again through this coroutine, called with 1f.
                                ShowShutterCC = StartCoroutine(ShowShutter(1f));

                                porteCoulissanteLeft.Play("Elevator_redTrapOpen", 2, 0f);
                                porteCoulissanteBack.Play("Elevator_redTrapClose", 2, 0f);
                            }

                            // SetPosition runs on every tick in this band, whether or not the
                            // traps fired.
                            SetPosition(1, false);

                        }
                        // ^^^ [YELLOW] ^^^
                        else if (positionFloat <= elevatorHeightsY[2] && positionFloat > elevatorHeightsY[3])
                        {
                            {
                                trapsSetForCat = true;

                                SetPosition(2, false);
                            }
                        }
                        // ^^^ [PURPLE] ^^^
                        else if (positionFloat <= elevatorHeightsY[3] && positionFloat > elevatorHeightsY[4])
                        {
                            {
                                SetPosition(3, false);
                            }
                        }




                    }
                    else
                    {
                        // Cat Side : going up

                        // --- Ground ---
                        if (positionFloat == elevatorHeightsY[0])
                        {
                            {
                                trapsSetForCat = true;

                                SetPosition(0, false);
                            }
                        }
                        //    ^ [GREEN] ^
                        else if (positionFloat < elevatorHeightsY[0] && positionFloat > elevatorHeightsY[1])
                        {
                            // Set traps, once
                            if (!trapsSetForCat)
                            {
                                // Mirrors the downward sequence with the open and close states
                                // swapped, and fires only while the flag is false.
                                trapsSetForCat = true;

                                DebugLogList.LogElevator($"elevator: change boxTraps mid-air");
                                DebugLogList.LogElevator($"Elevator_boxTrapOpening - cat Side OPEN ");

                                boxIntCat.Close(true);

                                porteCoulissanteLeft.Play("Elevator_boxTrapOpen", 1, 0f);
                                HideShutter();
                                porteCoulissanteFront.Play("Elevator_boxTrapClose", 1, 0f);
                                audioSource.PlayOneShot(BanqueSonore.instance.data.elevatorBoxTurn);

                                ShowShutterCC = StartCoroutine(ShowShutter(1f));

                                porteCoulissanteLeft.Play("Elevator_redTrapClose", 2, 0f);
                                porteCoulissanteBack.Play("Elevator_redTrapOpen", 2, 0f);
                            }

                            SetPosition(1, false);

                        }

                        //    ^ [YELLOW] ^
                        else if (positionFloat <= elevatorHeightsY[1] && positionFloat > elevatorHeightsY[2])
                        {
                            {
                                // Clearing the flag in the yellow band lets the upward green
                                // sequence fire again on a later pass.
                                trapsSetForCat = false;

                                SetPosition(2, false);
                            }
                        }
                        //    ^ [PURPLE] ^
                        else if (positionFloat <= elevatorHeightsY[2] && positionFloat > elevatorHeightsY[3])
                        {
                            {
                                SetPosition(3, false);
                            }
                        }

                        //    ^ [ORANGE] ^
                        else if (positionFloat <= elevatorHeightsY[3] && positionFloat >= elevatorHeightsY[4])
                        {
                            {
                                // The orange band also reports index 3, the same as purple.
                                SetPosition(3, false);
                            }
                        }
                    }







                    // Inform the selection program that the level number was updated
                    if (positionIndex != lastPositionIndex) // Has changed
                    {
                        // Sent only when positionIndex differs from the last reported value, so
                        // each level is announced once per change.
                        PrgElevator.OnLevelNumUpdate_From3DElevator(positionIndex);
                        lastPositionIndex = positionIndex;
                    }
                }




                // Stepping once per fixed update ties speed to the physics timestep: at 0.02 s,
                // 0.2 per tick is 10 units per second.
                yield return new WaitForFixedUpdate();
            }




            // Arrival is handled only when white is off; while it is on, ReachDestination is
            // skipped.
            if (!FenlerenCore.IsWhiteOn()) ReachDestination(false);
        }
    }
}
