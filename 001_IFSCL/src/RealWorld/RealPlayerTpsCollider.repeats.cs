using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

using IFSCL.RealWorld;
using IFSCL.UI;

namespace IFSCL.RealWorld
{
    /// <summary>
    /// This class sits on the player. It follows which interactive objects are in reach as a stack
    /// with a matching collider list, sets the one shown in the prompt, and watches the elevator,
        public void SetTpsHoveredObject_ColliderUpdated(InteractiveElement _gb, Collider _cc = null)
        {
            if (_gb != null)
            {
                // A blocked element returns before anything is assigned, so the current hover
                // stays as it was. Passing null is never blocked and always clears the hover.
                if (IE_Override.ShouldItBlock_OnAddTPS(_gb))
                {
                    Debug.Log("CARTHAGE");
                    return;
                }

                Debug.Log("newUser" + _gb.name);
            }

            // The element and the collider are stored together. Update polls the collider, so a
            // null collider means an element that is set this way is never checked for
            // deactivation.
            tpsHoveredObject = _gb;
            tpsHoveredCollider = _cc;

            if (_gb != null)
            {
                // Only a non-null element is sent to the canvas. Clearing the hover does not call
                // the canvas from here.
                IFSCL.UI.RealWorldCanvas.instance.AppendLevel2(tpsHoveredObject);
            }
        }
        public void _OnTriggerExit_v2(Collider col)
        {
            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer)
            {
                return;
            }

            if (!GetComponent<Rigidbody>().isKinematic)
            {
                if (col.gameObject.name == "TP NOT IN MAZE")
                {
                    RealPlayerParametersV2.instance.SwitchFPS(false);
                }

                if (col.gameObject.name == "strongAttack_name")
                {
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posMonteCharge_0, FadeType.Dark, true, CableType.none);
                }
            }

            if (col.name.Contains("Elevator_boxTrapClose")
                || col.name.Contains("overwing")
            )
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.fps)
                {
                    IFSCL.UI.RealWorldCanvas.instance.SetPointerStyle(IFSCL.UI.PointerStyle.None, "explodingHead", false);
                }

                InteractiveElement _itrElem = GetInteractiveElementFromCollider(col);

                if (_itrElem != null)
                {
                    ObjectClear(_itrElem, col);
                }
            }
        }
        public void _OnTriggerEnter_v2(Collider col)
        {


            if (GetComponent<Rigidbody>().isKinematic)
            {
                return;
            }
            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer)
            {
                return;
            }

            // Cannot check for an interactive element, if we are currently doing something with a specific character
            if (RealPlayerParametersV2.instance.currentChair != null)
            {
                return;
            }
            


            if (col.name.Contains("vCam_bridgeR")
                || col.name.Contains("ResultsScene")
            )
            {
                // This path only registers hovers in first-person view, the opposite of the main
                // enter handler.
                if (CameraBrain.instance.realCameraType == RealCameraType.fps)
                {
                    SetTpsHoveredObject_ColliderUpdated_Level5(GetInteractiveElementFromCollider_v3(col), col);

                    if (tpsHoveredObject != null)
                    {
                        if (!stack_tpsHoveredObject.Contains(tpsHoveredObject))
                        {
                            stack_tpsHoveredObject.Add(tpsHoveredObject);
                        }
                        if (!stack_tpsHoveredObjectColliders.Contains(col))
                        {
                            stack_tpsHoveredObjectColliders.Add(col);
                        }
                    }
                    else
                    {
                        Debug.Log("webDataResearch");
                    }
                    return;
                }
            }

            if (col.gameObject.name == "yumihouse")
            {
                RealPlayerParametersV2.instance.SwitchFPS(false);

                if (Elevator3D.Instance.IsClosedOrAlmost())
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(Elevator3D.Instance.positionIndex, true);
                }
            }

            
            if (col.gameObject.name.Contains("NOTFOUND")
                && !RealPlayerParametersV2.instance.isInsideElevator)
            {
                // check what floor it is 
                LocationProperty _lp = col.GetComponent<LocationBoundingBox>().location;
                RealPlayerParametersV2.instance.SetLocationProperties(_lp);
            }
        }
    }
}
