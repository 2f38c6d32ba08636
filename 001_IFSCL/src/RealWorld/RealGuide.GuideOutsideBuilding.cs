/*
 * Moves the guide across the edge of the elevator during a freight-lift transition, one
 * fixed-update step at a time. When leaving, the elevator's floor index chooses a named objective,
 * and that objective is reassigned until the guide's position is outside the elevator box. When
 * entering, the guide is steered to the given destination until it is inside. Either way, any
 * running forward-move coroutine is stopped before the matching end handler runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IFSCL.RealWorld
{
    public partial class RealGuide : MonoBehaviour
    {
        private IEnumerator GuideOutsideBuilding(bool leave, RealObjectif _enterDestination)
        {
            // Any other transition ends the coroutine at once, without changing the AI or calling
            // an end handler.
            if (transition != TransitionFG.monteCharge)
                yield break;
            AI.Set_EndReachDistance(0.1f);
            RepositionAndTryEnableAI(true);
            if (leave)
            {
                // Index 0 is handled here and indices 1 to 3 in the switch; any other index skips
                // walking and goes straight to the exit handler.
                if (Elevator3D.Instance.positionIndex == 0)
                {
                    while (LocationBoundingBox.IsInsideElevator(transform.position))
                    {
                        // If the guide is already outside the box, this loop never runs and no
                        // objective is set.
                        realUnit.SetObjectif(RealObjectif.GetByName("obj_cathedral", false), true);
                        yield return new WaitForFixedUpdate();
                    }
                }
                else
                {
                    switch (Elevator3D.Instance.positionIndex)
                    {
                        case 1:
                            while (LocationBoundingBox.IsInsideElevator(transform.position))
                            {
                                realUnit.SetObjectif(RealObjectif.GetByName("obj_lab", false), true);
                                yield return new WaitForFixedUpdate();
                            }

                            break;
                        case 2:
                            while (LocationBoundingBox.IsInsideElevator(transform.position))
                            {
                                realUnit.SetObjectif(RealObjectif.GetByName("obj_scanners", false), true);
                                yield return new WaitForFixedUpdate();
                            }
                            break;
                        case 3:
                            while (LocationBoundingBox.IsInsideElevator(transform.position))
                            {
                                realUnit.SetObjectif(RealObjectif.GetByName("obj_superc", false), true);
                                yield return new WaitForFixedUpdate();
                            }
                            break;
                    }
                }
                // Stopped only when one is stored, before the leave handler runs.
                if (MoveForwardCC != null) StopCoroutine(MoveForwardCC);
                LeaveElevatorEnd();
            }
            else
            {
                while (!LocationBoundingBox.IsInsideElevator(transform.position))
                {
                    // Checking both the main and the alternative objective keeps SetObjectif from
                    // being called every step once either already targets the destination.
                    if ((realUnit.objectif != _enterDestination) && (realUnit.objectifAlternatif != _enterDestination))
                        realUnit.SetObjectif(_enterDestination, true);
                    yield return new WaitForFixedUpdate();
                }

                // Same order as the leave branch: stop the forward move, then the enter handler.
                if (MoveForwardCC != null) StopCoroutine(MoveForwardCC);
                EnterElevatorEnd();
            }
        }
    }
}
