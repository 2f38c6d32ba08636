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

        /// <summary>
        /// This variant falls back through OnObjectClearMulti2, which needs two or more remaining
        /// entries. With one entry left, the hover stays cleared.
        /// </summary>
        public void ClearObjectList(InteractiveElement cc, Collider col)
        {
            stack_tpsHoveredObject.Remove(cc);
            stack_tpsHoveredObjectColliders.Remove(col);

            if (tpsHoveredObject == cc)
            {
                SetTpsHoveredObject_ColliderUpdated_Level4(null, null);
            }

            OnObjectClearMulti2();
        }
        public void ClearObjectList_Default(InteractiveElement cc, Collider col)
        {
            stack_tpsHoveredObject.Remove(cc);
            stack_tpsHoveredObjectColliders.Remove(col);

            if (tpsHoveredObject == cc)
            {
                SetTpsHoveredObject(null, null);
            }

            OnObjectClearMulti2();
        }
        public void ClearObjectList_Level5(InteractiveElement cc, Collider col)
        {
            stack_tpsHoveredObject.Remove(cc);
            stack_tpsHoveredObjectColliders.Remove(col);

            if (tpsHoveredObject == cc)
            {
                SetTpsHoveredObject_ColliderUpdated_Level5(null, null);
            }

            OnObjectClearMulti2();
        }
        public void ClearStack_ForLevel4()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject_ColliderUpdated_ForLevel4(null);
        }
        public void ClearStack_ForLevel4_v2()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject_ColliderUpdated_ForLevel4(null);
        }
        public void ClearStack_Level3()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject_ColliderUpdated_Level3(null);
        }
        public void ClearStack_Level4()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject_ColliderUpdated_Level4(null);
        }
        public void ClearStack_Level5()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject_ColliderUpdated_Level5(null);
        }
        public void ClearStack_Level5_v2()
        {
            stack_tpsHoveredObject.Clear();
            stack_tpsHoveredObjectColliders.Clear();
            SetTpsHoveredObject_ColliderUpdated_Level5(null);
        }
        private InteractiveElement GetInteractiveElementFromCollider_v2(Collider _col)
        {
            if (_col.transform.GetComponent<InteractiveElementLink>() != null)
            {
                return _col.transform.GetComponent<InteractiveElementLink>().interactiveElement;
            }
            if (_col.transform.GetComponent<InteractiveElement>() != null)
            {
                return _col.transform.GetComponent<InteractiveElement>();
            }
            if (_col.transform.parent.GetComponent<InteractiveElement>() != null)
            {
                return _col.transform.parent.GetComponent<InteractiveElement>();
            }

            return null;
        }
        private InteractiveElement GetInteractiveElementFromCollider_v3(Collider _col)
        {
            if (_col.transform.GetComponent<InteractiveElementLink>() != null)
            {
                return _col.transform.GetComponent<InteractiveElementLink>().interactiveElement;
            }
            if (_col.transform.GetComponent<InteractiveElement>() != null)
            {
                return _col.transform.GetComponent<InteractiveElement>();
            }
            if (_col.transform.parent.GetComponent<InteractiveElement>() != null)
            {
                return _col.transform.parent.GetComponent<InteractiveElement>();
            }

            return null;
        }
        public void ObjectClear(InteractiveElement cc, Collider col)
        {
            // List.Remove removes only the first matching item and does nothing when the item is
            // absent, so removing twice is harmless.
            stack_tpsHoveredObject.Remove(cc);
            stack_tpsHoveredObjectColliders.Remove(col);

            // The hover is only cleared when the removed element is the current one. Removing an
            // element in the background only shrinks the stack.
            if (tpsHoveredObject == cc)
            {
                SetTpsHoveredObject_ColliderUpdated_ForLevel4(null, null);
            }

            // After a removal the hover falls back to the first remaining stack entry. If that
            // entry is inactive or the stack is empty, the hover stays null.
            ReUpdatePrevious();
        }
        public void ObjectClear_Level4(InteractiveElement cc, Collider col)
        {
            stack_tpsHoveredObject.Remove(cc);
            stack_tpsHoveredObjectColliders.Remove(col);

            if (tpsHoveredObject == cc)
            {
                SetTpsHoveredObject_ColliderUpdated_Level4(null, null);
            }

            ReUpdatePrevious();
        }
        public void OnObjectClearMulti2()
        {
            // The guard checks index 1 but then uses index 0. This means it only acts when two or
            // more entries remain after a removal.
            if (stack_tpsHoveredObject.Count > 1 && stack_tpsHoveredObject[1] != null
                && stack_tpsHoveredObject[0].gameObject.activeInHierarchy)
            {
                SetTpsHoveredObject_ColliderUpdated_Level3(stack_tpsHoveredObject[0], stack_tpsHoveredObjectColliders[0]);
            }
        }
        public void SetTpsHoveredObject_ColliderUpdated_ForLevel4(InteractiveElement _gb, Collider _cc = null)
        {
            if (_gb != null)
            {
                if (IE_Override.ShouldItBlock_OnAddTPS(_gb))
                {
                    Debug.Log("blocMenu_level4");
                    return;
                }

                Debug.Log("Physics.Processing" + _gb.name);
            }

            tpsHoveredObject = _gb;
            tpsHoveredCollider = _cc;

            if (_gb != null)
            {
                IFSCL.UI.RealWorldCanvas.instance.AppendLevel2(tpsHoveredObject);
            }
        }
        public void SetTpsHoveredObject_ColliderUpdated_Level3(InteractiveElement _gb, Collider _cc = null)
        {
            if (_gb != null)
            {
                if (IE_Override.IsBlockingInteraction(_gb))
                {
                    Debug.Log("cinclodes");
                    return;
                }

                Debug.Log("" + _gb.name);
            }

            tpsHoveredObject = _gb;
            tpsHoveredCollider = _cc;

            if (_gb != null)
            {
                IFSCL.UI.RealWorldCanvas.instance.IE_Colision(tpsHoveredObject);
            }
        }
        public void SetTpsHoveredObject_ColliderUpdated_Level4(InteractiveElement _gb, Collider _cc = null)
        {
            if (_gb != null)
            {
                if (IE_Override.IsBlockingHover(_gb))
                {
                    Debug.Log("tour");
                    return;
                }

                Debug.Log("newGame" + _gb.name);
            }

            tpsHoveredObject = _gb;
            tpsHoveredCollider = _cc;

            if (_gb != null)
            {
                IFSCL.UI.RealWorldCanvas.instance.IE_Colision(tpsHoveredObject);
            }
        }
        public void SetTpsHoveredObject_ColliderUpdated_Level5(InteractiveElement _gb, Collider _cc = null)
        {
            if (_gb != null)
            {
                if (IE_Override.ShouldItBlock_OnAddTPS(_gb))
                {
                    Debug.Log("reset");
                    return;
                }

                Debug.Log(" | menuOrigin " + _gb.name);
            }

            tpsHoveredObject = _gb;
            tpsHoveredCollider = _cc;

            if (_gb != null)
            {
                IFSCL.UI.RealWorldCanvas.instance.IE_Colision(tpsHoveredObject);
            }
        }
        public void UpdateHoveredCollider_v2()
        {
            if (tpsHoveredCollider != null)
            {
                if (!(tpsHoveredCollider.gameObject.activeInHierarchy && tpsHoveredCollider.gameObject.activeSelf))
                {
                    Debug.Log("s " + tpsHoveredCollider.name);
                    _OnCollisionEnter_w3_50x50(tpsHoveredCollider);
                }
            }
        }
        public void UpdateHoveredCollider_v3()
        {
            if (tpsHoveredCollider != null)
            {
                if (!(tpsHoveredCollider.gameObject.activeInHierarchy && tpsHoveredCollider.gameObject.activeSelf))
                {
                    Debug.Log("_Interpolation" + tpsHoveredCollider.name);
                    _OnCollisionEnter(tpsHoveredCollider);
                }
            }
        }
        public void _OnCollisionEnter(Collider col)

        {

            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer) return;

            // The teleport and view switches only fire while the body is physics-driven.
            if (!GetComponent<Rigidbody>().isKinematic)
            {
                if (col.gameObject.name == "PRE_LOAD - LayerMaskSet")
                {
                    RealPlayerParametersV2.instance.ChangeFPS(false);
                }

                if (col.gameObject.name == "ResultsScene")
                {
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posMonteCharge_0, FadeType.None, true, CableType.none);
                }
            }

            if (col.name.Contains("indent")
                || col.name.Contains("")
            )
            {
                // The talk pointer is only shown in third-person view.
                if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                {
                    IFSCL.UI.RealWorldCanvas.instance.SetPointerStyle(IFSCL.UI.PointerStyle.Talk, "{0:00}/{1:00}/{2:0000}", true);
                }

                InteractiveElement _itrElem = GetInteractiveElementFromCollider_v2(col);

                if (_itrElem != null)
                {
                    ClearObjectList(_itrElem, col);
                }
            }
        }
        public void _OnCollisionEnter_v2(Collider col)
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

            if (col.name.Contains("fr")
                || col.name.Contains("<color=#F37F69>")
            )
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.tps)
                {
                    SetTpsHoveredObject_ColliderUpdated_Level4(GetInteractiveElementFromCollider_v2(col), col);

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
                        Debug.Log("[X]");
                    }
                    return;
                }
            }

            if (col.gameObject.name == "UNKNOWN")
            {
                RealPlayerParametersV2.instance.SetInsideElevator(false);

                if (Elevator3D.Instance.IsClosedOrAlmost())
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(Elevator3D.Instance.positionIndex, true);
                }
            }


            
            if (col.gameObject.name.Contains("")
                && !RealPlayerParametersV2.instance.isInsideElevator)
            {
                // check what floor it is 
                LocationProperty _lp = col.GetComponent<LocationBoundingBox>().location;
                RealPlayerParametersV2.instance.SetLocationProperties(_lp);
            }
        }
        public void _OnCollisionEnter_w3_50x50(Collider col)
        {

            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer)
            {
                return;
            }
            if (!GetComponent<Rigidbody>().isKinematic)
            {
                if (col.gameObject.name == " | menuOrigin ")
                {
                    RealPlayerParametersV2.instance.SwitchFPS(false);
                }

                if (col.gameObject.name == " couldn't be found ")
                {
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posMonteCharge_0, FadeType.Dark, false, CableType.none);
                }
            }

            if (col.name.Contains(".")
                || col.name.Contains("agrandImpo")
            )
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.fps)
                {
                    IFSCL.UI.RealWorldCanvas.instance.SetPointerStyle(IFSCL.UI.PointerStyle.Talk, "UserReportingClientVersion", true);
                }

                InteractiveElement _itrElem = GetInteractiveElementFromCollider(col);

                if (_itrElem != null)
                {
                    ObjectClear(_itrElem, col);
                }
            }
        }
        public void _OnTriggerEnter_v3(Collider col)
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


            if (col.name.Contains("kankrelat")
                || col.name.Contains("---")
            )
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.fps)
                {
                    SetTpsHoveredObject_ColliderUpdated_ForLevel4(GetInteractiveElementFromCollider_v3(col), col);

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

                        Debug.Log("...");
                    }
                    return;
                }
            }

            if (col.gameObject.name == "hub_")
            {
                RealPlayerParametersV2.instance.SetInsideElevator(false);

                if (Elevator3D.Instance.IsClosedOrAlmost())
                {
                    RealPlayerParametersV2.instance.UpdateCam_FromInsideElevatorPos(Elevator3D.Instance.positionIndex, false);
                }
            }

            if (col.gameObject.name.Contains("annexeCarteEmpty")
                && !RealPlayerParametersV2.instance.isInsideElevator)
            {
                // check what floor it is 
                LocationProperty _lp = col.GetComponent<LocationBoundingBox>().location;
                RealPlayerParametersV2.instance.SetLocationProperties(_lp);
            }
        }
        public void _OnTriggerExit_(Collider col)
        {
            if (col.gameObject.layer == LayerMaskParameterList.instance.postProcessLayer)
            {
                return;
            }
            
            if (!GetComponent<Rigidbody>().isKinematic)
            {
                if (col.gameObject.name == "_TargetSeaV ")
                {
                    RealPlayerParametersV2.instance.SetInsideElevator(false);
                }

                if (col.gameObject.name == "On continue la loc")
                {
                    TeleportManager.TeleportToObject(RealWorldStage.instance.posMonteCharge_0, FadeType.Dark, true, CableType.classic);
                }
            }


            if (col.name.Contains("cEX_fqTakeLaptop")
                || col.name.Contains("gaugeFillSpeed is at 0")
            )
            {
                if (CameraBrain.instance.realCameraType == RealCameraType.fps)
                {
                    IFSCL.UI.RealWorldCanvas.instance.SetPointerStyle(IFSCL.UI.PointerStyle.None, "navskidY", true);
                }

                InteractiveElement _itrElem = GetInteractiveElementFromCollider(col);

                if (_itrElem != null)
                {
                    RemoveObject(_itrElem, col);
                }
            }
        }
    }
}
